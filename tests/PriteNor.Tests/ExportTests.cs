/*
 * Tests the two exports, saving to a file and printing, through the main window. Saving enters a
 * verb and calls the Sauvegarder handler. The handler's save dialog is then answered by filling in
 * its file name and type, and the RTF or HTML written is read back. Printing is checked through a
 * CUPS-PDF printer: the PDFs it writes under the home folder are turned to text with pdftotext,
 * and pages are counted by form feeds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PriteNor.Tests
{
    /// <summary>
    /// Sauvegarder through MainController.SaveToFile and its save dialog; Imprimer through
    /// ConjugationPrinter's PrintDocument.
    /// </summary>
    public class ExportTests
    {
        /// <summary>Fills Mono's save dialog with a file name and type (1 RTF, 2 HTML), then saves.</summary>
        static Func<Form, DialogResult?> SaveAs(string path, int type)
        {
            // Returns null for any other dialog and acts only on the one titled "Sauvegarde du
            // verbe...".
            return dialog =>
            {
                if (dialog.Text != "Sauvegarde du verbe...") return null;
                ComboBox[] combos = dialog.Controls.OfType<ComboBox>().ToArray();
                // The file-type combo is the one with exactly two items, and index type - 1 maps
                // type 1 to RTF and type 2 to HTML.
                combos.First(c => c.Items.Count == 2).SelectedIndex = type - 1;
                // The file-name combo is the remaining one that is not the directory combo, found
                // by the type name DirComboBox.
                combos.First(c => c.Items.Count != 2 && !(c.GetType().Name == "DirComboBox")).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                // If the dialog is still open after Save (DialogResult None), null is returned
                // instead of a result.
                return dialog.DialogResult == DialogResult.None ? (DialogResult?)null : dialog.DialogResult;
            };
        }

        static string Save(string verb, string file, int type)
        {
            // path stays null until the verb has been entered, so any dialog shown during Enter
            // gets null and only the save dialog is filled in.
            string path = null;
            MainWindowTests.WithMainWindow(form =>
            {
                MainWindowTests.Enter(form, verb);
                path = Path.GetFullPath(file);
                Harness.Call(form, "MenuSauvegarder_Click", null, EventArgs.Empty);
            }, dialog => path == null ? null : SaveAs(path, type)(dialog));
            return File.ReadAllText(path);
        }

        [Fact]
        public void RtfOfAKnownVerb()
        {
            string rtf = Save("finir", "finir.rtf", 1);
            Assert.StartsWith("{\\rtf1", rtf);
            Assert.Contains("\\b finir\\b0 Groupe 2", rtf);
            Assert.Contains("Plus-que-parfait", rtf);
            // The RTF colours the pronoun (cf3), the stem (cf2) and the ending (cf1), and sets the
            // ending in bold.
            Assert.Contains("\\cf3 nous\\tab \\cf2 fin\\cf1\\b issons", rtf);
            Assert.Contains("Subjonctif", rtf);
            Assert.DoesNotContain("peut ne pas exister", rtf);
        }

        [Fact]
        public void HtmlOfAnUnknownVerbCarriesTheWarning()
        {
            string html = Save("blablater", "blablater.html", 2);
            Assert.Contains("<title>Verbe blablater</title>", html);
            Assert.Contains("ce verbe peut ne pas exister", html);
            // In HTML only the ending is wrapped in bold and blue.
            Assert.Contains("blablat<b><font color=\"#0000FF\">ons</font></b>", html);
            Assert.Contains("Passé composé", html);
        }

        [Fact]
        public void HtmlOfAKnownVerbHasNoWarning()
        {
            string html = Save("aller", "aller.html", 2);
            Assert.Contains("<title>Verbe aller</title>", html);
            Assert.Contains("je <b><font color=\"#0000FF\">vais</font></b>", html);
            Assert.DoesNotContain("peut ne pas exister", html);
        }

        [Fact]
        public void RtfOfAnUnknownVerbCarriesTheWarning()
        {
            Assert.Contains("Attention, ce verbe peut ne pas exister", Save("zorgir", "zorgir.rtf", 1));
        }

        [Fact]
        public void AFileThatCannotBeWrittenGivesTheErrorBox()
        {
            var seen = new System.Collections.Generic.List<string>();
            string path = null;
            MainWindowTests.WithMainWindow(form =>
            {
                MainWindowTests.Enter(form, "finir");
                // A directory with the target file name makes writing the file fail.
                Directory.CreateDirectory("locked.rtf");
                path = Path.GetFullPath("locked.rtf");
                Harness.Call(form, "MenuSauvegarder_Click", null, EventArgs.Empty);
            }, dialog =>
            {
                // Every dialog title is recorded, so the error box can be found among them
                // afterwards.
                seen.Add(dialog.Text);
                return path == null ? null : SaveAs(path, 1)(dialog);
            });
            Assert.Contains("Erreur lors de la sauvegarde", seen);
        }

        /// <summary>
        /// CUPS-PDF writes its output under HOME/PDF.
        /// </summary>
        static string PdfFolder { get { return Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF"); } }

        static string Output(string program, string arguments)
        {
            // Standard output is read to the end before WaitForExit, so a full pipe cannot block
            // the child process.
            var run = Process.Start(new ProcessStartInfo(program, arguments) { RedirectStandardOutput = true, UseShellExecute = false });
            string output = run.StandardOutput.ReadToEnd();
            run.WaitForExit();
            return output;
        }

        /// <summary>The text of the PDFs that CUPS-PDF wrote besides those in before, once no job is pending.</summary>
        static string Printed(string[] before)
        {
            string[] pdfs = { };
            // Polls up to 100 times at 200 ms, about 20 seconds in all. It continues while no new
            // PDF exists or while lpstat -o still lists a job.
            for (int i = 0; i < 100 && (pdfs.Length == 0 || Output("lpstat", "-o") != ""); i++)
            {
                Thread.Sleep(200);
                // Zero-length files are skipped, and files present before the print are excluded.
                pdfs = Directory.GetFiles(PdfFolder, "*.pdf").Except(before).Where(f => new FileInfo(f).Length > 0).ToArray();
            }
            Thread.Sleep(500);
            // pdftotext writes to standard output with "-"; each page ends in a form feed, which
            // the tests count.
            return string.Concat(pdfs.Select(pdf => Output("pdftotext", "\"" + pdf + "\" -")));
        }

        [Fact]
        public void PrintsOnePageWithTheVerbAndItsTenses()
        {
            Directory.CreateDirectory(PdfFolder);
            string[] before = Directory.GetFiles(PdfFolder);
            MainWindowTests.WithMainWindow(form =>
            {
                MainWindowTests.Enter(form, "venir");
                // Builds a printer from the window's engine and settings and prints its
                // PrintDocument directly, so no print dialog appears for this first job.
                var printer = new global::A0.ConjugationPrinter(Harness.Field<PriteNor.ConjugationEngine>(form, "cache"), Harness.Field<global::A0.UserSettings>(form, "settings"));
                Harness.Field<System.Drawing.Printing.PrintDocument>(printer, "document").Print();
            });
            string page = Printed(before);
            Assert.Contains("Verbe : venir Groupe 3", page);
            Assert.Contains("Indicatif", page);
            Assert.Contains("nous venons", page);
            Assert.Contains("je suis venu", page);
            // One form feed means the whole conjugation fits on a single page.
            Assert.Equal(1, page.Count(c => c == '\f'));

            // Imprimer with three copies asked for in Mono's print dialog prints three pages.
            before = Directory.GetFiles(PdfFolder);
            MainWindowTests.WithMainWindow(form =>
            {
                MainWindowTests.Enter(form, "venir");
                Harness.Call(form, "MenuImprimer_Click", null, EventArgs.Empty);
            }, dialog =>
            {
                // The copies counter is the only NumericUpDown inside a group box of the print
                // dialog.
                dialog.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<NumericUpDown>()).Single().Value = 3;
                dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                return dialog.DialogResult == DialogResult.None ? (DialogResult?)null : dialog.DialogResult;
            });
            // Three copies give three pages, so three form feeds.
            Assert.Equal(3, Printed(before).Count(c => c == '\f'));
        }
    }
}
