/*
 * Connects a WinForms conjugation window to a conjugation engine. The Set methods pass in the
 * combo box, status bar, radio buttons and rich text boxes, and attach French tooltips to them.
 * Conjugate reads the typed verb and looks it up in the engine. It then writes the radio button
 * choices back into the engine and fills each tense box with RTF from the formatter, or offers
 * suggestions in a dialog when the lookup fails. UpdateOptionButtons works the other way, enabling
 * and checking the form, voice, auxiliary and gender buttons from the engine's state. The other
 * public methods open the save, similar-verb, tips and help windows and then force a garbage
 * collection.
 */
namespace A0
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Diagnostics;

	/// <summary>
	/// Owns no controls of its own. The engine, formatter and settings passed to the constructor
	/// are handed on to the status line, exporter and dialogs it creates, so all of them work on
	/// the same engine state.
	/// </summary>
	public class MainController
	{
		/// <summary>
		/// Engine holding the current verb and its options. Display, export and the dialogs all
		/// read from this one instance.
		/// </summary>
		private PriteNor.ConjugationEngine conjugueur;
		private RtfFormatter formateur;
		private VerbEntry saisieVerbe; 
		private StatusLine statut;
		private UserSettings configuration;

		private ToolTip infoBulles;
		/// <summary>
		/// The boxes are filled only through SetTenseBoxes and stay null until it runs.
		/// </summary>
		private RichTextBox texteIndPresent, texteIndPasseCompose, texteIndImparfait, texteIndPlusQueParfait, texteIndPasseSimple, texteIndPasseAnterieur;
		private RichTextBox texteIndFuturSimple, texteIndFuturAnterieur, texteSubjPresent, texteSubjPasse, texteSubjImparfait, texteSubjPlusQueParfait;
		private RichTextBox texteCondPresent, texteCondPasse, texteCondPasse2, texteImpPresent, texteImpPasse;
		private RichTextBox texteInfPresent, texteInfPasse, textePartPresent, textePartPasse;
		private RichTextBox texteGerPresent, texteGerPasse, texteRegle;
		private RadioButton radioForme1, radioForme2, radioActive, radioPassive, radioPronominal;
		private RadioButton radioMasculin, radioFeminin, radioAvoir, radioEtre;
		private StatusBar barreStatut;

		/// <summary>
		/// Re-entry guard for Conjugate(string). A call made while it is true returns at once. It
		/// is cleared at the end of that method, and also just before retrying with a suggestion
		/// picked from the dialog.
		/// </summary>
		private bool enCours;
		/// <summary>
		/// Set by the public entry points: true from Conjugate() and false from ConjugateAsTyped.
		/// It is read only after a successful lookup, to decide whether to add the verb to history
		/// and clear the entry.
		/// </summary>
		private bool ajouterHistorique;
		/// <summary>
		/// Turned on only when "/debug" is typed. The logger is created at that same moment, which
		/// is why every journal call checks this flag first.
		/// </summary>
		private bool modeDebug;

		private App.Splash.Logger journal;

		/// <summary>
		/// Taken from Application.StartupPath in the constructor. OpenHelp uses it as the folder
		/// for help files.
		/// </summary>
		private System.String repertoireApplication;

		/// <summary>
		/// The tooltip object is created here, so the SetVerbEntry to SetTenseBoxes setup methods
		/// can attach tips; every one of them must run before UpdateOptionButtons,
		/// ApplyOptionButtons or Conjugate, which use those controls unguarded.
		/// </summary>
		public MainController(PriteNor.ConjugationEngine conj, UserSettings cf, RtfFormatter ca)
		{
			conjugueur = conj;
			configuration = cf;
			formateur = ca;
			enCours = false;
			modeDebug = false;
            // Must run before repertoireApplication and before any Set method, because the Set
            // methods call SetToolTip on infoBulles.
            InitialiserInfoBulles();
            repertoireApplication = Application.StartupPath;
		}

		/// <summary>
		/// Must be called before any Conjugate overload, since they all read the typed text through
		/// saisieVerbe.
		/// </summary>
		public void SetVerbEntry(ComboBox vb)
		{
			saisieVerbe = new VerbEntry(vb);
		}
		/// <summary>
		/// The status line is built from both the engine and the bar. This must happen before
		/// AfficherConjugaison, ClearBoxes or a failed lookup, which all call statut.
		/// </summary>
		public void SetStatusBar(StatusBar sb)
		{
			barreStatut = sb;
			statut = new StatusLine(conjugueur, barreStatut);
		}
		public void SetAuxiliaryButtons(RadioButton avoir, RadioButton etre)
		{
			radioAvoir = avoir;
			radioEtre = etre;
			infoBulles.SetToolTip(radioAvoir, "Auxiliaire d'usage pour ce verbe : avoir");
			infoBulles.SetToolTip(radioEtre, "Auxiliaire d'usage pour ce verbe : être");
		}
		public void SetGenderButtons(RadioButton h, RadioButton f)
		{
			radioMasculin = h;
			radioFeminin = f;
			infoBulles.SetToolTip(radioMasculin, "Conjugaison au masculin avec \"il\".");
			infoBulles.SetToolTip(radioFeminin, "Conjugaison au féminin.\nLe \"il\" est remplacé par \"elle\".");
		}
		public void SetFormButtons(RadioButton f1, RadioButton f2)
		{
			radioForme1 = f1;
			radioForme2 = f2;
			infoBulles.SetToolTip(radioForme1, "Certains verbes ont plusieurs formes de conjugaison.\nCeci est la première forme.");
			infoBulles.SetToolTip(radioForme2, "Certains verbes ont plusieurs formes de conjugaison.\nCeci est la deuxième forme.");
		}
		public void SetVoiceButtons(RadioButton active, RadioButton passive, RadioButton pronominal)
		{
			radioActive = active;
			radioPassive = passive;
			radioPronominal = pronominal;
			infoBulles.SetToolTip(radioActive, "Conjugaison à la voix active");
			infoBulles.SetToolTip(radioPassive, "Conjugaison à la voix passive");
			infoBulles.SetToolTip(radioPronominal, "Conjugaison à la forme pronominale");
		}

        /// <summary>
        /// Stores 23 tense boxes and the rule box in the order given. All parameters share the
        /// RichTextBox type, so swapped arguments would compile but fill the wrong box.
        /// </summary>
        public void SetTenseBoxes(RichTextBox IND_P, RichTextBox IND_PC, RichTextBox IND_I, RichTextBox IND_PQP, RichTextBox IND_PS, RichTextBox IND_PA, RichTextBox IND_FS, RichTextBox IND_FA, 
					   RichTextBox SUBJ_P, RichTextBox SUBJ_PC, RichTextBox SUBJ_I, RichTextBox SUBJ_PQP,
					   RichTextBox COND_P, RichTextBox COND_PC, RichTextBox COND_P2,
					   RichTextBox IMP_P, RichTextBox IMP_PC,
					   RichTextBox INF_P, RichTextBox INF_PC, RichTextBox PART_P, RichTextBox PART_PC,
					   RichTextBox GER_P, RichTextBox GER_PC,
					   RichTextBox REGLE)
		{
			texteIndPresent = IND_P;
			texteIndPasseCompose = IND_PC;
			texteIndImparfait = IND_I;
			texteIndPlusQueParfait = IND_PQP;
			texteIndPasseSimple = IND_PS;
			texteIndPasseAnterieur = IND_PA;
			texteIndFuturSimple = IND_FS;
			texteIndFuturAnterieur = IND_FA;
			texteSubjPresent = SUBJ_P;
			texteSubjPasse = SUBJ_PC;
			texteSubjImparfait = SUBJ_I;
			texteSubjPlusQueParfait = SUBJ_PQP;
			texteCondPresent = COND_P;
			texteCondPasse = COND_PC;
			texteCondPasse2 = COND_P2;
			texteImpPresent = IMP_P;
			texteImpPasse = IMP_PC;
			texteInfPresent = INF_P;
			texteInfPasse = INF_PC;
			texteGerPresent = GER_P;
			texteGerPasse = GER_PC;
			textePartPresent = PART_P;
			textePartPasse = PART_PC;
			texteRegle = REGLE;

			infoBulles.SetToolTip(texteIndPresent, "Le présent de l'indicatif est le temps de base.\nIl rapporte les actions principales.");
			infoBulles.SetToolTip(texteIndPasseCompose, "Le passé composé exprime une action accomplie avant une autre.");
			infoBulles.SetToolTip(texteIndPasseSimple, "Dans le récit écrit au passé, le passé simple sert à rapporter les actions ponctuelles, uniques et successives.\nAvec l'imparfait, c'est le temps de base du récit.");
			infoBulles.SetToolTip(texteIndPasseAnterieur, "Dans le récit écrit au passé, on l'emploie pour rapporter une action accomplie avant une autre racontée au passé simple.");
			infoBulles.SetToolTip(texteIndImparfait, "À l'oral, on emploie l'imparfait pour rapporter des actions passées durables et terminées ainsi que pour exprimer une demande de façon polie.\nÀ l'écrit, il rapporte ce qui dure. Il est complémentaire avec le passé simple.");
			infoBulles.SetToolTip(texteIndPlusQueParfait, "À l'écrit, le plus-que-parfait exprimer des actions accomplies avant celles du temps de base.");
			infoBulles.SetToolTip(texteIndFuturSimple, "Le futur simple sert à exprimer des actions futures.");
			infoBulles.SetToolTip(texteIndFuturAnterieur, "Le futur antérieur sert à exprimer une action future accomplie avant une autre action racontée au futur simple.");
			infoBulles.SetToolTip(texteSubjPresent, "Le présent du subjonctif s'emploie après n'importe quel temps pour exprimer un souhait ou des faits incertains sur une actions non accomplie.");
			infoBulles.SetToolTip(texteSubjPasse, "Le passé du subjonctif exprime un souhait ou une incertitude sur une action accomplie.");
			infoBulles.SetToolTip(texteSubjImparfait, "Ne s'utilise qu'à l'écrit à la troisième personne.");
			infoBulles.SetToolTip(texteSubjPlusQueParfait, "Ne s'utilise qu'à l'écrit à la troisième personne pour exprimer une action passée.");
			infoBulles.SetToolTip(texteCondPresent, "Il permet d'exprimer :\n-une action qui dépend d'une condition\n-une action possible\n-un souhait\n-une demande polie");
			infoBulles.SetToolTip(texteCondPasse, "Le conditionnel passé s'emploie pour exprimer :\n-une action qui n'a pas eu lieu dans le passé\n-un regret\n-un fait supposé non vérifié.");
			infoBulles.SetToolTip(texteCondPasse2, "Le conditionnel passé deuxième forme est employé dans la langue classique uniquement.");
			infoBulles.SetToolTip(texteInfPresent, "Verbe à l'inifinitif");
			infoBulles.SetToolTip(texteInfPasse, "Verbe à l'infinitif passé");
			infoBulles.SetToolTip(texteGerPresent, "Le gérondif présent est le participe présent précédé de en.\nIl est invariabe.\nIl s'emploie comme complément circonstanciel.");
			infoBulles.SetToolTip(texteGerPasse, "Le gérondif passé est le participe passé précédé de en.\nIl est invariabe.\nIl s'emploie comme complément circonstanciel.");
			infoBulles.SetToolTip(textePartPasse, "Le participe passé sert à former les temps composés des verbes.");
			infoBulles.SetToolTip(textePartPresent, "Le participe présent se termine en -ant. Il a une valeur verbale dans la phrase.");
			infoBulles.SetToolTip(texteImpPresent, "L'impératif sert à exprimer un ordre, un souhait ou un conseil.");
			infoBulles.SetToolTip(texteImpPasse, "L'impératif passé n'est utilisé que dans la langue classique.");
			infoBulles.SetToolTip(texteRegle, "Règle associée à ce verbe.");
		}
        
        /// <summary>
        /// Starts from the first form. The second form is enabled only when the engine reports two
        /// models, and checked when the engine uses the alternate one. With a single model,
        /// radioForme1 stays checked from the opening lines.
        /// </summary>
        private void MettreAJourFormes()
		{
			radioForme1.Checked = true;
			radioForme2.Checked = false;
			if (conjugueur.HasTwoModels())
			{
				radioForme2.Enabled = true;
				if (conjugueur.UsesAlternateModel())
				{
					radioForme2.Checked = true;
				}
				else
				{
					radioForme1.Checked = true;
				}
			}
			else
			{
				radioForme2.Enabled = false;
			}
		}
		
		/// <summary>
		/// A gender of 1 checks feminine. Any other value, including 0, checks masculine.
		/// </summary>
		private void MettreAJourGenre()
		{
			radioMasculin.Checked = false;
			radioFeminin.Checked = false;
			if (conjugueur.GetGender() == 1)
			{
				radioFeminin.Checked = true;
			}
			else
			{
				radioMasculin.Checked = true;
			}
		}
		
		/// <summary>
		/// Each voice button is enabled only when its engine test passes; active depends on
		/// HasFlags. Form 0 checks active, 1 checks passive, and 2 or 3 check pronominal. Any other
		/// form leaves all three unchecked.
		/// </summary>
		private void MettreAJourVoix()
		{
			radioActive.Checked = false;
			radioPassive.Checked = false;
			radioPronominal.Checked = false;
			radioActive.Enabled = false;
			radioPassive.Enabled = false;
			radioPronominal.Enabled = false;
			if (conjugueur.HasFlags())
			{
				radioActive.Enabled = true;
			}
			if (conjugueur.CanBePassive())
			{
				radioPassive.Enabled = true;
			}
			if (conjugueur.CanBePronominal())
			{
				radioPronominal.Enabled = true;
			}
			switch (conjugueur.GetForm())
			{
				case 0:
					radioActive.Checked = true;
					break;
				case 1:
					radioPassive.Checked = true;
					break;
				case 2:
				case 3:
					radioPronominal.Checked = true;
					break;
			}
		}
		
		private void MettreAJourAuxiliaire()
		{
			radioAvoir.Checked = false;
			radioEtre.Checked = false;
			radioAvoir.Enabled = false;
			radioEtre.Enabled = false;
			// 0 allows only avoir, 1 only être, 2 allows both with GetCurrentAuxiliary choosing the default (1 =
			// être); any other value leaves both disabled and unchecked.
			switch (conjugueur.GetAuxiliary())
			{
				case 0:
					radioAvoir.Enabled = true;
					radioAvoir.Checked = true;
					break;
				case 1:
					radioEtre.Enabled = true;
					radioEtre.Checked = true;
					break;
				case 2:
					radioAvoir.Enabled = true;
					radioEtre.Enabled = true;
					if (conjugueur.GetCurrentAuxiliary() == 1)
					{
						radioEtre.Checked = true;
					}
					else
					{
						radioAvoir.Checked = true;
					}
					break;
			}
		}
		
		/// <summary>
		/// Called after every conjugation attempt and after an accepted similar-verbs dialog, so
		/// the buttons always reflect the engine's latest state.
		/// </summary>
		public void UpdateOptionButtons()
		{
			MettreAJourFormes();
			MettreAJourVoix();
			MettreAJourAuxiliaire();
			MettreAJourGenre();
		}
		
		/// <summary>
		/// A group writes to the engine only when one of its buttons is checked; if none is, the
		/// engine keeps its previous value. The form buttons are not applied here, because
		/// Conjugate passes radioForme2.Checked straight to SetVerb.
		/// </summary>
		public void ApplyOptionButtons()
		{
			// Voice codes match MettreAJourVoix: 0 active, 1 passive, 2 pronominal.
			if (radioActive.Checked)
			{
				conjugueur.SetVoice(0);
			}
			if (radioPassive.Checked)
			{
				conjugueur.SetVoice(1);
			}
			if (radioPronominal.Checked)
			{
				conjugueur.SetVoice(2);
			}
			if (radioMasculin.Checked)
			{
				conjugueur.SetGender(0);
			}
			if (radioFeminin.Checked)
			{
				conjugueur.SetGender(1);
			}
			// Être is applied before avoir, so if both were checked, SetAuxiliary(0) would be the
			// one left in the engine.
			if (radioEtre.Checked)
			{
				conjugueur.SetAuxiliary(1);
			}
			if (radioAvoir.Checked)
			{
				conjugueur.SetAuxiliary(0);
			}
		}
		
		/// <summary>
		/// Looks up the typed text without adding it to history. If the lookup fails, nothing is
		/// displayed and no suggestions dialog opens.
		/// </summary>
		public void ConjugateAsTyped()
		{
			// This reads the raw text, whereas Conjugate() uses GetVerbOrLast.
			System.String verbe = saisieVerbe.GetText();
			if (modeDebug)
			{
				journal.WriteEntry("---------------------------------------");
			}
			if (modeDebug)
			{
				journal.WriteEntry("Recherche du verbe " + verbe + " commencée");
			}
			// This lookup result is used only to decide whether to conjugate; Conjugate repeats the
			// lookup with the current form choice.
			conjugueur.SetVerb(verbe, false, false);
			if (modeDebug)
			{
				journal.WriteEntry("Recherche du verbe " + verbe + " terminée");
			}
			if (conjugueur.IsFound())
			{
				// Verbs reached through ConjugateAsTyped are not added to the history, unlike
				// those typed and submitted through Conjugate().
				ajouterHistorique = false;
				Conjugate(verbe);
			}
		}

		/// <summary>
		/// Entry point for an explicit request. The special input "/debug" enables logging and
		/// clears the box instead of being conjugated. Any other text is conjugated with the
		/// history update enabled.
		/// </summary>
		public void Conjugate()
		{
			System.String verbe = saisieVerbe.GetVerbOrLast();
			if (verbe == "/debug")
			{
				saisieVerbe.ClearText();
				modeDebug = true;
				journal = new App.Splash.Logger();
				return ;
			}
			ajouterHistorique = true;
			Conjugate(verbe);
		}
		/// <summary>
		/// Does the lookup, display and suggestion flow for a given verb. An empty string, a bare
		/// "\r\n", or a call made while another conjugation is running is ignored.
		/// </summary>
		public void Conjugate(System.String verbe)
		{
			
			if (verbe == "" || verbe == "\r\n" || enCours)
				return ;
			if (modeDebug)
				journal.WriteEntry("Conjugaison du verbe " + verbe + " commencée");
			enCours = true;
			// Ordering matters: the lookup runs first, then ApplyOptionButtons writes the radio
			// button choices (voice, gender, auxiliary) back into conjugueur before IsFound is
			// tested and the boxes are filled.
			conjugueur.SetVerb(verbe, radioForme2.Checked);
			ApplyOptionButtons();
			if (conjugueur.IsFound())
			{
				AfficherConjugaison();
				if (ajouterHistorique)
				{
					saisieVerbe.AddToHistory(conjugueur.GetVerb());
					saisieVerbe.ClearText();
				}
			}
			else
			{
				// Reached when the lookup fails. The engine's suggestions fill a list dialog.
				App.Splash.VerbChoiceForm dialogue = new App.Splash.VerbChoiceForm();
				dialogue.verbListBox.Items.Clear();
				bool trouve = false;
				// Empty entries are skipped; if every entry is empty the dialog is never shown and
				// only the status bar message appears.
				foreach (System.String modele in conjugueur.GetSuggestions())
				{
					if (modele != null && modele != "")
					{
						dialogue.verbListBox.Items.Add(modele);
						trouve = true;
					}
				}
				
				if (trouve)
				{
					// Selecting the first entry ensures that pressing OK always yields a verb.
					dialogue.verbListBox.SelectedIndex = 0;
					DialogResult resultat = dialogue.ShowDialog();
					if (resultat == DialogResult.OK)
					{
						// enCours is cleared so the recursive call passes the guard.
						// ajouterHistorique is left as the caller set it, so a picked suggestion
						// follows the same history rule. When the recursion returns, this call
						// carries on and refreshes the buttons again.
						enCours = false;
						Conjugate(dialogue.SelectedVerb);
					}
					// Ignore (the "Ignorer" button) shows the typed verb conjugated by its ending,
					// without the history update done on success.
					if (resultat == DialogResult.Ignore)
					{
						AfficherConjugaison();
					}
					dialogue.Dispose();
					dialogue = null;
				}
				else
				{
					statut.ShowMessage("Pas de modèle de verbe");
				}
			}
			// Runs on every path: success, suggestion picked, dialog cancelled or no suggestions.
			// This keeps the buttons aligned with whatever the engine now holds.
			UpdateOptionButtons();
			enCours = false;
			if (modeDebug)
				journal.WriteEntry("Garbage commencé");
			CollectGarbage();
			if (modeDebug)
				journal.WriteEntry("Conjugaison du verbe " + verbe + " terminée");
		}

		/// <summary>
		/// Fills every box from the engine's current state. Each box's second argument is the same
		/// value ClearBoxes passes to FormatEmptyTense for that box, so the two methods must be
		/// changed together. The rule box and the status features are updated last.
		/// </summary>
		private void AfficherConjugaison()
		{
			texteIndPresent.Rtf = formateur.FormatTense(0, 400);
			texteIndPasseCompose.Rtf = formateur.FormatTense(100, 401);
			texteIndImparfait.Rtf = formateur.FormatTense(6, 402);
			texteIndPlusQueParfait.Rtf = formateur.FormatTense(106, 403);
			texteIndPasseSimple.Rtf = formateur.FormatTense(12, 404);
			texteIndPasseAnterieur.Rtf = formateur.FormatTense(112, 405);
			texteIndFuturSimple.Rtf = formateur.FormatTense(18, 406);
			texteIndFuturAnterieur.Rtf = formateur.FormatTense(118, 407);
			texteSubjPresent.Rtf = formateur.FormatTense(24, 400);
			texteSubjPasse.Rtf = formateur.FormatTense(124, 408);
			texteSubjImparfait.Rtf = formateur.FormatTense(30, 402);
			texteSubjPlusQueParfait.Rtf = formateur.FormatTense(130, 403);
			texteCondPresent.Rtf = formateur.FormatTense(36, 400);
			texteCondPasse.Rtf = formateur.FormatTense(136, 408);
			texteCondPasse2.Rtf = formateur.FormatTense(137, 410);
			texteImpPresent.Rtf = formateur.FormatTense(42, 400);
			texteImpPasse.Rtf = formateur.FormatTense(142, 408);
			texteInfPresent.Rtf = formateur.FormatTense(253, 400);
			texteInfPasse.Rtf = formateur.FormatTense(254, 408);
			textePartPresent.Rtf = formateur.FormatTense(46, 400);
			textePartPasse.Rtf = formateur.FormatTense(255, 408);
			texteGerPresent.Rtf = formateur.FormatTense(251, 400);
			texteGerPasse.Rtf = formateur.FormatTense(252, 408);
			texteRegle.Rtf = formateur.FormatRule();
			statut.ShowFeatures();
		}

        /// <summary>
        /// Mirrors AfficherConjugaison with empty content. The rule box is cleared through Text
        /// rather than Rtf.
        /// </summary>
        public void ClearBoxes()
        {
            texteIndPresent.Rtf = formateur.FormatEmptyTense(400);
            texteIndPasseCompose.Rtf = formateur.FormatEmptyTense(401);
            texteIndImparfait.Rtf = formateur.FormatEmptyTense(402);
            texteIndPlusQueParfait.Rtf = formateur.FormatEmptyTense(403);
            texteIndPasseSimple.Rtf = formateur.FormatEmptyTense(404);
            texteIndPasseAnterieur.Rtf = formateur.FormatEmptyTense(405);
            texteIndFuturSimple.Rtf = formateur.FormatEmptyTense(406);
            texteIndFuturAnterieur.Rtf = formateur.FormatEmptyTense(407);
            texteSubjPresent.Rtf = formateur.FormatEmptyTense(400);
            texteSubjPasse.Rtf = formateur.FormatEmptyTense(408);
            texteSubjImparfait.Rtf = formateur.FormatEmptyTense(402);
            texteSubjPlusQueParfait.Rtf = formateur.FormatEmptyTense(403);
            texteCondPresent.Rtf = formateur.FormatEmptyTense(400);
            texteCondPasse.Rtf = formateur.FormatEmptyTense(408);
            texteCondPasse2.Rtf = formateur.FormatEmptyTense(410);
            texteImpPresent.Rtf = formateur.FormatEmptyTense(400);
            texteImpPasse.Rtf = formateur.FormatEmptyTense(408);
            texteInfPresent.Rtf = formateur.FormatEmptyTense(400);
            texteInfPasse.Rtf = formateur.FormatEmptyTense(408);
            textePartPresent.Rtf = formateur.FormatEmptyTense(400);
            textePartPasse.Rtf = formateur.FormatEmptyTense(408);
            texteGerPresent.Rtf = formateur.FormatEmptyTense(400);
            texteGerPasse.Rtf = formateur.FormatEmptyTense(408);
            texteRegle.Text = "";
            statut.Clear();
        }

        /// <summary>
        /// The suggested file name is the current verb. The dialog is disposed whether it was
        /// confirmed or cancelled.
        /// </summary>
        public void SaveToFile()
        {
            SaveFileDialog dialogueSauvegarde = new SaveFileDialog();
            dialogueSauvegarde.Filter = "Document Word (rtf)|*.rtf|HTML|*.html";
            dialogueSauvegarde.Title = "Sauvegarde du verbe...";
            dialogueSauvegarde.FileName = conjugueur.GetVerb();
            
            if (dialogueSauvegarde.ShowDialog() ==  DialogResult.OK) 
			{
                FileExporter exportateur = new FileExporter(conjugueur, configuration, formateur);
                try 
				{
					// FilterIndex is 1-based, so 1 selects the RTF entry of the filter and 2 the
					// HTML entry.
					exportateur.genererFichier (dialogueSauvegarde.FileName, dialogueSauvegarde.FilterIndex);
					exportateur = null ;
                } 
				catch (Exception) 
				{
					MessageBox.Show ("Vérifier que le fichier soit disponible ou que le disque autorise l'écriture.", "Erreur lors de la sauvegarde", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			}
			dialogueSauvegarde.Dispose ();
			dialogueSauvegarde = null ;
			CollectGarbage();
		}

		/// <summary>
		/// On OK, the boxes and buttons are redrawn from whatever verb the engine holds after the
		/// dialog. Any other result leaves the display unchanged.
		/// </summary>
		public void ShowSimilarVerbs()
		{
			SimilarVerbsForm dialogueSimilaires = new SimilarVerbsForm(conjugueur);
			dialogueSimilaires.FillList();
			if (dialogueSimilaires.ShowDialog() == DialogResult.OK)
			{
				AfficherConjugaison();
				UpdateOptionButtons();
			}
			dialogueSimilaires.Dispose();
			dialogueSimilaires = null;
			CollectGarbage();
		}

		public void OpenHelp (System.String fichier) 
		{
            try 
			{
				// The path is the startup folder, a backslash and the given name. Process.Start
				// opens it with the program associated with its file type, and any failure shows
				// the error box instead.
				Process.Start(repertoireApplication + @"\" + fichier);
            } 
			catch (Exception) 
			{
                MessageBox.Show("Vérifier que tous les fichiers nécessaires sont présents.", "Erreur lors d'ouverture de l'aide", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}
        
        /// <summary>
        /// Delays are in milliseconds: a tip appears after 1 s, stays 5 s, and the next one shows
        /// after 0.5 s. ShowAlways lets tips appear even when the form is not active.
        /// </summary>
        private void InitialiserInfoBulles()
		{
			infoBulles = new ToolTip();
            infoBulles.AutoPopDelay = 5000;
            infoBulles.InitialDelay = 1000;
            infoBulles.ReshowDelay = 500;
			infoBulles.ShowAlways = true;
		}
		
		public void ShowTips ()
		{
			TipsForm dialogueAstuces = new TipsForm ();
			dialogueAstuces.setConjugueur(conjugueur);
			// Passes the saved startup setting into the dialog before it is shown, so its option
			// starts from the stored value.
			dialogueAstuces.afficherAuDemarrage(configuration.GetTips());
			dialogueAstuces.ShowDialog();
			// The options are read back whatever way the dialog was closed, then saved through
			// ENREG.
			configuration.SetTips(dialogueAstuces.afficherAuDemarrage());
			configuration.ENREG();
			dialogueAstuces.Dispose();
			dialogueAstuces = null;
			CollectGarbage();
		}
		/// <summary>
		/// Forces a collection of all generations and waits for finalizers. It is called after each
		/// conjugation and after each dialog is disposed.
		/// </summary>
		public void CollectGarbage()
		{
			GC.Collect(GC.MaxGeneration);
			GC.WaitForPendingFinalizers();
		}

		public void SaveHistory()
		{
			saisieVerbe.SaveHistory();
		}

		/// <summary>
		/// Passes the four numbers through to the settings object unchanged. GetSavedPosition reads
		/// them back as a Rectangle.
		/// </summary>
		public void SavePosition(System.Int32 x, System.Int32 y, System.Int32 sx, System.Int32 sy)
		{
			configuration._SAVE_lastSize_Position(x, y, sx, sy);
		}

		public Rectangle GetSavedPosition()
		{
		    return configuration._size_position_save();
		}
	}
}
