/*
 * Builds the main window of a French verb conjugator. It loads or rebuilds the serialized
 * conjugation engine, then hands the form's controls to a layout object, a settings object and a
 * controller, which fill and arrange them. Typing in the verb box, pressing Enter, choosing an
 * option button or a menu item all lead into RefreshEntry or RefreshConjugation; both suspend
 * layout, consult the licence object and call the controller. The engine, formatter, settings and
 * controller are created once, in dependency order, and are shared by every handler and dialog.
 * Minimising moves the window to a tray icon, and closing saves history and window bounds before
 * exiting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace A0 {
	/// <summary>
	/// Contains the Main() entry point method for the PriteNor program.
	/// </summary>
	public class MainForm : Form {
		private IContainer components;
		private MenuItem menuTraySite;
		private GroupBox separator6;
		private Label modeParticipe;
		private Button buttonICirc;
		private RichTextBox text_IMP_PC;
		private MenuItem menuRechercher;
		private RichTextBox text_COND_P2;
		private ContextMenu trayMenu;
		private RadioButton btn_voix_active;
		private GroupBox separator3;
		private GroupBox separator4;
		private RichTextBox text_GER_PC;
		private RichTextBox text_GER_P;
		private MenuItem menuTraySep2;
		private GroupBox groupe_voix;
		private MenuItem menuConjugaison;
		private MenuItem menuAide;
		private RadioButton btn_auxi_avoir;
		private MenuItem menuTraySep1;
		private MenuItem menuConjugaisonSep2;
		private MenuItem menuAideSep1;
		private MenuItem menuTrayActiver;
		private RichTextBox text_INF_PC;
		private GroupBox groupe_genre;
		private RadioButton btn_forme1;
		private RadioButton btn_forme2;
		private RichTextBox text_INF_P;
		private GroupBox groupe_forme;
		private StatusBar statusBar;
		private MenuItem menuApropos;
		private RichTextBox text_IND_FA;
		private MenuItem menuOptions;
		private RichTextBox text_PART_PC;
		private ContextMenu contextCopier;
		private RadioButton btn_pronominal;
		private Label modeSubjonctif;
		private RichTextBox text_IND_FS;
		private RadioButton btn_H;
		private Label modeIndicatif;
		private MenuItem menuImprimer;
		private RichTextBox text_IND_P;
		private RadioButton btn_F;
		private RichTextBox text_IND_PC;
		private RichTextBox text_IND_PA;
		private RichTextBox text_IND_I;
		private Button buttonOCirc;
		private Button buttonOTrema;
		private Button buttonCCedille;
		private Button buttonUCirc;
		private MenuItem menuSimilaires;
		private Button buttonETrema;
		private RichTextBox text_IND_PS;
		private MenuItem menuListeVerbes;
		private Button buttonATrema;
		private MenuItem menuTrayRegles;
		private Button buttonECirc;
		private Button buttonEGrave;
		private Button buttonACirc;
		private Button buttonITrema;
		private GroupBox separator1;
		private GroupBox separator2;
		private MenuItem menuAideSep2;
		private MenuItem menuSiteWeb;
		private GroupBox separator5;
		private MenuItem menuTrayAide;
		private RichTextBox text_COND_PC;
		private RadioButton btn_auxi_etre;
		private MenuItem menuTraySep3;
		private Label modeConditionnel;
		private RichTextBox text_SUBJ_PQP;
		private GroupBox groupe_auxiliaire;
		private NotifyIcon notifyIcon;
		private GroupBox groupe_accents;
		private MainMenu mainMenu;
		private MenuItem menuFuturPasseProche;
		private MenuItem menuQuitter;
		private RichTextBox text_SUBJ_PC;
		private RichTextBox text_PART_P;
		private Button buttonEAigu;
		private MenuItem menuFichierSep1;
		private MenuItem menuConjugaisonSep1;
		private MenuItem menuFichier;
		private Label modeImperatif;
		private MenuItem menuAideRoot;
		private RichTextBox text_REGLE;
		private MenuItem menuFichierSep2;
		private RichTextBox text_SUBJ_P;
		private MenuItem menuTrayQuitter;
		private RichTextBox text_COND_P;
		private RadioButton btn_voix_passive;
		private Label modeInfinitif;
		private Label labelVerbe;
		private MenuItem menuAstuce;
		private MenuItem menuSauvegarder;
		private RichTextBox text_IND_PQP;
		private RichTextBox text_SUBJ_I;
		private MenuItem menuCopier;
		private ComboBox vbEntry;
		private MenuItem menuApercu;
		private MenuItem menuRegles;
		private RichTextBox text_IMP_P;
		private MenuItem menuEnregistrement;
		private Label modeGerondif;
		/// <summary>
		/// Set by LoadCache and null only when the engine could not be built at all. The formatter,
		/// controller, dialogs and printer all receive this same instance.
		/// </summary>
		private PriteNor.ConjugationEngine cache;
		private RtfFormatter rtfFormatter;
		private MainController controller;
		private PanelLayout layout;
		private UserSettings settings;
		/// <summary>
		/// Created at the end of the constructor. Its VerifOver result gates conjugation, saving
		/// and several dialogs, and RefreshConjugation exits the application when VerifOver(true)
		/// returns true.
		/// </summary>
		private S0 licence;
		/// <summary>
		/// Initializes the user interface.
		/// </summary>
		public MainForm() {
			// The splash is shown and repainted before InitializeComponent and LoadCache run, so
			// something is on screen while the cache loads; it is disposed just before the form is
			// shown.
			App.Splash.StartupSplash splash;
			splash = new App.Splash.StartupSplash();
			splash.Show();
			splash.Refresh();
			// Required for Windows Form Designer support
			InitializeComponent();
			// cache
			LoadCache();
			// Order matters here: the formatter needs the cache, the layout needs the formatter,
			// the settings need the formatter and layout, and the controller needs all three, so
			// none of these lines can move above the one it depends on.
			rtfFormatter = new RtfFormatter(cache);
			layout = new PanelLayout(rtfFormatter);
			// The same 24 tense boxes are passed in the same order to the layout here and to the
			// controller below, so a new tense box must be added to both lists at the same
			// position.
			layout.SetTenseBoxes(text_IND_P, text_IND_PC, text_IND_I, text_IND_PQP, text_IND_PS, text_IND_PA, text_IND_FS, text_IND_FA, text_SUBJ_P, text_SUBJ_PC, text_SUBJ_I, text_SUBJ_PQP, text_COND_P, text_COND_PC, text_COND_P2, text_IMP_P, text_IMP_PC, text_INF_P, text_INF_PC, text_PART_P, text_PART_PC, text_GER_P, text_GER_PC, text_REGLE);
			layout.SetModeLabels(modeIndicatif, modeSubjonctif, modeConditionnel, modeImperatif, modeInfinitif, modeParticipe, modeGerondif);
			layout.SetSeparators(separator1, separator2, separator3, separator4, separator5, separator6);
			layout.SetOptionFrames(groupe_accents, groupe_genre, groupe_auxiliaire, groupe_voix, groupe_forme);
			settings = new UserSettings(rtfFormatter, layout);
			controller = new MainController(cache, settings, rtfFormatter);
			controller.SetVerbEntry(vbEntry);
			controller.SetTenseBoxes(text_IND_P, text_IND_PC, text_IND_I, text_IND_PQP, text_IND_PS, text_IND_PA, text_IND_FS, text_IND_FA, text_SUBJ_P, text_SUBJ_PC, text_SUBJ_I, text_SUBJ_PQP, text_COND_P, text_COND_PC, text_COND_P2, text_IMP_P, text_IMP_PC, text_INF_P, text_INF_PC, text_PART_P, text_PART_PC, text_GER_P, text_GER_PC, text_REGLE);
			controller.SetStatusBar(statusBar);
			controller.SetGenderButtons(btn_H, btn_F);
			controller.SetFormButtons(btn_forme1, btn_forme2);
			controller.SetAuxiliaryButtons(btn_auxi_avoir, btn_auxi_etre);
			controller.SetVoiceButtons(btn_voix_active, btn_voix_passive, btn_pronominal);
			Rectangle r;
			// A saved X of -999 keeps the designer's CenterScreen start position; any other value
			// restores the saved location and size by switching to a manual start position.
			r = controller.GetSavedPosition();
			if (r.X != -999) {
				StartPosition = FormStartPosition.Manual;
				Location = new Point(r.X, r.Y);
				Size = new Size(r.Width, r.Height);
			}
			// One ToolTip instance serves all twelve accent buttons, which share the same hint
			// text.
			ToolTip t;
			t = new ToolTip();
			t.SetToolTip(buttonEAigu, "Caractère accentué si vous ne l\'avez pas sur votre clavier.");
			t.SetToolTip(buttonETrema, "Caractère accentué si vous ne l\'avez pas sur votre clavier.");
			t.SetToolTip(buttonEGrave, "Caractère accentué si vous ne l\'avez pas sur votre clavier.");
			t.SetToolTip(buttonECirc, "Caractère accentué si vous ne l\'avez pas sur votre clavier.");
			t.SetToolTip(buttonICirc, "Caractère accentué si vous ne l\'avez pas sur votre clavier.");
			t.SetToolTip(buttonATrema, "Caractère accentué si vous ne l\'avez pas sur votre clavier.");
			t.SetToolTip(buttonITrema, "Caractère accentué si vous ne l\'avez pas sur votre clavier.");
			t.SetToolTip(buttonACirc, "Caractère accentué si vous ne l\'avez pas sur votre clavier.");
			t.SetToolTip(buttonCCedille, "Caractère accentué si vous ne l\'avez pas sur votre clavier.");
			t.SetToolTip(buttonUCirc, "Caractère accentué si vous ne l\'avez pas sur votre clavier.");
			t.SetToolTip(buttonOCirc, "Caractère accentué si vous ne l\'avez pas sur votre clavier.");
			t.SetToolTip(buttonOTrema, "Caractère accentué si vous ne l\'avez pas sur votre clavier.");
			t = null;
			RefreshLayout();
			// Set focus
			vbEntry.Focus();
			// A null cache means LoadCache has already shown an error and called Application.Exit,
			// so the box clearing here and the tips below are skipped.
			if (cache != null) {
				controller.ClearBoxes();
			}
			splash.Dispose();
			splash = null;
			Show();
			// Setting Checked from code does not raise Click, so this selects the feminine option
			// without triggering a conjugation.
			if (settings.GetElle()) {
				btn_F.Checked = true;
			}
			if (settings.GetTips() && cache != null) {
				controller.ShowTips();
			}
			// The title is settled in three steps: ShowRegister false appends the evaluation
			// suffix, and true hides the registration menu item instead. VerifOver(false) then
			// swaps that suffix for the expired one, which only changes the title if the suffix is
			// present. Finally, IsRegister true resets the title to the bare name.
			licence = new S0();
			if (!licence.ShowRegister()) {
				Text += " [Version d\'évaluation]";
			}
			else {
				menuEnregistrement.Visible = false;
			}
			if (licence.VerifOver(false)) {
				Text = Text.Replace(" [Version d\'évaluation]", " [Version d\'évaluation expirée]");
			}
			if (licence.IsRegister()) {
				Text = "PriteNor";
			}
		}
		/// <summary>
		/// Loads the verb cache object from a file (or creates it if it cannot be found).
		/// </summary>
		private void LoadCache() {
			// The cache file and the data file are both looked up in the startup directory. Every
			// failure on the normal load path ends in a rebuild from the data file. Only a failure
			// to construct the engine itself shows an error and exits, leaving cache null.
			String cacheFile;
			cacheFile = "\\PriteNor.cache";
			String dataFile;
			dataFile = "\\conjfr.dat";
			try {
				// the cache architecture introduction makes the following code a bit perplex.
				BinaryFormatter formatter;
				formatter = new BinaryFormatter();
				FileInfo cacheInfo;
				cacheInfo = new FileInfo(Application.StartupPath + cacheFile);
				FileStream stream;
				// A missing cache file is created empty so that the read-only Open below cannot
				// fail. Deserializing an empty file then throws, which sends control to the
				// rebuild branch.
				if (!(cacheInfo.Exists)) {
					stream = new FileStream((Application.StartupPath + cacheFile), FileMode.OpenOrCreate, FileAccess.Write);
					stream.Close();
				}
				stream = new FileStream((Application.StartupPath + cacheFile), FileMode.Open, FileAccess.Read);
				// It may raise an exception and it does not matter, we go then to the catch
				// block, where a new cache is built.
				try {
					// The stored engine is kept in encoded form and must be decoded before use,
					// matching the EncodeData call made just before serializing.
					cache = ((PriteNor.ConjugationEngine) (formatter.Deserialize(stream)));
					cache.DecodeData();
					// The cache is OK
					stream.Close();
					FileInfo dataInfo;
					dataInfo = new FileInfo(Application.StartupPath + dataFile);
					// A new conjfr.dat file was installed, it is time to rebuild the cache
					if ((cache.GetDataDate() != dataInfo.LastWriteTime)) {
						// A data-file timestamp that differs from the one recorded in the cache is
						// turned into an exception, so a stale cache takes the same rebuild path
						// as an unreadable one.
						throw new Exception("Le cache doit être régénéré.");
					}
				}
				catch (Exception) {
					// Build a new cache
					try {
						// If the constructor throws, the outer catch below shows the
						// missing-data-file message and exits.
						cache = new PriteNor.ConjugationEngine();
						try {
							// The read stream on the same path is closed before the file is
							// reopened for writing.
							stream.Close();
							formatter = new BinaryFormatter();
							stream = new FileStream((Application.StartupPath + cacheFile), FileMode.OpenOrCreate, FileAccess.Write);
							// Encoding before Serialize and decoding right after means the file
							// holds the encoded form, while the in-memory engine goes back to the
							// decoded form the rest of the program uses.
							cache.EncodeData();
							// Write to the cache
							formatter.Serialize(stream, cache);
							cache.DecodeData();
							stream.Close();
						}
						catch (Exception) {
							// A failed write only closes the stream; the freshly built engine
							// stays in memory and is used for this session.
							stream.Close();
						}
					}
					catch (Exception) {
						System.Windows.Forms.MessageBox.Show(("Vérifier que le fichier conjfr.dat est présent dans le répertoire \n" + Application.StartupPath), "Erreur du lancement du Conjugueur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
						cache = null;
						System.Windows.Forms.Application.Exit();
					}
				}
			}
			catch (Exception) {
				// Reached when creating or opening the cache file itself fails; the engine is then
				// built in memory only and nothing is written.
				try {
					cache = new PriteNor.ConjugationEngine();
				}
				catch (Exception) {
					System.Windows.Forms.MessageBox.Show(("Vérifier que le fichier conjfr.dat est présent dans le répertoire \n" + Application.StartupPath), "Erreur du lancement du Conjugueur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
					cache = null;
					System.Windows.Forms.Application.Exit();
				}
			}
		}
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread()]
		public static void Main(String[] args) {
			// The constructor does all loading and wiring and shows the form itself, so Run only
			// starts the message loop.
			MainForm form;
			form = new MainForm();
			Application.Run(form);
		}
		/// <summary>
		/// Exit procedure.
		/// </summary>
		private void QuitApplication() {
			// Application.Exit closes the form, whose Closed event would run this procedure again.
			Closed -= new EventHandler(Quitter_Click);
			// The tray icon is hidden and disposed explicitly so it does not stay in the
			// notification area after exit.
			notifyIcon.Visible = false;
			notifyIcon.Dispose();
			controller.SaveHistory();
			// A minimised window is off screen; the place it is restored to is saved instead.
			Rectangle bounds = (WindowState == FormWindowState.Minimized) ? RestoreBounds : Bounds;
			controller.SavePosition(bounds.X, bounds.Y, bounds.Width, bounds.Height);
			System.Windows.Forms.Application.Exit();
		}
		/// <summary>
		/// Recalculate all the conjugations.
		/// </summary>
		private void RefreshConjugation() {
			// The four option group boxes and the form are suspended so that the controller's
			// changes to buttons and tense boxes are laid out only once.
			groupe_voix.SuspendLayout();
			groupe_genre.SuspendLayout();
			groupe_forme.SuspendLayout();
			groupe_auxiliaire.SuspendLayout();
			SuspendLayout();
			try {
				// VerifOver(true) returning true exits the application instead of conjugating.
				if (!(licence.VerifOver(true))) {
					controller.Conjugate();
					controller.CollectGarbage();
				}
				else {
					System.Windows.Forms.Application.Exit();
				}
			}
			catch (Exception) {
			}
			// Any exception from the controller is swallowed above, so execution always gets here
			// and every SuspendLayout is matched. ResumeLayout(false) does not force an immediate
			// layout pass.
			groupe_voix.ResumeLayout(false);
			groupe_genre.ResumeLayout(false);
			groupe_forme.ResumeLayout(false);
			groupe_auxiliaire.ResumeLayout(false);
			ResumeLayout(false);
		}
		/// <summary>
		/// Runs on every key release in the verb box and calls ConjugateAsTyped. Unlike
		/// RefreshConjugation, it passes false to VerifOver and never exits.
		/// </summary>
		private void RefreshEntry() {
			SuspendLayout();
			try {
				if (!(licence.VerifOver(false))) {
					controller.ConjugateAsTyped();
				}
			}
			catch (Exception) {
			}
			ResumeLayout(false);
		}
		/// <summary>
		/// Reapplies the accent-bar visibility and detail settings, then arranges the panels from
		/// the current form width and the top of the verb label. It is called at startup, on every
		/// resize and after the options dialog.
		/// </summary>
		private void RefreshLayout() {
			groupe_voix.SuspendLayout();
			groupe_genre.SuspendLayout();
			groupe_forme.SuspendLayout();
			groupe_auxiliaire.SuspendLayout();
			SuspendLayout();
			layout.SetAccentsVisible(settings.GetAccents());
			layout.SetDetail(settings.GetDetail());
			// The layout is computed from the form's total Width rather than its client width.
			layout.Arrange(Width, labelVerbe.Top);
			groupe_voix.ResumeLayout(false);
			groupe_genre.ResumeLayout(false);
			groupe_forme.ResumeLayout(false);
			groupe_auxiliaire.ResumeLayout(false);
			ResumeLayout(false);
			Refresh();
		}
		/// <summary>
		/// Designer-generated construction of every control. All tense boxes are read-only and
		/// share the contextCopier menu; all option radio buttons route to Option_Click and all
		/// accent buttons to AccentButton_Click. The form's Closed event is wired to Quitter_Click.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
			ResourceManager resources;
			resources = new ResourceManager(typeof(MainForm));
			modeGerondif = new Label();
			menuEnregistrement = new MenuItem();
			text_IMP_P = new RichTextBox();
			menuRegles = new MenuItem();
			menuApercu = new MenuItem();
			vbEntry = new ComboBox();
			menuCopier = new MenuItem();
			text_SUBJ_I = new RichTextBox();
			text_IND_PQP = new RichTextBox();
			menuSauvegarder = new MenuItem();
			menuAstuce = new MenuItem();
			labelVerbe = new Label();
			modeInfinitif = new Label();
			btn_voix_passive = new RadioButton();
			text_COND_P = new RichTextBox();
			menuTrayQuitter = new MenuItem();
			text_SUBJ_P = new RichTextBox();
			menuFichierSep2 = new MenuItem();
			text_REGLE = new RichTextBox();
			menuAideRoot = new MenuItem();
			modeImperatif = new Label();
			menuFichier = new MenuItem();
			menuConjugaisonSep1 = new MenuItem();
			menuFichierSep1 = new MenuItem();
			buttonEAigu = new Button();
			text_PART_P = new RichTextBox();
			text_SUBJ_PC = new RichTextBox();
			menuQuitter = new MenuItem();
			menuFuturPasseProche = new MenuItem();
			mainMenu = new MainMenu();
			groupe_accents = new GroupBox();
			notifyIcon = new NotifyIcon(components);
			groupe_auxiliaire = new GroupBox();
			text_SUBJ_PQP = new RichTextBox();
			modeConditionnel = new Label();
			menuTraySep3 = new MenuItem();
			btn_auxi_etre = new RadioButton();
			text_COND_PC = new RichTextBox();
			menuTrayAide = new MenuItem();
			separator5 = new GroupBox();
			menuSiteWeb = new MenuItem();
			menuAideSep2 = new MenuItem();
			separator2 = new GroupBox();
			separator1 = new GroupBox();
			buttonITrema = new Button();
			buttonACirc = new Button();
			buttonEGrave = new Button();
			buttonECirc = new Button();
			menuTrayRegles = new MenuItem();
			buttonATrema = new Button();
			menuListeVerbes = new MenuItem();
			text_IND_PS = new RichTextBox();
			buttonETrema = new Button();
			menuSimilaires = new MenuItem();
			buttonUCirc = new Button();
			buttonCCedille = new Button();
			buttonOTrema = new Button();
			buttonOCirc = new Button();
			text_IND_I = new RichTextBox();
			text_IND_PA = new RichTextBox();
			text_IND_PC = new RichTextBox();
			btn_F = new RadioButton();
			text_IND_P = new RichTextBox();
			menuImprimer = new MenuItem();
			modeIndicatif = new Label();
			btn_H = new RadioButton();
			text_IND_FS = new RichTextBox();
			modeSubjonctif = new Label();
			btn_pronominal = new RadioButton();
			contextCopier = new ContextMenu();
			text_PART_PC = new RichTextBox();
			menuOptions = new MenuItem();
			text_IND_FA = new RichTextBox();
			menuApropos = new MenuItem();
			statusBar = new StatusBar();
			groupe_forme = new GroupBox();
			text_INF_P = new RichTextBox();
			btn_forme2 = new RadioButton();
			btn_forme1 = new RadioButton();
			groupe_genre = new GroupBox();
			text_INF_PC = new RichTextBox();
			menuTrayActiver = new MenuItem();
			menuAideSep1 = new MenuItem();
			menuConjugaisonSep2 = new MenuItem();
			menuTraySep1 = new MenuItem();
			btn_auxi_avoir = new RadioButton();
			menuAide = new MenuItem();
			menuConjugaison = new MenuItem();
			groupe_voix = new GroupBox();
			menuTraySep2 = new MenuItem();
			text_GER_P = new RichTextBox();
			text_GER_PC = new RichTextBox();
			separator4 = new GroupBox();
			separator3 = new GroupBox();
			btn_voix_active = new RadioButton();
			trayMenu = new ContextMenu();
			text_COND_P2 = new RichTextBox();
			menuRechercher = new MenuItem();
			text_IMP_PC = new RichTextBox();
			buttonICirc = new Button();
			modeParticipe = new Label();
			separator6 = new GroupBox();
			menuTraySite = new MenuItem();
			groupe_accents.SuspendLayout();
			groupe_auxiliaire.SuspendLayout();
			groupe_forme.SuspendLayout();
			groupe_genre.SuspendLayout();
			groupe_voix.SuspendLayout();
			SuspendLayout();
			MenuItem[] items;
			// modeGerondif
			// 
			modeGerondif.Font = new Font("Tahoma", 13f, FontStyle.Bold, GraphicsUnit.World);
			modeGerondif.ForeColor = Color.FromArgb(0, 84, 227);
			modeGerondif.Location = new Point(512, 424);
			modeGerondif.Name = "modeGerondif";
			modeGerondif.TabIndex = 52;
			modeGerondif.Text = "Gérondif";
			// menuEnregistrement
			// 
			menuEnregistrement.Index = 4;
			menuEnregistrement.Text = "&Enregistrement";
			menuEnregistrement.Click += new EventHandler(MenuEnregistrement_Click);
			// text_IMP_P
			// 
			text_IMP_P.BackColor = SystemColors.Control;
			text_IMP_P.BorderStyle = BorderStyle.None;
			text_IMP_P.ContextMenu = contextCopier;
			text_IMP_P.Location = new Point(336, 344);
			text_IMP_P.Name = "text_IMP_P";
			text_IMP_P.ReadOnly = true;
			text_IMP_P.Size = new Size(152, 24);
			text_IMP_P.TabIndex = 46;
			text_IMP_P.Text = "IMP_P";
			// menuRegles
			// 
			menuRegles.Index = 2;
			menuRegles.Shortcut = Shortcut.F2;
			menuRegles.Text = "&Règles de grammaire";
			menuRegles.Click += new EventHandler(MenuRegles_Click);
			// menuApercu
			// 
			menuApercu.Index = 2;
			menuApercu.Text = "&Aperçu avant impression";
			menuApercu.Click += new EventHandler(MenuApercu_Click);
			// vbEntry
			// 
			vbEntry.Location = new Point(8, 32);
			vbEntry.Name = "vbEntry";
			vbEntry.Size = new Size(121, 21);
			vbEntry.TabIndex = 1;
			vbEntry.KeyDown += new KeyEventHandler(VerbEntry_KeyDown);
			vbEntry.KeyPress += new KeyPressEventHandler(VerbEntry_KeyPress);
			vbEntry.KeyUp += new KeyEventHandler(VerbEntry_KeyUp);
			vbEntry.SelectedIndexChanged += new EventHandler(VerbEntry_SelectedIndexChanged);
			// menuCopier
			// 
			menuCopier.DefaultItem = true;
			menuCopier.Index = 0;
			menuCopier.Text = "&Copier";
			menuCopier.Click += new EventHandler(MenuCopier_Click);
			// text_SUBJ_I
			// 
			text_SUBJ_I.BackColor = SystemColors.Control;
			text_SUBJ_I.BorderStyle = BorderStyle.None;
			text_SUBJ_I.ContextMenu = contextCopier;
			text_SUBJ_I.Location = new Point(336, 144);
			text_SUBJ_I.Name = "text_SUBJ_I";
			text_SUBJ_I.ReadOnly = true;
			text_SUBJ_I.Size = new Size(152, 16);
			text_SUBJ_I.TabIndex = 35;
			text_SUBJ_I.Text = "SUBJ_I";
			// text_IND_PQP
			// 
			text_IND_PQP.BackColor = SystemColors.Control;
			text_IND_PQP.BorderStyle = BorderStyle.None;
			text_IND_PQP.ContextMenu = contextCopier;
			text_IND_PQP.Location = new Point(136, 168);
			text_IND_PQP.Name = "text_IND_PQP";
			text_IND_PQP.ReadOnly = true;
			text_IND_PQP.Size = new Size(152, 24);
			text_IND_PQP.TabIndex = 30;
			text_IND_PQP.Text = "IND_PQP";
			// menuSauvegarder
			// 
			menuSauvegarder.Index = 0;
			menuSauvegarder.Shortcut = Shortcut.CtrlS;
			menuSauvegarder.Text = "&Sauvegarder";
			menuSauvegarder.Click += new EventHandler(MenuSauvegarder_Click);
			// menuAstuce
			// 
			menuAstuce.Index = 4;
			menuAstuce.Shortcut = Shortcut.F4;
			menuAstuce.Text = "&Astuce de conjugaison";
			menuAstuce.Click += new EventHandler(MenuAstuce_Click);
			// label1
			// 
			labelVerbe.Font = new Font("Tahoma", 13f, FontStyle.Bold, GraphicsUnit.World);
			labelVerbe.ForeColor = Color.FromArgb(0, 84, 227);
			labelVerbe.Location = new Point(8, 8);
			labelVerbe.Name = "label1";
			labelVerbe.TabIndex = 61;
			labelVerbe.Text = "Votre verbe :";
			// modeInfinitif
			// 
			modeInfinitif.Font = new Font("Tahoma", 13f, FontStyle.Bold, GraphicsUnit.World);
			modeInfinitif.ForeColor = Color.FromArgb(0, 84, 227);
			modeInfinitif.Location = new Point(144, 424);
			modeInfinitif.Name = "modeInfinitif";
			modeInfinitif.TabIndex = 50;
			modeInfinitif.Text = "Infinitif";
			// btn_voix_passive
			// 
			btn_voix_passive.FlatStyle = FlatStyle.System;
			btn_voix_passive.Location = new Point(8, 40);
			btn_voix_passive.Name = "btn_voix_passive";
			btn_voix_passive.TabIndex = 2;
			btn_voix_passive.Text = "passive";
			btn_voix_passive.Click += new EventHandler(Option_Click);
			// text_COND_P
			// 
			text_COND_P.BackColor = SystemColors.Control;
			text_COND_P.BorderStyle = BorderStyle.None;
			text_COND_P.ContextMenu = contextCopier;
			text_COND_P.Location = new Point(336, 224);
			text_COND_P.Name = "text_COND_P";
			text_COND_P.ReadOnly = true;
			text_COND_P.Size = new Size(152, 24);
			text_COND_P.TabIndex = 40;
			text_COND_P.Text = "COND_P";
			// menuTrayQuitter
			// 
			menuTrayQuitter.Index = 7;
			menuTrayQuitter.Text = "&Quitter";
			menuTrayQuitter.Click += new EventHandler(Quitter_Click);
			// text_SUBJ_P
			// 
			text_SUBJ_P.BackColor = SystemColors.Control;
			text_SUBJ_P.BorderStyle = BorderStyle.None;
			text_SUBJ_P.ContextMenu = contextCopier;
			text_SUBJ_P.Location = new Point(336, 72);
			text_SUBJ_P.Name = "text_SUBJ_P";
			text_SUBJ_P.ReadOnly = true;
			text_SUBJ_P.Size = new Size(152, 24);
			text_SUBJ_P.TabIndex = 23;
			text_SUBJ_P.Text = "SUBJ_P";
			// menuFichierSep2
			// 
			menuFichierSep2.Index = 4;
			menuFichierSep2.Text = "-";
			// text_REGLE
			// 
			text_REGLE.BackColor = SystemColors.Control;
			text_REGLE.BorderStyle = BorderStyle.None;
			text_REGLE.ContextMenu = contextCopier;
			text_REGLE.Location = new Point(488, 272);
			text_REGLE.Name = "text_REGLE";
			text_REGLE.ReadOnly = true;
			text_REGLE.Size = new Size(152, 24);
			text_REGLE.TabIndex = 150;
			text_REGLE.Text = "REGLE";
			// menuAideRoot
			// 
			menuAideRoot.Index = 2;
			items = new MenuItem[7];
			items[0] = menuApropos;
			items[1] = menuAideSep1;
			items[2] = menuRegles;
			items[3] = menuAide;
			items[4] = menuEnregistrement;
			items[5] = menuAideSep2;
			items[6] = menuSiteWeb;
			menuAideRoot.MenuItems.AddRange(items);
			menuAideRoot.Text = "&?";
			// modeImperatif
			// 
			modeImperatif.Font = new Font("Tahoma", 13f, FontStyle.Bold, GraphicsUnit.World);
			modeImperatif.ForeColor = Color.FromArgb(0, 84, 227);
			modeImperatif.Location = new Point(336, 320);
			modeImperatif.Name = "modeImperatif";
			modeImperatif.TabIndex = 48;
			modeImperatif.Text = "Impératif";
			// menuFichier
			// 
			menuFichier.Index = 0;
			items = new MenuItem[6];
			items[0] = menuSauvegarder;
			items[1] = menuFichierSep1;
			items[2] = menuApercu;
			items[3] = menuImprimer;
			items[4] = menuFichierSep2;
			items[5] = menuQuitter;
			menuFichier.MenuItems.AddRange(items);
			menuFichier.Text = "&Fichier";
			// menuConjugaisonSep1
			// 
			menuConjugaisonSep1.Index = 3;
			menuConjugaisonSep1.Text = "-";
			// menuFichierSep1
			// 
			menuFichierSep1.Index = 1;
			menuFichierSep1.Text = "-";
			// button2
			// 
			buttonEAigu.FlatStyle = FlatStyle.System;
			buttonEAigu.Location = new Point(56, 16);
			buttonEAigu.Name = "button2";
			buttonEAigu.Size = new Size(16, 24);
			buttonEAigu.TabIndex = 65;
			buttonEAigu.Text = "é";
			buttonEAigu.Click += new EventHandler(AccentButton_Click);
			// text_PART_P
			// 
			text_PART_P.BackColor = SystemColors.Control;
			text_PART_P.BorderStyle = BorderStyle.None;
			text_PART_P.ContextMenu = contextCopier;
			text_PART_P.Location = new Point(328, 448);
			text_PART_P.Name = "text_PART_P";
			text_PART_P.ReadOnly = true;
			text_PART_P.Size = new Size(152, 24);
			text_PART_P.TabIndex = 55;
			text_PART_P.Text = "PART_P";
			// text_SUBJ_PC
			// 
			text_SUBJ_PC.BackColor = SystemColors.Control;
			text_SUBJ_PC.BorderStyle = BorderStyle.None;
			text_SUBJ_PC.ContextMenu = contextCopier;
			text_SUBJ_PC.Location = new Point(336, 96);
			text_SUBJ_PC.Name = "text_SUBJ_PC";
			text_SUBJ_PC.ReadOnly = true;
			text_SUBJ_PC.Size = new Size(152, 24);
			text_SUBJ_PC.TabIndex = 24;
			text_SUBJ_PC.Text = "SUBJ_PC";
			// menuQuitter
			// 
			menuQuitter.Index = 5;
			menuQuitter.Shortcut = Shortcut.AltF4;
			menuQuitter.Text = "&Quitter";
			menuQuitter.Click += new EventHandler(Quitter_Click);
			// menuFuturPasseProche
			// 
			menuFuturPasseProche.Index = 5;
			menuFuturPasseProche.Shortcut = Shortcut.CtrlF;
			menuFuturPasseProche.Text = "&Futur et passé proche";
			menuFuturPasseProche.Click += new EventHandler(MenuFuturPasseProche_Click);
			// mainMenu
			// 
			items = new MenuItem[3];
			items[0] = menuFichier;
			items[1] = menuConjugaison;
			items[2] = menuAideRoot;
			mainMenu.MenuItems.AddRange(items);
			// groupe_accents
			// 
			groupe_accents.Controls.Add(buttonETrema);
			groupe_accents.Controls.Add(buttonATrema);
			groupe_accents.Controls.Add(buttonACirc);
			groupe_accents.Controls.Add(buttonEAigu);
			groupe_accents.Controls.Add(buttonEGrave);
			groupe_accents.Controls.Add(buttonCCedille);
			groupe_accents.Controls.Add(buttonUCirc);
			groupe_accents.Controls.Add(buttonITrema);
			groupe_accents.Controls.Add(buttonICirc);
			groupe_accents.Controls.Add(buttonECirc);
			groupe_accents.Controls.Add(buttonOTrema);
			groupe_accents.Controls.Add(buttonOCirc);
			groupe_accents.FlatStyle = FlatStyle.System;
			groupe_accents.Location = new Point(8, 56);
			groupe_accents.Name = "groupe_accents";
			groupe_accents.Size = new Size(120, 72);
			groupe_accents.TabIndex = 74;
			groupe_accents.TabStop = false;
			groupe_accents.Text = "Accents";
			// notifyIcon
			// 
			notifyIcon.ContextMenu = trayMenu;
			notifyIcon.Icon = ((Icon) (resources.GetObject("notifyIcon.Icon")));
			notifyIcon.Text = "PriteNor";
			notifyIcon.DoubleClick += new EventHandler(MenuActiver_Click);
			// groupe_auxiliaire
			// 
			groupe_auxiliaire.Controls.Add(btn_auxi_etre);
			groupe_auxiliaire.Controls.Add(btn_auxi_avoir);
			groupe_auxiliaire.FlatStyle = FlatStyle.System;
			groupe_auxiliaire.Location = new Point(8, 216);
			groupe_auxiliaire.Name = "groupe_auxiliaire";
			groupe_auxiliaire.Size = new Size(120, 72);
			groupe_auxiliaire.TabIndex = 3;
			groupe_auxiliaire.TabStop = false;
			groupe_auxiliaire.Text = "Auxiliaire";
			// text_SUBJ_PQP
			// 
			text_SUBJ_PQP.BackColor = SystemColors.Control;
			text_SUBJ_PQP.BorderStyle = BorderStyle.None;
			text_SUBJ_PQP.ContextMenu = contextCopier;
			text_SUBJ_PQP.Location = new Point(336, 120);
			text_SUBJ_PQP.Name = "text_SUBJ_PQP";
			text_SUBJ_PQP.ReadOnly = true;
			text_SUBJ_PQP.Size = new Size(152, 24);
			text_SUBJ_PQP.TabIndex = 36;
			text_SUBJ_PQP.Text = "SUBJ_PQP";
			// modeConditionnel
			// 
			modeConditionnel.Font = new Font("Tahoma", 13f, FontStyle.Bold, GraphicsUnit.World);
			modeConditionnel.ForeColor = Color.FromArgb(0, 84, 227);
			modeConditionnel.Location = new Point(336, 200);
			modeConditionnel.Name = "modeConditionnel";
			modeConditionnel.TabIndex = 44;
			modeConditionnel.Text = "Conditionnel";
			// menuTraySep3
			// 
			menuTraySep3.Index = 6;
			menuTraySep3.Text = "-";
			// btn_auxi_etre
			// 
			btn_auxi_etre.FlatStyle = FlatStyle.System;
			btn_auxi_etre.Location = new Point(8, 40);
			btn_auxi_etre.Name = "btn_auxi_etre";
			btn_auxi_etre.TabIndex = 2;
			btn_auxi_etre.Text = "être";
			btn_auxi_etre.Click += new EventHandler(Option_Click);
			// text_COND_PC
			// 
			text_COND_PC.BackColor = SystemColors.Control;
			text_COND_PC.BorderStyle = BorderStyle.None;
			text_COND_PC.ContextMenu = contextCopier;
			text_COND_PC.Location = new Point(336, 248);
			text_COND_PC.Name = "text_COND_PC";
			text_COND_PC.ReadOnly = true;
			text_COND_PC.Size = new Size(152, 24);
			text_COND_PC.TabIndex = 41;
			text_COND_PC.Text = "COND_PC";
			// menuTrayAide
			// 
			menuTrayAide.Index = 3;
			menuTrayAide.Text = "&Aide sur PriteNor";
			menuTrayAide.Click += new EventHandler(MenuAide_Click);
			// separator5
			// 
			separator5.Location = new Point(304, 408);
			separator5.Name = "separator5";
			separator5.Size = new Size(2, 94);
			separator5.TabIndex = 59;
			separator5.TabStop = false;
			// menuSiteWeb
			// 
			menuSiteWeb.Index = 6;
			menuSiteWeb.Text = "Site web du Conjugueur";
			// menuAideSep2
			// 
			menuAideSep2.Index = 5;
			menuAideSep2.Text = "-";
			// separator2
			// 
			separator2.Location = new Point(328, 192);
			separator2.Name = "separator2";
			separator2.Size = new Size(232, 2);
			separator2.TabIndex = 36;
			separator2.TabStop = false;
			// separator1
			// 
			separator1.Location = new Point(328, 24);
			separator1.Name = "separator1";
			separator1.Size = new Size(2, 392);
			separator1.TabIndex = 38;
			separator1.TabStop = false;
			// button8
			// 
			buttonITrema.FlatStyle = FlatStyle.System;
			buttonITrema.Location = new Point(24, 40);
			buttonITrema.Name = "button8";
			buttonITrema.Size = new Size(16, 24);
			buttonITrema.TabIndex = 69;
			buttonITrema.Text = "ï";
			buttonITrema.Click += new EventHandler(AccentButton_Click);
			// button9
			// 
			buttonACirc.FlatStyle = FlatStyle.System;
			buttonACirc.Location = new Point(8, 16);
			buttonACirc.Name = "button9";
			buttonACirc.Size = new Size(16, 24);
			buttonACirc.TabIndex = 62;
			buttonACirc.Text = "â";
			buttonACirc.Click += new EventHandler(AccentButton_Click);
			// button4
			// 
			buttonEGrave.FlatStyle = FlatStyle.System;
			buttonEGrave.Location = new Point(72, 16);
			buttonEGrave.Name = "button4";
			buttonEGrave.Size = new Size(16, 24);
			buttonEGrave.TabIndex = 66;
			buttonEGrave.Text = "è";
			buttonEGrave.Click += new EventHandler(AccentButton_Click);
			// button5
			// 
			buttonECirc.FlatStyle = FlatStyle.System;
			buttonECirc.Location = new Point(8, 40);
			buttonECirc.Name = "button5";
			buttonECirc.Size = new Size(16, 24);
			buttonECirc.TabIndex = 68;
			buttonECirc.Text = "ê";
			buttonECirc.Click += new EventHandler(AccentButton_Click);
			// menuTrayRegles
			// 
			menuTrayRegles.Index = 2;
			menuTrayRegles.Text = "&Règles de grammaire";
			menuTrayRegles.Click += new EventHandler(MenuRegles_Click);
			// button7
			// 
			buttonATrema.FlatStyle = FlatStyle.System;
			buttonATrema.Location = new Point(24, 16);
			buttonATrema.Name = "button7";
			buttonATrema.Size = new Size(16, 24);
			buttonATrema.TabIndex = 63;
			buttonATrema.Text = "ä";
			buttonATrema.Click += new EventHandler(AccentButton_Click);
			// menuListeVerbes
			// 
			menuListeVerbes.Index = 0;
			menuListeVerbes.Shortcut = Shortcut.CtrlL;
			menuListeVerbes.Text = "&Liste de verbes";
			menuListeVerbes.Click += new EventHandler(MenuListeVerbes_Click);
			// text_IND_PS
			// 
			text_IND_PS.BackColor = SystemColors.Control;
			text_IND_PS.BorderStyle = BorderStyle.None;
			text_IND_PS.ContextMenu = contextCopier;
			text_IND_PS.Location = new Point(136, 120);
			text_IND_PS.Name = "text_IND_PS";
			text_IND_PS.ReadOnly = true;
			text_IND_PS.Size = new Size(152, 24);
			text_IND_PS.TabIndex = 33;
			text_IND_PS.Text = "IND_PS";
			// button3
			// 
			buttonETrema.FlatStyle = FlatStyle.System;
			buttonETrema.Location = new Point(88, 16);
			buttonETrema.Name = "button3";
			buttonETrema.Size = new Size(16, 24);
			buttonETrema.TabIndex = 67;
			buttonETrema.Text = "ë";
			buttonETrema.Click += new EventHandler(AccentButton_Click);
			// menuSimilaires
			// 
			menuSimilaires.Index = 2;
			menuSimilaires.Shortcut = Shortcut.CtrlM;
			menuSimilaires.Text = "&Verbes à conjugaison similaire";
			menuSimilaires.Click += new EventHandler(MenuSimilaires_Click);
			// button11
			// 
			buttonUCirc.FlatStyle = FlatStyle.System;
			buttonUCirc.Location = new Point(88, 40);
			buttonUCirc.Name = "button11";
			buttonUCirc.Size = new Size(16, 24);
			buttonUCirc.TabIndex = 73;
			buttonUCirc.Text = "û";
			buttonUCirc.Click += new EventHandler(AccentButton_Click);
			// button10
			// 
			buttonCCedille.FlatStyle = FlatStyle.System;
			buttonCCedille.Location = new Point(40, 16);
			buttonCCedille.Name = "button10";
			buttonCCedille.Size = new Size(16, 24);
			buttonCCedille.TabIndex = 64;
			buttonCCedille.Text = "ç";
			buttonCCedille.Click += new EventHandler(AccentButton_Click);
			// button13
			// 
			buttonOTrema.FlatStyle = FlatStyle.System;
			buttonOTrema.Location = new Point(56, 40);
			buttonOTrema.Name = "button13";
			buttonOTrema.Size = new Size(16, 24);
			buttonOTrema.TabIndex = 71;
			buttonOTrema.Text = "ö";
			buttonOTrema.Click += new EventHandler(AccentButton_Click);
			// button12
			// 
			buttonOCirc.FlatStyle = FlatStyle.System;
			buttonOCirc.Location = new Point(72, 40);
			buttonOCirc.Name = "button12";
			buttonOCirc.Size = new Size(16, 24);
			buttonOCirc.TabIndex = 72;
			buttonOCirc.Text = "ô";
			buttonOCirc.Click += new EventHandler(AccentButton_Click);
			// text_IND_I
			// 
			text_IND_I.BackColor = SystemColors.Control;
			text_IND_I.BorderStyle = BorderStyle.None;
			text_IND_I.ContextMenu = contextCopier;
			text_IND_I.Location = new Point(136, 96);
			text_IND_I.Name = "text_IND_I";
			text_IND_I.ReadOnly = true;
			text_IND_I.Size = new Size(152, 16);
			text_IND_I.TabIndex = 29;
			text_IND_I.Text = "IND_I";
			// text_IND_PA
			// 
			text_IND_PA.BackColor = SystemColors.Control;
			text_IND_PA.BorderStyle = BorderStyle.None;
			text_IND_PA.ContextMenu = contextCopier;
			text_IND_PA.Location = new Point(136, 216);
			text_IND_PA.Name = "text_IND_PA";
			text_IND_PA.ReadOnly = true;
			text_IND_PA.Size = new Size(152, 24);
			text_IND_PA.TabIndex = 34;
			text_IND_PA.Text = "IND_PA";
			// text_IND_PC
			// 
			text_IND_PC.BackColor = SystemColors.Control;
			text_IND_PC.BorderStyle = BorderStyle.None;
			text_IND_PC.ContextMenu = contextCopier;
			text_IND_PC.Location = new Point(136, 144);
			text_IND_PC.Name = "text_IND_PC";
			text_IND_PC.ReadOnly = true;
			text_IND_PC.Size = new Size(152, 24);
			text_IND_PC.TabIndex = 22;
			text_IND_PC.Text = "IND_PC";
			// btn_F
			// 
			btn_F.FlatStyle = FlatStyle.System;
			btn_F.Location = new Point(8, 40);
			btn_F.Name = "btn_F";
			btn_F.TabIndex = 2;
			btn_F.Text = "féminin";
			btn_F.Click += new EventHandler(Option_Click);
			// text_IND_P
			// 
			text_IND_P.BackColor = SystemColors.Control;
			text_IND_P.BorderStyle = BorderStyle.None;
			text_IND_P.ContextMenu = contextCopier;
			text_IND_P.Location = new Point(136, 72);
			text_IND_P.Name = "text_IND_P";
			text_IND_P.ReadOnly = true;
			text_IND_P.Size = new Size(152, 24);
			text_IND_P.TabIndex = 20;
			text_IND_P.Text = "IND_P";
			// menuImprimer
			// 
			menuImprimer.Index = 3;
			menuImprimer.Shortcut = Shortcut.CtrlP;
			menuImprimer.Text = "&Imprimer";
			menuImprimer.Click += new EventHandler(MenuImprimer_Click);
			// modeIndicatif
			// 
			modeIndicatif.Font = new Font("Tahoma", 13f, FontStyle.Bold, GraphicsUnit.World);
			modeIndicatif.ForeColor = Color.FromArgb(0, 84, 227);
			modeIndicatif.Location = new Point(136, 32);
			modeIndicatif.Name = "modeIndicatif";
			modeIndicatif.TabIndex = 39;
			modeIndicatif.Text = "Indicatif";
			// btn_H
			// 
			btn_H.FlatStyle = FlatStyle.System;
			btn_H.Location = new Point(8, 16);
			btn_H.Name = "btn_H";
			btn_H.TabIndex = 1;
			btn_H.Text = "masculin";
			btn_H.Click += new EventHandler(Option_Click);
			// text_IND_FS
			// 
			text_IND_FS.BackColor = SystemColors.Control;
			text_IND_FS.BorderStyle = BorderStyle.None;
			text_IND_FS.ContextMenu = contextCopier;
			text_IND_FS.Location = new Point(136, 192);
			text_IND_FS.Name = "text_IND_FS";
			text_IND_FS.ReadOnly = true;
			text_IND_FS.Size = new Size(152, 24);
			text_IND_FS.TabIndex = 31;
			text_IND_FS.Text = "IND_FS";
			// modeSubjonctif
			// 
			modeSubjonctif.Font = new Font("Tahoma", 13f, FontStyle.Bold, GraphicsUnit.World);
			modeSubjonctif.ForeColor = Color.FromArgb(0, 84, 227);
			modeSubjonctif.Location = new Point(336, 32);
			modeSubjonctif.Name = "modeSubjonctif";
			modeSubjonctif.TabIndex = 43;
			modeSubjonctif.Text = "Subjonctif";
			// btn_pronominal
			// 
			btn_pronominal.FlatStyle = FlatStyle.System;
			btn_pronominal.Location = new Point(8, 64);
			btn_pronominal.Name = "btn_pronominal";
			btn_pronominal.TabIndex = 3;
			btn_pronominal.Text = "pronominale";
			btn_pronominal.Click += new EventHandler(Option_Click);
			// contextCopier
			// 
			items = new MenuItem[1];
			items[0] = menuCopier;
			contextCopier.MenuItems.AddRange(items);
			// text_PART_PC
			// 
			text_PART_PC.BackColor = SystemColors.Control;
			text_PART_PC.BorderStyle = BorderStyle.None;
			text_PART_PC.ContextMenu = contextCopier;
			text_PART_PC.Location = new Point(328, 472);
			text_PART_PC.Name = "text_PART_PC";
			text_PART_PC.ReadOnly = true;
			text_PART_PC.Size = new Size(152, 24);
			text_PART_PC.TabIndex = 56;
			text_PART_PC.Text = "PART_PC";
			// menuOptions
			// 
			menuOptions.Index = 7;
			menuOptions.Shortcut = Shortcut.CtrlO;
			menuOptions.Text = "&Options d\'affichage";
			menuOptions.Click += new EventHandler(MenuOptions_Click);
			// text_IND_FA
			// 
			text_IND_FA.BackColor = SystemColors.Control;
			text_IND_FA.BorderStyle = BorderStyle.None;
			text_IND_FA.ContextMenu = contextCopier;
			text_IND_FA.Location = new Point(136, 240);
			text_IND_FA.Name = "text_IND_FA";
			text_IND_FA.ReadOnly = true;
			text_IND_FA.Size = new Size(152, 24);
			text_IND_FA.TabIndex = 32;
			text_IND_FA.Text = "IND_FA";
			// menuApropos
			// 
			menuApropos.Index = 0;
			menuApropos.Shortcut = Shortcut.F3;
			menuApropos.Text = "À &propos...";
			menuApropos.Click += new EventHandler(MenuApropos_Click);
			// statusBar
			// 
			statusBar.Location = new Point(0, 594);
			statusBar.Name = "statusBar";
			statusBar.Size = new Size(792, 22);
			statusBar.TabIndex = 37;
			statusBar.Text = "statusBar1";
			// groupe_forme
			// 
			groupe_forme.Controls.Add(btn_forme2);
			groupe_forme.Controls.Add(btn_forme1);
			groupe_forme.FlatStyle = FlatStyle.System;
			groupe_forme.Location = new Point(8, 400);
			groupe_forme.Name = "groupe_forme";
			groupe_forme.Size = new Size(120, 72);
			groupe_forme.TabIndex = 5;
			groupe_forme.TabStop = false;
			groupe_forme.Text = "Forme";
			// text_INF_P
			// 
			text_INF_P.BackColor = SystemColors.Control;
			text_INF_P.BorderStyle = BorderStyle.None;
			text_INF_P.ContextMenu = contextCopier;
			text_INF_P.Location = new Point(136, 448);
			text_INF_P.Name = "text_INF_P";
			text_INF_P.ReadOnly = true;
			text_INF_P.Size = new Size(152, 24);
			text_INF_P.TabIndex = 53;
			text_INF_P.Text = "INF_P";
			// btn_forme2
			// 
			btn_forme2.FlatStyle = FlatStyle.System;
			btn_forme2.Location = new Point(8, 40);
			btn_forme2.Name = "btn_forme2";
			btn_forme2.TabIndex = 2;
			btn_forme2.Text = "forme 2";
			btn_forme2.Click += new EventHandler(Option_Click);
			// btn_forme1
			// 
			btn_forme1.FlatStyle = FlatStyle.System;
			btn_forme1.Location = new Point(8, 16);
			btn_forme1.Name = "btn_forme1";
			btn_forme1.TabIndex = 1;
			btn_forme1.Text = "forme 1";
			btn_forme1.Click += new EventHandler(Option_Click);
			// groupe_genre
			// 
			groupe_genre.Controls.Add(btn_F);
			groupe_genre.Controls.Add(btn_H);
			groupe_genre.FlatStyle = FlatStyle.System;
			groupe_genre.Location = new Point(8, 136);
			groupe_genre.Name = "groupe_genre";
			groupe_genre.Size = new Size(120, 72);
			groupe_genre.TabIndex = 2;
			groupe_genre.TabStop = false;
			groupe_genre.Text = "Genre";
			// text_INF_PC
			// 
			text_INF_PC.BackColor = SystemColors.Control;
			text_INF_PC.BorderStyle = BorderStyle.None;
			text_INF_PC.ContextMenu = contextCopier;
			text_INF_PC.Location = new Point(136, 472);
			text_INF_PC.Name = "text_INF_PC";
			text_INF_PC.ReadOnly = true;
			text_INF_PC.Size = new Size(152, 24);
			text_INF_PC.TabIndex = 54;
			text_INF_PC.Text = "INF_PC";
			// menuTrayActiver
			// 
			menuTrayActiver.Index = 0;
			menuTrayActiver.Text = "&Activer PriteNor";
			menuTrayActiver.Click += new EventHandler(MenuActiver_Click);
			// menuAideSep1
			// 
			menuAideSep1.Index = 1;
			menuAideSep1.Text = "-";
			// menuConjugaisonSep2
			// 
			menuConjugaisonSep2.Index = 6;
			menuConjugaisonSep2.Text = "-";
			// menuTraySep1
			// 
			menuTraySep1.Index = 1;
			menuTraySep1.Text = "-";
			// btn_auxi_avoir
			// 
			btn_auxi_avoir.FlatStyle = FlatStyle.System;
			btn_auxi_avoir.Location = new Point(8, 16);
			btn_auxi_avoir.Name = "btn_auxi_avoir";
			btn_auxi_avoir.TabIndex = 1;
			btn_auxi_avoir.Text = "avoir";
			btn_auxi_avoir.Click += new EventHandler(Option_Click);
			// menuAide
			// 
			menuAide.Index = 3;
			menuAide.Shortcut = Shortcut.F1;
			menuAide.Text = "&Aide du Conjugueur";
			menuAide.Click += new EventHandler(MenuAide_Click);
			// menuConjugaison
			// 
			menuConjugaison.Index = 1;
			items = new MenuItem[8];
			items[0] = menuListeVerbes;
			items[1] = menuRechercher;
			items[2] = menuSimilaires;
			items[3] = menuConjugaisonSep1;
			items[4] = menuAstuce;
			items[5] = menuFuturPasseProche;
			items[6] = menuConjugaisonSep2;
			items[7] = menuOptions;
			menuConjugaison.MenuItems.AddRange(items);
			menuConjugaison.Text = "&Conjugaison";
			// groupe_voix
			// 
			groupe_voix.Controls.Add(btn_pronominal);
			groupe_voix.Controls.Add(btn_voix_passive);
			groupe_voix.Controls.Add(btn_voix_active);
			groupe_voix.FlatStyle = FlatStyle.System;
			groupe_voix.Location = new Point(8, 296);
			groupe_voix.Name = "groupe_voix";
			groupe_voix.Size = new Size(120, 96);
			groupe_voix.TabIndex = 4;
			groupe_voix.TabStop = false;
			groupe_voix.Text = "Voix";
			// menuTraySep2
			// 
			menuTraySep2.Index = 4;
			menuTraySep2.Text = "-";
			// text_GER_P
			// 
			text_GER_P.BackColor = SystemColors.Control;
			text_GER_P.BorderStyle = BorderStyle.None;
			text_GER_P.ContextMenu = contextCopier;
			text_GER_P.Location = new Point(496, 448);
			text_GER_P.Name = "text_GER_P";
			text_GER_P.ReadOnly = true;
			text_GER_P.Size = new Size(152, 24);
			text_GER_P.TabIndex = 57;
			text_GER_P.Text = "GER_P";
			// text_GER_PC
			// 
			text_GER_PC.BackColor = SystemColors.Control;
			text_GER_PC.BorderStyle = BorderStyle.None;
			text_GER_PC.ContextMenu = contextCopier;
			text_GER_PC.Location = new Point(496, 472);
			text_GER_PC.Name = "text_GER_PC";
			text_GER_PC.ReadOnly = true;
			text_GER_PC.Size = new Size(152, 24);
			text_GER_PC.TabIndex = 58;
			text_GER_PC.Text = "GER_PC";
			// separator4
			// 
			separator4.Location = new Point(144, 416);
			separator4.Name = "separator4";
			separator4.Size = new Size(424, 2);
			separator4.TabIndex = 149;
			separator4.TabStop = false;
			// separator3
			// 
			separator3.Location = new Point(328, 312);
			separator3.Name = "separator3";
			separator3.Size = new Size(232, 2);
			separator3.TabIndex = 45;
			separator3.TabStop = false;
			// btn_voix_active
			// 
			btn_voix_active.FlatStyle = FlatStyle.System;
			btn_voix_active.Location = new Point(8, 16);
			btn_voix_active.Name = "btn_voix_active";
			btn_voix_active.TabIndex = 1;
			btn_voix_active.Text = "active";
			btn_voix_active.Click += new EventHandler(Option_Click);
			// trayMenu
			// 
			items = new MenuItem[8];
			items[0] = menuTrayActiver;
			items[1] = menuTraySep1;
			items[2] = menuTrayRegles;
			items[3] = menuTrayAide;
			items[4] = menuTraySep2;
			items[5] = menuTraySite;
			items[6] = menuTraySep3;
			items[7] = menuTrayQuitter;
			trayMenu.MenuItems.AddRange(items);
			// text_COND_P2
			// 
			text_COND_P2.BackColor = SystemColors.Control;
			text_COND_P2.BorderStyle = BorderStyle.None;
			text_COND_P2.ContextMenu = contextCopier;
			text_COND_P2.Location = new Point(336, 272);
			text_COND_P2.Name = "text_COND_P2";
			text_COND_P2.ReadOnly = true;
			text_COND_P2.Size = new Size(152, 24);
			text_COND_P2.TabIndex = 42;
			text_COND_P2.Text = "COND_P2";
			// menuRechercher
			// 
			menuRechercher.Index = 1;
			menuRechercher.Shortcut = Shortcut.CtrlR;
			menuRechercher.Text = "&Retrouver un verbe";
			menuRechercher.Click += new EventHandler(MenuRechercher_Click);
			// text_IMP_PC
			// 
			text_IMP_PC.BackColor = SystemColors.Control;
			text_IMP_PC.BorderStyle = BorderStyle.None;
			text_IMP_PC.ContextMenu = contextCopier;
			text_IMP_PC.Location = new Point(336, 368);
			text_IMP_PC.Name = "text_IMP_PC";
			text_IMP_PC.ReadOnly = true;
			text_IMP_PC.Size = new Size(152, 24);
			text_IMP_PC.TabIndex = 47;
			text_IMP_PC.Text = "IMP_PC";
			// button6
			// 
			buttonICirc.FlatStyle = FlatStyle.System;
			buttonICirc.Location = new Point(40, 40);
			buttonICirc.Name = "button6";
			buttonICirc.Size = new Size(16, 24);
			buttonICirc.TabIndex = 70;
			buttonICirc.Text = "î";
			buttonICirc.Click += new EventHandler(AccentButton_Click);
			// modeParticipe
			// 
			modeParticipe.Font = new Font("Tahoma", 13f, FontStyle.Bold, GraphicsUnit.World);
			modeParticipe.ForeColor = Color.FromArgb(0, 84, 227);
			modeParticipe.Location = new Point(336, 424);
			modeParticipe.Name = "modeParticipe";
			modeParticipe.TabIndex = 51;
			modeParticipe.Text = "Participe";
			// separator6
			// 
			separator6.Location = new Point(488, 416);
			separator6.Name = "separator6";
			separator6.Size = new Size(2, 94);
			separator6.TabIndex = 60;
			separator6.TabStop = false;
			// menuTraySite
			// 
			menuTraySite.Index = 5;
			menuTraySite.Text = "&Site Web du Conjugueur";
			// MainForm
			// 
			AutoScaleBaseSize = new Size(5, 13);
			AutoScroll = true;
			ClientSize = new Size(792, 616);
			Controls.Add(separator4);
			Controls.Add(separator1);
			Controls.Add(text_REGLE);
			Controls.Add(groupe_accents);
			Controls.Add(labelVerbe);
			Controls.Add(separator6);
			Controls.Add(separator5);
			Controls.Add(text_GER_PC);
			Controls.Add(text_GER_P);
			Controls.Add(text_PART_PC);
			Controls.Add(text_PART_P);
			Controls.Add(text_INF_PC);
			Controls.Add(text_INF_P);
			Controls.Add(modeGerondif);
			Controls.Add(modeParticipe);
			Controls.Add(modeInfinitif);
			Controls.Add(modeImperatif);
			Controls.Add(text_IMP_PC);
			Controls.Add(text_IMP_P);
			Controls.Add(separator3);
			Controls.Add(modeConditionnel);
			Controls.Add(modeSubjonctif);
			Controls.Add(text_COND_P2);
			Controls.Add(text_COND_PC);
			Controls.Add(text_COND_P);
			Controls.Add(separator2);
			Controls.Add(modeIndicatif);
			Controls.Add(statusBar);
			Controls.Add(vbEntry);
			Controls.Add(text_SUBJ_PQP);
			Controls.Add(text_SUBJ_I);
			Controls.Add(text_IND_PA);
			Controls.Add(text_IND_PS);
			Controls.Add(text_IND_FA);
			Controls.Add(text_IND_FS);
			Controls.Add(text_IND_PQP);
			Controls.Add(text_IND_I);
			Controls.Add(groupe_forme);
			Controls.Add(groupe_voix);
			Controls.Add(groupe_auxiliaire);
			Controls.Add(groupe_genre);
			Controls.Add(text_SUBJ_PC);
			Controls.Add(text_SUBJ_P);
			Controls.Add(text_IND_PC);
			Controls.Add(text_IND_P);
			Icon = ((Icon) (resources.GetObject("$this.Icon")));
			Menu = mainMenu;
			Name = "MainForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "PriteNor";
			SizeChanged += new EventHandler(MainForm_SizeChanged);
			Closed += new EventHandler(Quitter_Click);
			Activated += new EventHandler(MainForm_Activated);
			Deactivate += new EventHandler(MainForm_Deactivate);
			groupe_accents.ResumeLayout(false);
			groupe_auxiliaire.ResumeLayout(false);
			groupe_forme.ResumeLayout(false);
			groupe_genre.ResumeLayout(false);
			groupe_voix.ResumeLayout(false);
			ResumeLayout(false);
		}
		private void VerbEntry_KeyDown(Object sender, KeyEventArgs e) {
			// Escape empties the verb box and marks the key as handled so nothing else acts on it.
			if (e.KeyCode == Keys.Escape) {
				vbEntry.Text = "";
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.Return) {
				RefreshConjugation();
				// Return is left unhandled here; the KeyPress handler then marks the
				// carriage-return character as handled to avoid the beep.
				e.Handled = false;
			}
		}
		private void Option_Click(Object sender, EventArgs e) {
			// Every gender, form, auxiliary and voice button shares this handler, and each one
			// triggers a full recalculation.
			RefreshConjugation();
		}
		private void VerbEntry_KeyPress(Object sender, KeyPressEventArgs e) {
			if ((e.KeyChar == '\r')) {
				// mark the key as handled, otherwise a beep sound is issued
				e.Handled = true;
			}
		}
		private void MenuSauvegarder_Click(Object sender, EventArgs e) {
			// Saving is skipped, without any message, when VerifOver(true) returns true.
			if (!(licence.VerifOver(true))) {
				controller.SaveToFile();
			}
		}
		private void MenuApropos_Click(Object sender, EventArgs e) {
			App.Splash.AboutForm dialog;
			dialog = new App.Splash.AboutForm(licence);
			// The dialog is modal, so it is disposed and garbage collected only after the user
			// closes it.
			dialog.ShowDialog();
			dialog.Dispose();
			dialog = null;
			controller.CollectGarbage();
		}
		private void MenuAide_Click(Object sender, EventArgs e) {
			// These three handlers differ only in the help file name they pass to the controller.
			controller.OpenHelp("aide.chm");
		}
		private void MenuRegles_Click(Object sender, EventArgs e) {
			controller.OpenHelp("PriteNor.chm");
		}
		private void MenuEnregistrement_Click(Object sender, EventArgs e) {
			controller.OpenHelp("enregistrement.chm");
		}
		private void MenuFuturPasseProche_Click(Object sender, EventArgs e) {
			if (!(licence.VerifOver(true))) {
				NearTensesForm dialog;
				dialog = new NearTensesForm();
				// The near-future and recent-past tense constants are formatted with the numeric
				// arguments 411 and 412, and both results are shown together in one dialog.
				dialog.SetTexts(rtfFormatter.FormatTense(PriteNor.ConjugationEngine.TenseNearFuture, 411), rtfFormatter.FormatTense(PriteNor.ConjugationEngine.TenseRecentPast, 412));
				dialog.ShowDialog();
				dialog.Dispose();
				dialog = null;
				controller.CollectGarbage();
			}
		}
		private void Quitter_Click(Object sender, EventArgs e) {
			// Bound to both Quit menu items and to the form's Closed event. QuitApplication
			// detaches it from Closed, so it runs only once.
			QuitApplication();
		}
		private void MainForm_SizeChanged(Object sender, EventArgs e) {
			RefreshLayout();
		}
		private void MainForm_Activated(Object sender, EventArgs e) {
			// Restoring the window takes it out of the tray: the icon is hidden and the taskbar
			// button returns.
			if (WindowState != FormWindowState.Minimized) {
				notifyIcon.Visible = false;
				ShowInTaskbar = true;
			}
		}
		private void MainForm_Deactivate(Object sender, EventArgs e) {
			// Together with the Activated handler, this moves a minimised window from the taskbar
			// to the tray icon.
			if (WindowState == FormWindowState.Minimized) {
				// Hide window in taskbar and show it in the notify system tray
				notifyIcon.Visible = true;
				ShowInTaskbar = false;
			}
		}
		private void MenuActiver_Click(Object sender, EventArgs e) {
			// Restores a minimised window first; the Activate call that follows then fires the
			// Activated handler, which hides the tray icon again.
			if (WindowState == FormWindowState.Minimized) {
				WindowState = FormWindowState.Normal;
			}
			Activate();
		}
		private void MenuOptions_Click(Object sender, EventArgs e) {
			// The layout is rebuilt before conjugating so that any new detail or accent setting is
			// in place when the boxes are refilled.
			settings.Preferences();
			RefreshLayout();
			RefreshConjugation();
		}
		private void MenuAstuce_Click(Object sender, EventArgs e) {
			controller.ShowTips();
		}
		private void MenuRechercher_Click(Object sender, EventArgs e) {
			if (!(licence.VerifOver(true))) {
				FindInfinitiveForm dialog;
				// The dialog receives the shared cache; nothing is read back from it after it
				// closes.
				dialog = new FindInfinitiveForm(cache);
				dialog.ShowDialog();
				dialog.Dispose();
			}
		}
		private void MenuListeVerbes_Click(Object sender, EventArgs e) {
			if (!(licence.VerifOver(true))) {
				VerbListForm dialog;
				// The verb list dialog receives the shared cache and formatter; garbage is
				// collected after it is disposed.
				dialog = new VerbListForm(cache, rtfFormatter);
				dialog.ShowDialog();
				dialog.Dispose();
				dialog = null;
				controller.CollectGarbage();
			}
		}
		private void AccentButton_Click(Object sender, EventArgs e) {
			// Focus is restored first so the caret is back in the box. The button's own text is
			// appended to the end, so "cr" plus é gives "cré".
			vbEntry.Focus();
			vbEntry.Text = (vbEntry.Text + ((Button) (sender)).Text);
		}
		private void VerbEntry_SelectedIndexChanged(Object sender, EventArgs e) {
			// refresh whenever a new verb is chosen
			RefreshConjugation();
		}
		private void MenuCopier_Click(Object sender, EventArgs e) {
			// Copy selected text in the clipboard
			if (text_IND_P.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_IND_P.SelectedText); }
			else if (text_IND_I.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_IND_I.SelectedText); }
			else if (text_IND_PC.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_IND_PC.SelectedText); }
			else if (text_IND_PQP.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_IND_PQP.SelectedText); }
			else if (text_IND_FA.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_IND_FA.SelectedText); }
			else if (text_IND_FS.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_IND_FS.SelectedText); }
			else if (text_IND_PA.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_IND_PA.SelectedText); }
			else if (text_IND_PS.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_IND_PS.SelectedText); }
			else if (text_SUBJ_P.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_SUBJ_P.SelectedText); }
			else if (text_SUBJ_I.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_SUBJ_I.SelectedText); }
			else if (text_SUBJ_PC.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_SUBJ_PC.SelectedText); }
			else if (text_SUBJ_PQP.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_SUBJ_PQP.SelectedText); }
			else if (text_COND_P.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_COND_P.SelectedText); }
			else if (text_COND_PC.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_COND_PC.SelectedText); }
			else if (text_COND_P2.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_COND_P2.SelectedText); }
			else if (text_IMP_P.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_IMP_P.SelectedText); }
			else if (text_IMP_PC.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_IMP_PC.SelectedText); }
			else if (text_GER_P.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_GER_P.SelectedText); }
			else if (text_GER_PC.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_GER_PC.SelectedText); }
			else if (text_INF_P.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_INF_P.SelectedText); }
			else if (text_INF_PC.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_INF_PC.SelectedText); }
			else if (text_PART_P.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_PART_P.SelectedText); }
			else if (text_PART_PC.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_PART_PC.SelectedText); }
			else if (text_REGLE.Focused) { System.Windows.Forms.Clipboard.SetDataObject(text_REGLE.SelectedText); }
		}
		private void MenuImprimer_Click(Object sender, EventArgs e) {
			ConjugationPrinter printer;
			// Printing reads from the shared cache and the current settings rather than from the
			// boxes on screen.
			printer = new ConjugationPrinter(cache, settings);
			printer.Print();
			printer = null;
		}
		private void MenuApercu_Click(Object sender, EventArgs e) {
			ConjugationPrinter printer;
			printer = new ConjugationPrinter(cache, settings);
			// The preview window receives the form's own icon.
			printer.Preview(Icon);
			printer = null;
		}
		private void MenuSimilaires_Click(Object sender, EventArgs e) {
			controller.ShowSimilarVerbs();
		}
		private void VerbEntry_KeyUp(Object sender, KeyEventArgs e) {
			// Every key release, including navigation keys, refreshes the conjugation of the text
			// typed so far.
			RefreshEntry();
		}
	}
}
