/*
 * Wraps a ComboBox as the verb input, with a newest-first history of recent verbs kept as UTF-8
 * lines in a file named vbHistory in the application's startup folder. The constructor attaches a
 * tooltip and loads the file. AddToHistory reorders the items in memory, and SaveHistory writes
 * them back; the caller must call SaveHistory for changes to persist. Errors while loading or
 * saving are swallowed silently.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace A0
{
    [Serializable]
    public class VerbEntry
    {
        private ComboBox comboVerbe;

        public VerbEntry(ComboBox vb)
        {
            this.comboVerbe = vb;
            this.SetupToolTip();
            this.LoadHistory();
        }

        /// <summary>
        /// Writes the items in display order, newest first, one per line; any exception, such as
        /// from an item that is not a string, is swallowed, so the caller gets no signal.
        /// </summary>
        public void SaveHistory()
        {
            try
            {
                System.Collections.Specialized.StringCollection verbes = new System.Collections.Specialized.StringCollection();
                foreach (object item in this.comboVerbe.Items)
                {
                    verbes.Add((string)item);
                }
                string[] lines = new string[verbes.Count];
                verbes.CopyTo(lines, 0);
                System.IO.File.WriteAllLines(Application.StartupPath + "\\vbHistory", lines, Encoding.UTF8);
            }
            catch (Exception)
            {
            }
        }

        private void LoadHistory()
        {
            try
            {
                // A missing or unreadable file throws here, and the combo keeps the items it
                // already had.
                string[] lines = System.IO.File.ReadAllLines(Application.StartupPath + "\\vbHistory", Encoding.UTF8);
                foreach (string line in lines)
                {
                    // Files written in the former binary format are ignored.
                    if (line.IndexOf('\0') >= 0)
                    {
                        return;
                    }
                }
                // The items are replaced only after every line has passed the check above.
                this.comboVerbe.Items.Clear();
                foreach (string line in lines)
                {
                    this.comboVerbe.Items.Add(line);
                }
            }
            catch (Exception)
            {
            }
        }

        private void SetupToolTip()
        {
            ToolTip toolTip = new ToolTip();
            // Delays are in milliseconds: the tip appears after 1 s and hides after 5 s;
            // ShowAlways lets it show even when the form is not active.
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;
            toolTip.SetToolTip(this.comboVerbe, "Entrez ici le verbe que vous souhaitez conjuguer.");
        }

        public string GetVerbOrLast()
        {
            if (this.comboVerbe.Text != "")
            {
                return this.comboVerbe.Text;
            }
            // The first item is the newest verb because AddToHistory inserts at the top; with
            // empty text and no items, Items[0] throws.
            return (string)this.comboVerbe.Items[0];
        }

        public string GetText()
        {
            return this.comboVerbe.Text;
        }

        public void ClearText()
        {
            this.comboVerbe.Text = "";
        }

        /// <summary>
        /// Puts verbe first, then up to nine other items in their current order, dropping any
        /// exact, case-sensitive duplicate of verbe: items [a, b, c] with 'b' give [b, a, c]. After
        /// this call the list holds at most ten entries, even if more were loaded from the file.
        /// </summary>
        public void AddToHistory(string verbe)
        {
            System.Collections.Specialized.StringCollection verbes = new System.Collections.Specialized.StringCollection()
            {
                verbe
            };
            int autres = 0;
            foreach (object item in this.comboVerbe.Items)
            {
                string str = (string)item;
                // Once nine other items are kept, the rest are skipped, which trims the oldest
                // entries.
                if (str == verbe || autres >= 9)
                {
                    continue;
                }
                verbes.Add(str);
                autres++;
            }
            this.comboVerbe.Items.Clear();
            foreach (string item in verbes)
            {
                this.comboVerbe.Items.Add(item);
            }
        }
    }
}
