using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PriteNor.Tests
{
    /// <summary>
    /// Runs test code on one long-lived UI thread, in a fresh working folder (where the program
    /// keeps PriteNor.ini, PriteNorCode.ini and log.txt), and answers the modal dialogs it opens.
    /// </summary>
    static class Harness
    {
        static readonly Thread uiThread;
        static readonly AutoResetEvent work = new AutoResetEvent(false);
        static readonly AutoResetEvent done = new AutoResetEvent(false);
        static Action pending;
        static Exception failure;

        static Harness()
        {
            uiThread = new Thread(() =>
            {
                while (true)
                {
                    work.WaitOne();
                    try { pending(); failure = null; }
                    catch (Exception e) { failure = e; }
                    done.Set();
                }
            });
            uiThread.IsBackground = true;
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
        }

        public static string AppFolder { get { return Application.StartupPath; } }

        /// <summary>Runs the action on the UI thread in a new, empty working folder.</summary>
        public static void Run(Action action)
        {
            string folder = Path.Combine(Path.GetTempPath(), "pritenor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            pending = action;
            work.Set();
            done.WaitOne();
            if (failure != null)
            {
                throw new Exception("UI thread: " + failure.Message, failure);
            }
        }

        /// <summary>Writes the trial state as S0 reads it from PriteNorCode.ini.</summary>
        public static void TrialStarted(DateTime day)
        {
            File.WriteAllLines("PriteNorCode.ini", new[] {
                "[PriteNorCode]", "dn=5648721", "dc=5874654",
                "dj=" + (day.Day + 1234), "dm=" + (day.Month + 7842), "da=" + (day.Year + 3035) });
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }
    }

    /// <summary>
    /// Answers every modal dialog (message boxes included) that opens while it lives: the answer
    /// function may fill the dialog and return its result; dialogs it returns null for are
    /// cancelled. The captions of the dialogs met are kept in Seen, message box texts in Messages.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        public readonly List<string> Seen = new List<string>();
        public readonly List<string> Messages = new List<string>();

        public Dialogs(Func<Form, DialogResult?> answer = null)
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.Modal && form.Visible && form.DialogResult == DialogResult.None)
                    {
                        Seen.Add(form.Text);
                        // Mono's message box keeps its text in a private field.
                        FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (message != null)
                        {
                            Messages.Add((string)message.GetValue(form));
                        }
                        DialogResult? result = answer == null ? null : answer(form);
                        form.DialogResult = result ?? DialogResult.Cancel;
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
