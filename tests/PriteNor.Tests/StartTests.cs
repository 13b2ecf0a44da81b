/*
 * Start-up tests for the main form. The first checks that a first, unregistered run shows the tips
 * and evaluation dialogs and can conjugate a typed verb. The second checks that the conjugation
 * cache file is written, reused unchanged and rebuilt after the data file's timestamp changes.
 * Both run inside Harness.Run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PriteNor.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsTipsAndTrialReminderThenConjugates()
        {
            Harness.Run(() =>
            {
                // Removing the history file and writing an ini with only its section header makes
                // construction behave as a first, unregistered start.
                File.Delete(Path.Combine(Harness.AppFolder, "vbHistory"));
                File.WriteAllText("PriteNorCode.ini", "[PriteNorCode]\n");
                using (var dialogs = new Dialogs())
                using (var form = new global::A0.MainForm())
                {
                    Assert.Contains("Saviez-vous que...", dialogs.Seen);
                    Assert.Contains("Version d'évaluation", dialogs.Seen);
                    Assert.Equal("PriteNor [Version d'évaluation]", form.Text);

                    ComboBox entry = Harness.Field<ComboBox>(form, "vbEntry");
                    entry.Text = "finir";
                    // The handler is called by name with a Return key event, so no real keyboard
                    // input is needed.
                    Harness.Call(form, "VerbEntry_KeyDown", entry, new KeyEventArgs(Keys.Return));
                    RichTextBox present = Harness.Field<RichTextBox>(form, "text_IND_P");
                    // The tab between pronoun and form is part of the expected present-tense text.
                    Assert.Contains("nous\tfinissons", present.Text);
                }
            });
        }

        [Fact]
        public void CacheIsWrittenReusedAndRebuiltWhenTheDataFileChanges()
        {
            Harness.Run(() =>
            {
                string cacheFile = Path.Combine(Harness.AppFolder, "PriteNor.cache");
                string dataFile = Path.Combine(Harness.AppFolder, "conjfr.dat");
                DateTime dataDate = File.GetLastWriteTime(dataFile);
                File.Delete(cacheFile);
                Harness.TrialStarted(DateTime.Now);
                using (new Dialogs())
                using (var form = new global::A0.MainForm())
                {
                    Assert.True(new FileInfo(cacheFile).Length > 0);
                    // Backdating the cache to 2001 marks it, so an unchanged timestamp after
                    // LoadCache shows the file was reused, not rewritten, even though it is older
                    // than the data file.
                    File.SetLastWriteTime(cacheFile, new DateTime(2001, 1, 1));
                    Harness.Call(form, "LoadCache");
                    Assert.Equal(new DateTime(2001, 1, 1), File.GetLastWriteTime(cacheFile));
                    var cache = Harness.Field<PriteNor.ConjugationEngine>(form, "cache");
                    cache.SetVerb("venir");
                    Assert.Equal("nous venons", cache.Conjugate(0, 3));
                    try
                    {
                        // Changing the data file's timestamp, even to an earlier one, must make
                        // LoadCache rebuild the cache.
                        File.SetLastWriteTime(dataFile, dataDate.AddDays(-1));
                        Harness.Call(form, "LoadCache");
                        Assert.NotEqual(new DateTime(2001, 1, 1), File.GetLastWriteTime(cacheFile));
                    }
                    finally
                    {
                        // Restoring the data file's original timestamp keeps later runs
                        // consistent.
                        File.SetLastWriteTime(dataFile, dataDate);
                    }
                }
            });
        }
    }
}
