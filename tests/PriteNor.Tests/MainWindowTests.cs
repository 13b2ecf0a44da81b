/*
 * Tests the main window by calling its private event handlers directly, as clicks and key presses
 * would. WithMainWindow deletes the history file and starts a fresh trial for each test. It builds
 * the form and hands it to the test with an optional answerer for the dialogs it opens. Enter,
 * Box, Radio and History reach the form's controls through the Harness helpers and read what they
 * show. The last test builds two windows in turn to check what Quitter saves for the next start.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PriteNor.Tests
{
    /// <summary>The main window (MainForm) driven through its own event handlers, as a user drives it.</summary>
    public class MainWindowTests
    {
        /// <summary>Starts the program's main window on a trial started today, with no history.</summary>
        internal static void WithMainWindow(Action<global::A0.MainForm> test, Func<Form, DialogResult?> answer = null)
        {
            Harness.Run(() =>
            {
                // Deleting the history file makes each test start with an empty entry list.
                File.Delete(Path.Combine(Harness.AppFolder, "vbHistory"));
                Harness.TrialStarted(DateTime.Now);
                global::A0.MainForm form;
                // Dialogs shown while the form is being built get no answerer; the test's answerer
                // is used only while the test runs.
                using (new Dialogs())
                {
                    form = new global::A0.MainForm();
                }
                using (form)
                using (new Dialogs(answer))
                {
                    test(form);
                }
            });
        }

        /// <summary>Lets the window manager and the X server answer for up to two seconds.</summary>
        internal static void Pump(Func<bool> until)
        {
            // Polls at most 40 times at 50 ms, which gives the two seconds.
            for (int i = 0; i < 40 && !until(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        internal static void Enter(global::A0.MainForm form, string verb)
        {
            ComboBox entry = Harness.Field<ComboBox>(form, "vbEntry");
            entry.Text = verb;
            // Typing the text and then Return is what makes the form conjugate the verb and record
            // it.
            Harness.Call(form, "VerbEntry_KeyDown", entry, new KeyEventArgs(Keys.Return));
        }

        internal static string Box(global::A0.MainForm form, string name)
        {
            return Harness.Field<RichTextBox>(form, name).Text;
        }

        static RadioButton Radio(global::A0.MainForm form, string name)
        {
            return Harness.Field<RadioButton>(form, name);
        }

        static string[] History(global::A0.MainForm form)
        {
            return Harness.Field<ComboBox>(form, "vbEntry").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void EnterFillsTheBoxesStatusBarAndHistory()
        {
            WithMainWindow(form =>
            {
                Enter(form, "manger");
                Enter(form, "aller");
                // The boxes separate pronoun, "que" and verb with tabs.
                Assert.Contains("nous\tallons", Box(form, "text_IND_P"));
                Assert.Contains("que\tnous\tallions", Box(form, "text_SUBJ_P"));
                Assert.Contains("va", Box(form, "text_IMP_P"));
                // The whole irregular form "allons" is its ending, in bold from its first letter.
                RichTextBox imperative = Harness.Field<RichTextBox>(form, "text_IMP_P");
                // Selecting the first letter of "allons" is enough to read its font.
                imperative.Select(imperative.Text.IndexOf("allons"), 1);
                Assert.True(imperative.SelectionFont.Bold);
                Assert.Contains("Commentaire", Box(form, "text_REGLE"));
                Assert.Equal("Se conjugue avec l'auxiliaire être - Intransitif - Groupe 3",
                    Harness.Field<StatusBar>(form, "statusBar").Text);
                // Most recent first; the entry is then emptied, as the next assertion checks.
                Assert.Equal(new[] { "aller", "manger" }, History(form));
                Assert.Equal("", Harness.Field<ComboBox>(form, "vbEntry").Text);
            });
        }

        [Fact]
        public void HistoryKeepsTheLastTenVerbsMostRecentFirstWithoutRepeats()
        {
            WithMainWindow(form =>
            {
                // Eleven verbs go past the ten-entry limit, so aimer, the oldest, is dropped.
                // Entering voir again moves it from sixth place to the front instead of adding a
                // second copy.
                string[] verbs = { "aimer", "finir", "venir", "voir", "dire", "faire", "mettre", "lever", "manger", "rendre", "partir" };
                foreach (string verb in verbs)
                {
                    Enter(form, verb);
                }
                Enter(form, "voir");
                Assert.Equal(new[] { "voir", "partir", "rendre", "manger", "lever", "mettre", "faire", "dire", "venir", "finir" }, History(form));
            });
        }

        [Fact]
        public void TypingShowsAKnownVerbWithoutTouchingTheHistory()
        {
            WithMainWindow(form =>
            {
                ComboBox entry = Harness.Field<ComboBox>(form, "vbEntry");
                entry.Text = "fini";
                // KeyUp with "fini" gives no conjugation because the text is not yet a known verb.
                Harness.Call(form, "VerbEntry_KeyUp", entry, new KeyEventArgs(Keys.I));
                Assert.DoesNotContain("finissons", Box(form, "text_IND_P"));
                entry.Text = "finir";
                Harness.Call(form, "VerbEntry_KeyUp", entry, new KeyEventArgs(Keys.R));
                Assert.Contains("nous\tfinissons", Box(form, "text_IND_P"));
                // Unlike Return, KeyUp neither records the verb nor empties the entry.
                Assert.Empty(History(form));
                Assert.Equal("finir", entry.Text);
            });
        }

        [Fact]
        public void EscapeEmptiesTheEntryAndAccentButtonsAddTheirLetter()
        {
            WithMainWindow(form =>
            {
                ComboBox entry = Harness.Field<ComboBox>(form, "vbEntry");
                entry.Text = "r";
                Button eAigu = Harness.Field<Button>(form, "buttonEAigu");
                // The accent button appends its letter to the entry text.
                Harness.Call(form, "AccentButton_Click", eAigu, EventArgs.Empty);
                Assert.Equal("ré", entry.Text);
                Harness.Call(form, "VerbEntry_KeyDown", entry, new KeyEventArgs(Keys.Escape));
                Assert.Equal("", entry.Text);
            });
        }

        [Fact]
        public void OptionButtonsAreEnabledByTheVerbAndConjugateAgain()
        {
            WithMainWindow(form =>
            {
                Enter(form, "partir");
                // partir forces être and disables the avoir button. It also disables the passive,
                // pronominal and second-form buttons.
                Assert.False(Radio(form, "btn_auxi_avoir").Enabled);
                Assert.True(Radio(form, "btn_auxi_etre").Checked);
                Assert.False(Radio(form, "btn_voix_passive").Enabled);
                Assert.False(Radio(form, "btn_pronominal").Enabled);
                Assert.False(Radio(form, "btn_forme2").Enabled);

                Enter(form, "monter");
                Assert.True(Radio(form, "btn_auxi_etre").Enabled);
                // The test sets both buttons of a pair itself, then calls Option_Click as a click
                // would, so the form reads the buttons and conjugates again.
                Radio(form, "btn_auxi_avoir").Checked = false;
                Radio(form, "btn_auxi_etre").Checked = true;
                Harness.Call(form, "Option_Click", Radio(form, "btn_auxi_etre"), EventArgs.Empty);
                // Spaces are replaced with tabs so the check does not depend on which separator
                // this box uses.
                Assert.Contains("je\tsuis\tmonté", Box(form, "text_IND_PC").Replace(" ", "\t"));

                Enter(form, "aimer");
                Radio(form, "btn_voix_active").Checked = false;
                Radio(form, "btn_voix_passive").Checked = true;
                Radio(form, "btn_H").Checked = false;
                Radio(form, "btn_F").Checked = true;
                Harness.Call(form, "Option_Click", Radio(form, "btn_F"), EventArgs.Empty);
                Assert.Contains("elle\test aimée", Box(form, "text_IND_P"));
                // After conjugating again, the passive button is still checked.
                Assert.True(Radio(form, "btn_voix_passive").Checked);

                Radio(form, "btn_voix_passive").Checked = false;
                Radio(form, "btn_pronominal").Checked = true;
                Harness.Call(form, "Option_Click", Radio(form, "btn_pronominal"), EventArgs.Empty);
                Assert.Contains("s'est aimée", Box(form, "text_IND_PC"));

                Enter(form, "asseoir");
                Assert.True(Radio(form, "btn_forme2").Enabled);
                Radio(form, "btn_forme2").Checked = true;
                Harness.Call(form, "Option_Click", Radio(form, "btn_forme2"), EventArgs.Empty);
                Assert.Contains("assois", Box(form, "text_IND_P"));
                Assert.True(Radio(form, "btn_forme2").Checked);
            });
        }

        [Fact]
        public void UnknownVerbOffersTheNearestVerbs()
        {
            string[] offered = null;
            MainWindowTests.WithMainWindow(form =>
            {
                Enter(form, "mnger");
                // The answerer takes the list's selected item, which is manger, the first
                // suggestion. The window then conjugates manger and records it in the history.
                Assert.Equal("manger", offered[0]);
                Assert.DoesNotContain("", offered);
                Assert.Contains("nous\tmangeons", Box(form, "text_IND_P"));
                Assert.Equal("manger", History(form)[0]);
            }, dialog =>
            {
                var choice = dialog as App.Splash.VerbChoiceForm;
                if (choice == null) return null;
                offered = choice.verbListBox.Items.Cast<string>().ToArray();
                choice.SelectedVerb = (string)choice.verbListBox.SelectedItem;
                return DialogResult.OK;
            });
        }

        [Fact]
        public void IgnoreConjugatesTheTypedVerbByItsEnding()
        {
            MainWindowTests.WithMainWindow(form =>
            {
                Enter(form, "blablater");
                Assert.Contains("nous\tblablatons", Box(form, "text_IND_P"));
                // Ignore conjugates the typed verb by its ending and leaves it out of the history.
                Assert.Empty(History(form));
            }, dialog => dialog is App.Splash.VerbChoiceForm ? DialogResult.Ignore : (DialogResult?)null);
        }

        [Fact]
        public void EmptyEntryIsRefusedQuietly()
        {
            // Counts every dialog, to prove the empty entry opened none.
            var dialogs = 0;
            MainWindowTests.WithMainWindow(form =>
            {
                string before = Box(form, "text_IND_P");
                Enter(form, "");
                Assert.Equal(before, Box(form, "text_IND_P"));
                Assert.Equal(0, dialogs);
            }, dialog => { dialogs++; return null; });
        }

        [Fact]
        public void DebugCommandWritesTheJournal()
        {
            MainWindowTests.WithMainWindow(form =>
            {
                // The /debug command starts the journal in log.txt and is not kept in the history.
                Enter(form, "/debug");
                Enter(form, "finir");
                Assert.Contains("Conjugaison du verbe finir terminée", File.ReadAllText("log.txt"));
                Assert.DoesNotContain("/debug", History(form));
            });
        }

        [Fact]
        public void CopierPutsTheFocusedBoxSelectionOnTheClipboard()
        {
            MainWindowTests.WithMainWindow(form =>
            {
                // The form is shown and the loop waits until the box really holds the focus,
                // because Copier copies the selection of the focused box.
                form.Show();
                Enter(form, "finir");
                RichTextBox box = Harness.Field<RichTextBox>(form, "text_IND_I");
                box.Focus();
                Pump(() => box.Focused);
                box.Select(0, box.TextLength);
                Harness.Call(form, "MenuCopier_Click", null, EventArgs.Empty);
                Assert.Contains("finissions", Clipboard.GetText());
            });
        }

        [Fact]
        public void MinimisedWindowGoesToTheTrayAndActiverBringsItBack()
        {
            MainWindowTests.WithMainWindow(form =>
            {
                form.Show();
                form.WindowState = FormWindowState.Minimized;
                // Waits until the minimised state holds before calling the Deactivate handler,
                // which hides the window to the tray icon.
                Pump(() => form.WindowState == FormWindowState.Minimized);
                Harness.Call(form, "MainForm_Deactivate", form, EventArgs.Empty);
                Assert.True(Harness.Field<NotifyIcon>(form, "notifyIcon").Visible);
                Assert.False(form.ShowInTaskbar);
                Harness.Call(form, "MenuActiver_Click", null, EventArgs.Empty);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
            });
        }

        [Fact]
        public void QuitSavesHistoryAndWindowPlaceForTheNextStart()
        {
            // Two forms are built in turn, so WithMainWindow cannot be used. The first saves
            // through Quitter, and the second must read back what was saved.
            Harness.Run(() =>
            {
                File.Delete(Path.Combine(Harness.AppFolder, "vbHistory"));
                Harness.TrialStarted(DateTime.Now);
                using (new Dialogs())
                {
                    using (var form = new global::A0.MainForm())
                    {
                        Enter(form, "voir");
                        form.Location = new Point(40, 30);
                        form.Size = new Size(900, 700);
                        Harness.Call(form, "Quitter_Click", null, EventArgs.Empty);
                    }
                    // Quitter writes the window size to PriteNor.ini.
                    Assert.Contains("sizeX=900", File.ReadAllText("PriteNor.ini"));
                    using (var form = new global::A0.MainForm())
                    {
                        Assert.Equal(new[] { "voir" }, History(form));
                        // Mono rescales the width from AutoScaleBaseSize when the window is shown.
                        Assert.Equal(new Point(40, 30), form.Location);
                        Assert.Equal(700, form.Height);
                    }
                }
            });
        }
    }
}
