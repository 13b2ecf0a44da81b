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
                File.Delete(Path.Combine(Harness.AppFolder, "vbHistory"));
                File.WriteAllText("PriteNorCode.ini", "[PriteNorCode]\n");
                using (var dialogs = new Dialogs())
                using (var form = new global::A0.A0())
                {
                    Assert.Contains("Saviez-vous que...", dialogs.Seen);
                    Assert.Contains("Version d'évaluation", dialogs.Seen);
                    Assert.Equal("PriteNor [Version d'évaluation]", form.Text);

                    ComboBox entry = Harness.Field<ComboBox>(form, "vbEntry");
                    entry.Text = "finir";
                    Harness.Call(form, "VerbEntry_KeyDown", entry, new KeyEventArgs(Keys.Return));
                    RichTextBox present = Harness.Field<RichTextBox>(form, "text_IND_P");
                    Assert.Contains("nous\tfinissons", present.Text);
                }
            });
        }
    }
}
