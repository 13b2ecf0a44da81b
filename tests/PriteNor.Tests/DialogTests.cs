/*
 * Tests the menu dialogs of the main window end to end. WithMainWindow runs an action on the form
 * and answers each modal dialog it opens through a responder, which returns null for dialogs it
 * does not handle and a DialogResult for the one it drives. Effects are then checked in the form's
 * boxes and in PriteNor.ini. Tests that need a given start state build MainForm themselves inside
 * Harness.Run. They first set the trial start date and write the ini, then build the form inside a
 * Dialogs scope so start-up dialogs are recorded.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PriteNor.Tests
{
    /// <summary>The menus' dialogs, opened through the main window's menu handlers.</summary>
    public class DialogTests
    {
        /// <summary>
        /// Passes a null sender and empty event args, so a handler that reads its sender would get
        /// null here.
        /// </summary>
        static void Menu(global::A0.MainForm form, string handler)
        {
            Harness.Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Looks up the control by field name, not by its designer Name: TipsForm's box is _tips
        /// although its Name is text_Tips. Renaming a field breaks these tests.
        /// </summary>
        static T Control<T>(Form dialog, string name)
        {
            return Harness.Field<T>(dialog, name);
        }

        [Fact]
        public void OptionsOkAppliesAndSavesTheSettings()
        {
            MainWindowTests.WithMainWindow(form =>
            {
                // Entering finir first gives the present box content to check after the detail,
                // pronoun and colour changes.
                MainWindowTests.Enter(form, "finir");
                // At the starting detail level of 1, which the responder also asserts, the COND_P2
                // box is hidden; detail 2 shows it.
                Assert.False(Harness.Field<RichTextBox>(form, "text_COND_P2").Visible);
                Menu(form, "MenuOptions_Click");
                // The ini is read as soon as the menu handler returns, so OK has to save the
                // settings right away.
                string ini = File.ReadAllText("PriteNor.ini");
                Assert.Contains("detail=2", ini);
                Assert.Contains("accents=0", ini);
                Assert.Contains("pronom=0", ini);
                // Colours are stored as the signed ARGB integer, so red is written as its ToArgb
                // value.
                Assert.Contains("colorTerminaison=" + System.Drawing.Color.Red.ToArgb(), ini);
                Assert.True(Harness.Field<RichTextBox>(form, "text_COND_P2").Visible);
                Assert.False(Harness.Field<GroupBox>(form, "groupe_accents").Visible);
                string present = MainWindowTests.Box(form, "text_IND_P");
                // With pronouns off the present shows finissons without nous.
                Assert.DoesNotContain("nous", present);
                Assert.Contains("finissons", present);
                // A red ending colour shows up in the RTF colour table as 255, 0, 0.
                Assert.Contains("\\red255\\green0\\blue0", Harness.Field<RichTextBox>(form, "text_IND_P").Rtf);
            }, dialog =>
            {
                // Only the options dialog is answered; any other dialog gets null from the
                // responder.
                var options = dialog as global::A0.ConjConfiguration;
                if (options == null) return null;
                Assert.Equal(1, options.getDetail());
                options.setDetail(2);
                options.setAccents(false);
                options.setPronom(false);
                options.setTerminaisonColor(System.Drawing.Color.Red.ToArgb());
                return DialogResult.OK;
            });
        }

        [Fact]
        public void OptionsCancelChangesNothing()
        {
            MainWindowTests.WithMainWindow(form =>
            {
                // Cancel must leave the ini unchanged and keep the accents group visible, even
                // though the responder changed accents and detail on the dialog.
                string before = File.ReadAllText("PriteNor.ini");
                Menu(form, "MenuOptions_Click");
                Assert.Equal(before, File.ReadAllText("PriteNor.ini"));
                Assert.True(Harness.Field<GroupBox>(form, "groupe_accents").Visible);
            }, dialog =>
            {
                var options = dialog as global::A0.ConjConfiguration;
                if (options == null) return null;
                options.setAccents(false);
                options.setDetail(0);
                return DialogResult.Cancel;
            });
        }

        [Fact]
        public void ValeursParDefautRestoreTheDefaults()
        {
            Harness.Run(() =>
            {
                // The dialog is built without a main window, so only btnReset_Click's effect on
                // its own getters is checked.
                using (var options = new global::A0.ConjConfiguration())
                {
                    options.setModeColor(System.Drawing.Color.Red.ToArgb());
                    options.setTerminaisonColor(System.Drawing.Color.Red.ToArgb());
                    options.setDetail(0);
                    Harness.Call(options, "btnReset_Click", null, EventArgs.Empty);
                    // Both the mode and the ending colour reset to the same blue, and detail goes
                    // back to 1.
                    int blue = System.Drawing.Color.FromArgb(0, 84, 227).ToArgb();
                    Assert.Equal(blue, options.getModeColor());
                    Assert.Equal(blue, options.getTerminaisonColor());
                    Assert.Equal(1, options.getDetail());
                }
            });
        }

        [Fact]
        public void ElleOptionChecksElleAtTheNextStart()
        {
            Harness.Run(() =>
            {
                // A trial started now is not expired, so nothing is refused at start.
                Harness.TrialStarted(DateTime.Now);
                // tips=0 keeps the tips dialog closed at start, and elle=1 must check btn_F, so
                // partir is shown with elle.
                File.WriteAllText("PriteNor.ini", "[PriteNor]\ntips=0\nelle=1\n");
                using (new Dialogs())
                using (var form = new global::A0.MainForm())
                {
                    Assert.True(Harness.Field<RadioButton>(form, "btn_F").Checked);
                    MainWindowTests.Enter(form, "partir");
                    Assert.Contains("elle\tpart", MainWindowTests.Box(form, "text_IND_P"));
                }
            });
        }

        [Fact]
        public void TipsShowATipSuivantAnotherAndUntickingIsSaved()
        {
            string first = null, second = null;
            MainWindowTests.WithMainWindow(form =>
            {
                Menu(form, "MenuAstuce_Click");
                Assert.Contains("tips=0", File.ReadAllText("PriteNor.ini"));
            }, dialog =>
            {
                if (!(dialog is global::A0.TipsForm)) return null;
                RichTextBox tip = Control<RichTextBox>(dialog, "_tips");
                first = tip.Text;
                // GetRandomTip can return the same tip again, so Suivant is pressed up to 20 times
                // until the text changes. If every press repeats the tip, the NotEqual assertion
                // below fails.
                for (int i = 0; i < 20 && tip.Text == first; i++)
                {
                    Harness.Call(dialog, "btSuite", null, EventArgs.Empty);
                }
                second = tip.Text;
                ((global::A0.TipsForm)dialog).afficherAuDemarrage(false);
                return DialogResult.OK;
            });
            // Checked after the window closes, since the responder only records the texts.
            Assert.NotEqual(first, second);
            Assert.False(string.IsNullOrEmpty(first));

            // The next start shows no tips dialog.
            Harness.Run(() =>
            {
                Harness.TrialStarted(DateTime.Now);
                // With tips=0 in the ini, the tips caption must not be among the dialogs seen
                // while MainForm starts.
                File.WriteAllText("PriteNor.ini", "[PriteNor]\ntips=0\n");
                using (var dialogs = new Dialogs())
                using (new global::A0.MainForm())
                {
                    Assert.DoesNotContain("Saviez-vous que...", dialogs.Seen);
                }
            });
        }

        [Fact]
        public void VerbListFiltersAndShowsTheChosenVerb()
        {
            MainWindowTests.WithMainWindow(form =>
            {
                Menu(form, "MenuListeVerbes_Click");
            }, dialog =>
            {
                if (!(dialog is global::A0.VerbListForm)) return null;
                ListBox verbs = Control<ListBox>(dialog, "listVerbe");
                // The default list holds only frequent verbs: finir is in it, gésir is not.
                string[] frequent = verbs.Items.Cast<string>().ToArray();
                Assert.Contains("finir", frequent);
                Assert.DoesNotContain("gésir", frequent);
                // Choosing all frequencies and unticking group 1, then filtering, brings in gésir
                // and drops parler.
                Control<RadioButton>(dialog, "btnFreqTous").Checked = true;
                Control<CheckBox>(dialog, "boxGroup1").Checked = false;
                Harness.Call(dialog, "filtre_Click", null, EventArgs.Empty);
                string[] all = verbs.Items.Cast<string>().ToArray();
                Assert.Contains("gésir", all);
                Assert.DoesNotContain("parler", all);

                // Selecting finir fills the characteristics list, the first conjugation line and
                // the rule text.
                verbs.SelectedItem = "finir";
                Assert.Contains("Groupe 2", Control<ListBox>(dialog, "listCarac").Items.Cast<string>());
                Assert.Equal("je finis", Control<ListBox>(dialog, "listConj").Items[0]);
                Assert.Contains("finir", Control<RichTextBox>(dialog, "txtRegle").Text);
                // The tense radio is found by its Tag and passed as sender; temps_Click must then
                // put finirons in txtConj.
                RadioButton futur = Control<GroupBox>(dialog, "groupTemps").Controls.Cast<RadioButton>().First(r => (int)r.Tag == 18);
                Harness.Call(dialog, "temps_Click", futur, EventArgs.Empty);
                Assert.Contains("finirons", Control<RichTextBox>(dialog, "txtConj").Text);
                // The radios are also named temps followed by a number; temps15 must carry the
                // label checked below.
                RadioButton fifteenth = Control<GroupBox>(dialog, "groupTemps").Controls.Cast<RadioButton>().First(r => r.Name == "temps15");
                Assert.Equal("Conditionnel passé 2e forme", fifteenth.Text);
                return DialogResult.OK;
            });
        }

        [Fact]
        public void SimilarVerbsConjugateTheChosenOneInTheMainWindow()
        {
            string label = null;
            MainWindowTests.WithMainWindow(form =>
            {
                // With no verb entered, the dialog shows Pas de verbe and an empty list, which the
                // responder answers with Cancel.
                Menu(form, "MenuSimilaires_Click");
                Assert.Equal("Pas de verbe", label);
                // After manger, choosing changer and conjugating it must show changer's present in
                // the main window, e.g. nous changeons.
                MainWindowTests.Enter(form, "manger");
                Menu(form, "MenuSimilaires_Click");
                Assert.Contains("nous\tchangeons", MainWindowTests.Box(form, "text_IND_P"));
            }, dialog =>
            {
                if (!(dialog is global::A0.SimilarVerbsForm)) return null;
                label = Control<Label>(dialog, "label1").Text;
                ListBox list = Control<ListBox>(dialog, "vbList");
                if (list.Items.Count == 0) return DialogResult.Cancel;
                // The similar-verb list must hold no empty entries.
                Assert.DoesNotContain("", list.Items.Cast<string>());
                list.SelectedItem = "changer";
                Harness.Call(dialog, "btnConjuguer_Click", null, EventArgs.Empty);
                return DialogResult.OK;
            });
        }

        [Fact]
        public void RetrouverFindsTheVerbOfAForm()
        {
            // Each search's grid DataSource is kept so its rows can be checked after the dialog
            // closes.
            DataTable found = null, future = null, none = null;
            MainWindowTests.WithMainWindow(form =>
            {
                Menu(form, "MenuRechercher_Click");
            }, dialog =>
            {
                if (!(dialog is global::A0.FindInfinitiveForm)) return null;
                TextBox search = Control<TextBox>(dialog, "searchBox");
                // A form with its pronoun, que j'aie, must map back to avoir with its tense and
                // person, all four in one row.
                search.Text = "que j'aie";
                Harness.Call(dialog, "SearchButton_Click", null, EventArgs.Empty);
                found = (DataTable)Control<DataGrid>(dialog, "grid").DataSource;
                search.Text = "finirons";
                Harness.Call(dialog, "SearchButton_Click", null, EventArgs.Empty);
                future = (DataTable)Control<DataGrid>(dialog, "grid").DataSource;
                // An unmatched string must give an empty table rather than null, so Rows.Count is
                // 0.
                search.Text = "xyzt";
                Harness.Call(dialog, "SearchButton_Click", null, EventArgs.Empty);
                none = (DataTable)Control<DataGrid>(dialog, "grid").DataSource;
                return DialogResult.OK;
            });
            DataRow row = found.Rows[0];
            Assert.Equal(new object[] { "avoir", "que j'aie", "Subjonctif présent", "Première personne du singulier" }, row.ItemArray);
            Assert.Equal(new object[] { "finir", "nous finirons", "Futur simple", "Première personne du pluriel" }, future.Rows[0].ItemArray);
            Assert.Equal(0, none.Rows.Count);
        }

        [Fact]
        public void FuturEtPasseProcheShowsBothBoxes()
        {
            string futur = null, passe = null;
            MainWindowTests.WithMainWindow(form =>
            {
                MainWindowTests.Enter(form, "partir");
                Menu(form, "MenuFuturPasseProche_Click");
            }, dialog =>
            {
                if (!(dialog is global::A0.NearTensesForm)) return null;
                futur = Control<RichTextBox>(dialog, "texteFuturProche").Text;
                passe = Control<RichTextBox>(dialog, "textePasseProche").Text;
                return DialogResult.OK;
            });
            Assert.StartsWith("Futur proche", futur);
            // Spaces become tabs so the check holds whichever separator the text puts between the
            // auxiliary and the infinitive.
            Assert.Contains("vais\tpartir", futur.Replace(" ", "\t"));
            Assert.StartsWith("Passé récent", passe);
            Assert.Contains("venons de partir", passe);
        }

        [Fact]
        public void AboutShowsTheVersionAndNotRegistered()
        {
            string version = null, registration = null;
            MainWindowTests.WithMainWindow(form =>
            {
                Menu(form, "MenuApropos_Click");
            }, dialog =>
            {
                if (!(dialog is App.Splash.AboutForm)) return null;
                version = Control<Label>(dialog, "versionLabel").Text;
                registration = Control<RichTextBox>(dialog, "registrationTextBox").Text;
                return DialogResult.OK;
            });
            // The label must be Version followed by exactly three dot-separated numbers.
            Assert.Matches(@"^Version \d+\.\d+\.\d+$", version);
            Assert.Equal("Logiciel non enregistré", registration);
        }

        [Fact]
        public void ExpiredTrialRefusesTheGuardedActions()
        {
            Harness.Run(() =>
            {
                // A trial started 40 days ago counts as expired: the start shows the evaluation
                // notice and the title ends with the expired tag.
                Harness.TrialStarted(DateTime.Now.AddDays(-40));
                File.WriteAllText("PriteNor.ini", "[PriteNor]\ntips=0\n");
                global::A0.MainForm form;
                using (var start = new Dialogs())
                {
                    form = new global::A0.MainForm();
                    Assert.Contains("Version d'évaluation", start.Seen);
                }
                using (form)
                using (var dialogs = new Dialogs())
                {
                    Assert.EndsWith("[Version d'évaluation expirée]", form.Text);
                    // Each of the four guarded handlers must refuse with the same message. Exactly
                    // four messages, one per handler, must be recorded.
                    foreach (string menu in new[] { "MenuSauvegarder_Click", "MenuFuturPasseProche_Click", "MenuRechercher_Click", "MenuListeVerbes_Click" })
                    {
                        Menu(form, menu);
                    }
                    Assert.Equal(Enumerable.Repeat("La période d'essai est expirée.", 4), dialogs.Messages);
                }
            });
        }

        [Fact]
        public void RegistrationRefusesAWrongCode()
        {
            Harness.Run(() =>
            {
                using (var dialogs = new Dialogs())
                using (var registration = new global::A0.T0())
                {
                    // With a name and a wrong code, OnOkClick must show exactly one refusal
                    // message and must not write PriteNorCode.ini.
                    Harness.Field<TextBox>(registration, "textNom").Text = "Jean";
                    Harness.Field<TextBox>(registration, "textCode").Text = "12345";
                    Harness.Call(registration, "OnOkClick", null, EventArgs.Empty);
                    Assert.Equal(new[] { "Ce code n'est pas valide." }, dialogs.Messages);
                    Assert.False(File.Exists("PriteNorCode.ini"));
                }
            });
        }
    }
}
