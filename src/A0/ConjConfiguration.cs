/*
 * A settings dialog for conjugation display. It edits several display flags, a three-level detail
 * choice and six colour swatches. Callers push values in through the set methods and read them
 * back through the get methods. OK and Cancel close the form as its accept and cancel buttons. A
 * hand-painted strip on the left acts as a two-page selector: MouseMove records the hovered slot
 * in itemHotTracked, Click copies it into currentIconeItem and swaps which panel is visible, and
 * Paint draws both fields' highlights.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace A0
{
	public class ConjConfiguration : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel btnColorTerminaison;
		private System.Windows.Forms.Panel btnColorTemps;
		private System.Windows.Forms.Panel panelShortList;
		private System.Windows.Forms.GroupBox groupNumberConj;
		private System.Windows.Forms.RadioButton btnConjSimplifie;
		private System.Windows.Forms.CheckBox queBox;
		private System.Windows.Forms.Panel btnColorTexte;
		private System.Windows.Forms.RadioButton btnConjComplet;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox pronomBox;
		private System.Windows.Forms.CheckBox tabBox;
		private System.Windows.Forms.GroupBox separator2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton btnConjNormal;
		private System.Windows.Forms.GroupBox separator1;
		private System.Windows.Forms.Panel btnColorPronom;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label labelIcone;
		private System.Windows.Forms.Panel btnColorPronomR;
		private System.Windows.Forms.Panel btnColorMode;
		private System.Windows.Forms.Panel panelOption;
		private System.Windows.Forms.CheckBox tipBox;
		private System.Windows.Forms.Panel panelCouleur;
		private System.Windows.Forms.CheckBox elleBox;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.CheckBox completBox;
		private System.Windows.Forms.CheckBox accentsBox;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnReset;
		private System.Drawing.Bitmap reglage;
		private System.Drawing.Bitmap couleur;
		/// <summary>
		/// Index of the page currently shown: 0 is the settings panel, 1 is the colour panel. Paint
		/// highlights this slot in solid blue.
		/// </summary>
		private int currentIconeItem = 0;
		/// <summary>
		/// Slot under the mouse pointer, or -1 when the pointer has left the strip. Click acts on
		/// this value, not on the click position.
		/// </summary>
		private int itemHotTracked = -1;
		
		public ConjConfiguration()
		{
			InitializeComponent();
			setToolTip();

			// The designer lays the two option panels side by side in a 690-wide client. Shrinking
			// the client here hides the colour panel's original spot, and the next lines stack it
			// exactly over the settings panel.
			this.ClientSize = new Size(432, 352);

			ResourceManager rm = new ResourceManager(typeof (ConjConfiguration)); 
			reglage = (Bitmap) rm.GetObject("reglage"); 
			couleur = (Bitmap) rm.GetObject("couleur");

			// Only reglage is checked. Both images are then loaded from the images folder relative
			// to the current working directory.
			if (reglage == null)
			{
				reglage = (Bitmap) new Bitmap("images\\reglage.gif");
				couleur = (Bitmap) new Bitmap("images\\couleur.gif");
			}

			panelShortList.Visible = true;
			panelCouleur.Visible = false;
			panelCouleur.Location = new Point(panelShortList.Location.X, panelShortList.Location.Y);
		}

		public void setAccents(bool accents)
		{
			accentsBox.Checked = accents;
		}
		public bool getAccents()
		{
			return accentsBox.Checked;
		}

		public void setTips(bool tips)
		{
			tipBox.Checked = tips;
		}

		public bool getTips()
		{
			return tipBox.Checked;
		}

		public void setTab(bool tab)
		{
			tabBox.Checked = tab;
		}

		public bool getElle()
		{
			return elleBox.Checked;
		}

		public void setElle(bool elle)
		{
			elleBox.Checked = elle;
		}

		public bool getModeAll()
		{
			return completBox.Checked;
		}

		public void setModeAll(bool complet)
		{
			completBox.Checked = complet;
		}

		public bool getTab()
		{
			return tabBox.Checked;
		}

		public void setQue(bool que)
		{
			queBox.Checked = que;
			// Enabled follows pronomBox, so the "que" choice can only be edited while personal
			// pronouns are shown. Either call order of setPronom and setQue leaves it consistent.
			queBox.Enabled = pronomBox.Checked;
		}

		public bool getQue()
		{
			return queBox.Checked;
		}

		public void setPronom(bool p)
		{
			pronomBox.Checked = p;
			queBox.Enabled = pronomBox.Checked;
		}

		public bool getPronom()
		{
			return pronomBox.Checked;
		}

		/// <summary>
		/// 0 = simplified, 1 = normal, 2 = complete. Any other value leaves all three unchecked,
		/// and getDetail then reports 1.
		/// </summary>
		public void setDetail(int d)
		{
			// Clearing all three first means the final state depends only on d, not on which
			// button was checked before.
			btnConjSimplifie.Checked = false;
			btnConjNormal.Checked = false;
			btnConjComplet.Checked = false;
			if (d == PanelLayout.DETAIL_SIMPLE) btnConjSimplifie.Checked = true;
			else if (d == PanelLayout.DETAIL_NORMAL) btnConjNormal.Checked = true;
			else if (d == PanelLayout.DETAIL_COMPLET) btnConjComplet.Checked = true;
		}

		public int getDetail()
		{
			// Simplified is tested before complete, and anything else, including no button
			// checked, falls through to normal.
			if (btnConjSimplifie.Checked) return PanelLayout.DETAIL_SIMPLE;
			if (btnConjComplet.Checked) return PanelLayout.DETAIL_COMPLET;
			return PanelLayout.DETAIL_NORMAL;
		}

		public void setTerminaisonColor(int col) 
		{
			// The int packs alpha, red, green and blue. A value returned by the matching getter
			// through ToArgb can be passed back here unchanged.
			btnColorTerminaison.BackColor = Color.FromArgb(col);
		}

		public int getTerminaisonColor()
		{
			return btnColorTerminaison.BackColor.ToArgb();
		}

		public void setTexteColor(int col) 
		{
			btnColorTexte.BackColor = Color.FromArgb(col);
		}

		public int getTexteColor()
		{
			return btnColorTexte.BackColor.ToArgb();
		}

		public void setPronomColor(int col) 
		{
			btnColorPronom.BackColor = Color.FromArgb(col);
		}

		public int getPronomColor()
		{
			return btnColorPronom.BackColor.ToArgb();
		}

		public void setPronomRColor(int col) 
		{
			btnColorPronomR.BackColor = Color.FromArgb(col);
		}

		public int getPronomRColor()
		{
			return btnColorPronomR.BackColor.ToArgb();
		}

		public void setTempsColor(int col) 
		{
			btnColorTemps.BackColor = Color.FromArgb(col);
		}

		public int getTempsColor()
		{
			return btnColorTemps.BackColor.ToArgb();
		}

		public void setModeColor(int col) 
		{
			btnColorMode.BackColor = Color.FromArgb(col);
		}

		public int getModeColor()
		{
			return btnColorMode.BackColor.ToArgb();
		}

		private void setToolTip()
		{
			ToolTip toolTip = new ToolTip();
			// Delays are in milliseconds: a tip appears after one second and stays five seconds.
			// ShowAlways lets tips appear even when the dialog is not the active window.
			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 1000;
			toolTip.ReshowDelay = 500;
			toolTip.ShowAlways = true;

			toolTip.SetToolTip(this.panelOption, "Partie de l'application à configurer"); 
			toolTip.SetToolTip(this.btnConjSimplifie, "Conjugaison sans l'imparfait et le plus-que-parfait du subjonctif, l'impératif passé et le conditionnel passé deuxième forme."); 
			toolTip.SetToolTip(this.btnConjNormal, "Conjugaison sans l'impératif passé et le conditionnel passé deuxième forme."); 
			toolTip.SetToolTip(this.btnConjComplet, "Conjugaison avec tous les temps."); 
			toolTip.SetToolTip(this.completBox, "En cochant ici, lors de l'impression et d'une sauvegarde,\ntous les temps s'affichent.\nLa limitation ne se fait qu'à l'écran."); 
			toolTip.SetToolTip(this.btnOK, "Accepter les changements"); 
			toolTip.SetToolTip(this.btnCancel, "Annuler les changements"); 
			toolTip.SetToolTip(this.tipBox, "Affiche au démarrage les astuces de conjugaison"); 
			toolTip.SetToolTip(this.queBox, "Affiche un \"que\" devant les temps du subjonctif"); 
			toolTip.SetToolTip(this.tabBox, "Affiche une tabulation dans la conjugaison entre les mots"); 
			toolTip.SetToolTip(this.elleBox, "Par défaut, la conjugaison se fera avec elle à la place de il."); 
			toolTip.SetToolTip(this.pronomBox, "Affiche les pronoms personnels (je, tu, ils...) devant le verbe"); 
			toolTip.SetToolTip(this.accentsBox, "Affiche la barre des caractères accentués\nsi vous ne les avez pas sur votre clavier."); 
			toolTip.SetToolTip(this.btnColorTerminaison, "Couleur de la terminaison du verbe"); 
			toolTip.SetToolTip(this.btnColorTexte, "Couleur du texte du verbe hors terminaison"); 
			toolTip.SetToolTip(this.btnColorPronom, "Couleur des pronoms personnels et du \"que\" du subjonctif"); 
			toolTip.SetToolTip(this.btnColorPronomR, "Couleur des pronoms réfléchis");
			toolTip.SetToolTip(this.btnColorTemps, "Couleur d'affichage des temps");
			toolTip.SetToolTip(this.btnColorMode, "Couleur d'affichage des modes");
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Control positions here assume the wide 690-pixel client. The constructor later overrides
		/// the size and the colour panel's location.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnReset = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.accentsBox = new System.Windows.Forms.CheckBox();
			this.completBox = new System.Windows.Forms.CheckBox();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.elleBox = new System.Windows.Forms.CheckBox();
			this.panelCouleur = new System.Windows.Forms.Panel();
			this.tipBox = new System.Windows.Forms.CheckBox();
			this.panelOption = new System.Windows.Forms.Panel();
			this.btnColorMode = new System.Windows.Forms.Panel();
			this.btnColorPronomR = new System.Windows.Forms.Panel();
			this.labelIcone = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnColorPronom = new System.Windows.Forms.Panel();
			this.separator1 = new System.Windows.Forms.GroupBox();
			this.btnConjNormal = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.separator2 = new System.Windows.Forms.GroupBox();
			this.tabBox = new System.Windows.Forms.CheckBox();
			this.pronomBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnConjComplet = new System.Windows.Forms.RadioButton();
			this.btnColorTexte = new System.Windows.Forms.Panel();
			this.queBox = new System.Windows.Forms.CheckBox();
			this.btnConjSimplifie = new System.Windows.Forms.RadioButton();
			this.groupNumberConj = new System.Windows.Forms.GroupBox();
			this.panelShortList = new System.Windows.Forms.Panel();
			this.btnColorTemps = new System.Windows.Forms.Panel();
			this.btnColorTerminaison = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.panelCouleur.SuspendLayout();
			this.groupNumberConj.SuspendLayout();
			this.panelShortList.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnReset
			// 
			this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReset.Location = new System.Drawing.Point(8, 328);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(112, 23);
			this.btnReset.TabIndex = 7;
			this.btnReset.Text = "&Valeurs par défaut";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(248, 328);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Annuler";
			// 
			// accentsBox
			// 
			this.accentsBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.accentsBox.Location = new System.Drawing.Point(16, 264);
			this.accentsBox.Name = "accentsBox";
			this.accentsBox.Size = new System.Drawing.Size(224, 24);
			this.accentsBox.TabIndex = 16;
			this.accentsBox.Text = "Afficher les boutons des &accents";
			// 
			// completBox
			// 
			this.completBox.BackColor = System.Drawing.SystemColors.Control;
			this.completBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.completBox.Location = new System.Drawing.Point(16, 96);
			this.completBox.Name = "completBox";
			this.completBox.Size = new System.Drawing.Size(232, 24);
			this.completBox.TabIndex = 18;
			this.completBox.Text = "Sauvegarde et impression à tous les temps";
			this.completBox.Click += new System.EventHandler(this.pronomBox_Click);
			// 
			// colorDialog
			// 
			this.colorDialog.AnyColor = true;
			// 
			// elleBox
			// 
			this.elleBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.elleBox.Location = new System.Drawing.Point(16, 208);
			this.elleBox.Name = "elleBox";
			this.elleBox.Size = new System.Drawing.Size(200, 24);
			this.elleBox.TabIndex = 17;
			this.elleBox.Text = "&Féminin par défaut";
			// 
			// panelCouleur
			// 
			this.panelCouleur.Controls.Add(this.btnColorPronomR);
			this.panelCouleur.Controls.Add(this.label6);
			this.panelCouleur.Controls.Add(this.btnColorTemps);
			this.panelCouleur.Controls.Add(this.btnColorMode);
			this.panelCouleur.Controls.Add(this.label5);
			this.panelCouleur.Controls.Add(this.label4);
			this.panelCouleur.Controls.Add(this.btnColorPronom);
			this.panelCouleur.Controls.Add(this.label3);
			this.panelCouleur.Controls.Add(this.btnColorTexte);
			this.panelCouleur.Controls.Add(this.label1);
			this.panelCouleur.Controls.Add(this.btnColorTerminaison);
			this.panelCouleur.Controls.Add(this.label2);
			this.panelCouleur.Location = new System.Drawing.Point(416, 32);
			this.panelCouleur.Name = "panelCouleur";
			this.panelCouleur.Size = new System.Drawing.Size(264, 296);
			this.panelCouleur.TabIndex = 20;
			// 
			// btnColorPronomR
			// 
			this.btnColorPronomR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnColorPronomR.Location = new System.Drawing.Point(8, 80);
			this.btnColorPronomR.Name = "btnColorPronomR";
			this.btnColorPronomR.Size = new System.Drawing.Size(40, 16);
			this.btnColorPronomR.TabIndex = 27;
			this.btnColorPronomR.Click += new System.EventHandler(this.btnColorTerminaison_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(56, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 16);
			this.label5.TabIndex = 22;
			this.label5.Text = "Couleur des modes";
			// 
			// btnColorMode
			// 
			this.btnColorMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnColorMode.Location = new System.Drawing.Point(8, 128);
			this.btnColorMode.Name = "btnColorMode";
			this.btnColorMode.Size = new System.Drawing.Size(40, 16);
			this.btnColorMode.TabIndex = 24;
			this.btnColorMode.Click += new System.EventHandler(this.btnColorTerminaison_Click);
			// 
			// btnColorTemps
			// 
			this.btnColorTemps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnColorTemps.Location = new System.Drawing.Point(8, 104);
			this.btnColorTemps.Name = "btnColorTemps";
			this.btnColorTemps.Size = new System.Drawing.Size(40, 16);
			this.btnColorTemps.TabIndex = 25;
			this.btnColorTemps.Click += new System.EventHandler(this.btnColorTerminaison_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(56, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(136, 16);
			this.label4.TabIndex = 21;
			this.label4.Text = "Couleur des temps";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(56, 80);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 16);
			this.label6.TabIndex = 26;
			this.label6.Text = "Couleur des pronoms réfléchis";
			// 
			// btnColorPronom
			// 
			this.btnColorPronom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnColorPronom.Location = new System.Drawing.Point(8, 56);
			this.btnColorPronom.Name = "btnColorPronom";
			this.btnColorPronom.Size = new System.Drawing.Size(40, 16);
			this.btnColorPronom.TabIndex = 20;
			this.btnColorPronom.Click += new System.EventHandler(this.btnColorTerminaison_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(56, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 16);
			this.label3.TabIndex = 19;
			this.label3.Text = "Couleur des pronoms personnels";
			// 
			// btnColorTexte
			// 
			this.btnColorTexte.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnColorTexte.Location = new System.Drawing.Point(8, 32);
			this.btnColorTexte.Name = "btnColorTexte";
			this.btnColorTexte.Size = new System.Drawing.Size(40, 16);
			this.btnColorTexte.TabIndex = 18;
			this.btnColorTexte.Click += new System.EventHandler(this.btnColorTerminaison_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(56, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 16);
			this.label1.TabIndex = 17;
			this.label1.Text = "Couleur du verbe hors terminaison";
			// 
			// btnColorTerminaison
			// 
			this.btnColorTerminaison.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnColorTerminaison.Location = new System.Drawing.Point(8, 8);
			this.btnColorTerminaison.Name = "btnColorTerminaison";
			this.btnColorTerminaison.Size = new System.Drawing.Size(40, 16);
			this.btnColorTerminaison.TabIndex = 16;
			this.btnColorTerminaison.Click += new System.EventHandler(this.btnColorTerminaison_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(56, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 16);
			this.label2.TabIndex = 15;
			this.label2.Text = "Couleur des terminaisons";
			// 
			// panelOption
			// 
			this.panelOption.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panelOption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelOption.Location = new System.Drawing.Point(8, 8);
			this.panelOption.Name = "panelOption";
			this.panelOption.Size = new System.Drawing.Size(96, 312);
			this.panelOption.TabIndex = 12;
			this.panelOption.Paint += new System.Windows.Forms.PaintEventHandler(this.panelOption_Paint);
			this.panelOption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelOption_MouseMove);
			this.panelOption.MouseLeave += new System.EventHandler(this.panelOption_MouseLeave);
			this.panelOption.Click += new System.EventHandler(this.panelOption_Click);
			// 
			// labelIcone
			// 
			this.labelIcone.BackColor = System.Drawing.SystemColors.Highlight;
			this.labelIcone.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelIcone.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
			this.labelIcone.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelIcone.Location = new System.Drawing.Point(112, 8);
			this.labelIcone.Name = "labelIcone";
			this.labelIcone.Size = new System.Drawing.Size(304, 24);
			this.labelIcone.TabIndex = 14;
			this.labelIcone.Text = "Options relatives à l\'affichage";
			this.labelIcone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(336, 328);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			// 
			// groupNumberConj
			// 
			this.groupNumberConj.Controls.Add(this.btnConjComplet);
			this.groupNumberConj.Controls.Add(this.btnConjNormal);
			this.groupNumberConj.Controls.Add(this.btnConjSimplifie);
			this.groupNumberConj.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupNumberConj.Location = new System.Drawing.Point(8, 8);
			this.groupNumberConj.Name = "groupBox1";
			this.groupNumberConj.Size = new System.Drawing.Size(240, 88);
			this.groupNumberConj.TabIndex = 0;
			this.groupNumberConj.TabStop = false;
			this.groupNumberConj.Text = "Détail des conjugaisons";
			// 
			// btnConjComplet
			// 
			this.btnConjComplet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnConjComplet.Location = new System.Drawing.Point(8, 64);
			this.btnConjComplet.Name = "btnConjComplet";
			this.btnConjComplet.Size = new System.Drawing.Size(224, 24);
			this.btnConjComplet.TabIndex = 2;
			this.btnConjComplet.Text = "&Complet (tous les temps)";
			// 
			// btnConjNormal
			// 
			this.btnConjNormal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnConjNormal.Location = new System.Drawing.Point(8, 40);
			this.btnConjNormal.Name = "btnConjNormal";
			this.btnConjNormal.Size = new System.Drawing.Size(224, 24);
			this.btnConjNormal.TabIndex = 1;
			this.btnConjNormal.Text = "&Normal (temps les plus courants)";
			// 
			// btnConjSimplifie
			// 
			this.btnConjSimplifie.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnConjSimplifie.Location = new System.Drawing.Point(8, 16);
			this.btnConjSimplifie.Name = "btnConjSimplifie";
			this.btnConjSimplifie.Size = new System.Drawing.Size(224, 24);
			this.btnConjSimplifie.TabIndex = 0;
			this.btnConjSimplifie.Text = "&Simplifié (temps essentiels)";
			// 
			// tipBox
			// 
			this.tipBox.BackColor = System.Drawing.SystemColors.Control;
			this.tipBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.tipBox.Location = new System.Drawing.Point(16, 240);
			this.tipBox.Name = "tipBox";
			this.tipBox.Size = new System.Drawing.Size(224, 24);
			this.tipBox.TabIndex = 5;
			this.tipBox.Text = "Afficher les astuces au &démarrage";
			// 
			// tabBox
			// 
			this.tabBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.tabBox.Location = new System.Drawing.Point(16, 184);
			this.tabBox.Name = "tabBox";
			this.tabBox.Size = new System.Drawing.Size(200, 24);
			this.tabBox.TabIndex = 2;
			this.tabBox.Text = "&Tabulation entre les mots";
			// 
			// queBox
			// 
			this.queBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.queBox.Location = new System.Drawing.Point(16, 160);
			this.queBox.Name = "queBox";
			this.queBox.Size = new System.Drawing.Size(200, 24);
			this.queBox.TabIndex = 1;
			this.queBox.Text = "Afficher le \"&que\" du subjonctif";
			// 
			// pronomBox
			// 
			this.pronomBox.BackColor = System.Drawing.SystemColors.Control;
			this.pronomBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.pronomBox.Location = new System.Drawing.Point(16, 136);
			this.pronomBox.Name = "pronomBox";
			this.pronomBox.Size = new System.Drawing.Size(200, 24);
			this.pronomBox.TabIndex = 6;
			this.pronomBox.Text = "Afficher les &pronoms personnels";
			this.pronomBox.Click += new System.EventHandler(this.pronomBox_Click);
			// 
			// separator2
			// 
			this.separator2.Location = new System.Drawing.Point(0, 232);
			this.separator2.Name = "separator2";
			this.separator2.Size = new System.Drawing.Size(250, 2);
			this.separator2.TabIndex = 8;
			this.separator2.TabStop = false;
			// 
			// separator1
			// 
			this.separator1.Location = new System.Drawing.Point(0, 128);
			this.separator1.Name = "separator1";
			this.separator1.Size = new System.Drawing.Size(250, 2);
			this.separator1.TabIndex = 9;
			this.separator1.TabStop = false;
			// 
			// panelShortList
			// 
			this.panelShortList.Controls.Add(this.groupNumberConj);
			this.panelShortList.Controls.Add(this.completBox);
			this.panelShortList.Controls.Add(this.separator1);
			this.panelShortList.Controls.Add(this.pronomBox);
			this.panelShortList.Controls.Add(this.elleBox);
			this.panelShortList.Controls.Add(this.tabBox);
			this.panelShortList.Controls.Add(this.queBox);
			this.panelShortList.Controls.Add(this.tipBox);
			this.panelShortList.Controls.Add(this.accentsBox);
			this.panelShortList.Controls.Add(this.separator2);
			this.panelShortList.Location = new System.Drawing.Point(104, 32);
			this.panelShortList.Name = "panelReglage";
			this.panelShortList.Size = new System.Drawing.Size(256, 296);
			this.panelShortList.TabIndex = 19;
			// 
			// ConjConfiguration
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(690, 360);
			this.Controls.Add(this.panelCouleur);
			this.Controls.Add(this.panelShortList);
			this.Controls.Add(this.labelIcone);
			this.Controls.Add(this.panelOption);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConjConfiguration";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options d\'affichage";
			this.panelCouleur.ResumeLayout(false);
			this.groupNumberConj.ResumeLayout(false);
			this.panelShortList.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Only the dialog's controls change. The values take effect only through whatever the
		/// caller reads back from the getters. The "que" box's Enabled state is not touched here.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			tipBox.Checked = true;
			tabBox.Checked = true;
			completBox.Checked = true;
			elleBox.Checked = false;
			pronomBox.Checked = true;
			
			btnConjSimplifie.Checked = false;
			btnConjNormal.Checked = true;
			btnConjComplet.Checked = false;
		
			queBox.Checked = true;
		
			accentsBox.Checked = true;
			
			// The ending and mode swatches share one non-black colour and the other four are
			// black. All are fully opaque because the three-argument FromArgb sets alpha to 255.
			btnColorTerminaison.BackColor = Color.FromArgb(0, 84, 227);
			btnColorTexte.BackColor = Color.FromArgb(0, 0, 0);
			btnColorPronom.BackColor = Color.FromArgb(0, 0, 0);
			btnColorPronomR.BackColor = Color.FromArgb(0, 0, 0);
			btnColorTemps.BackColor = Color.FromArgb(0, 0, 0);
			btnColorMode.BackColor = Color.FromArgb(0, 84, 227);
		
		}

		/// <summary>
		/// Also wired to completBox's Click. There it only re-syncs queBox.Enabled with the pronoun
		/// box.
		/// </summary>
		private void pronomBox_Click(object sender, System.EventArgs e)
		{
			queBox.Enabled = pronomBox.Checked;
		}

		private void panelOption_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			((Panel)sender).SuspendLayout();
			Graphics g = e.Graphics;

			// The strip is split into four equal slots, but only the first two are drawn. For a
			// client height of 308, height is 308/4-4 = 73, so slot 0 spans y 2–75 and slot 1
			// starts at 2+73+4 = 79.
			int width = ((Panel)sender).ClientSize.Width - 4;
			int height = ((Panel)sender).ClientSize.Height / 4 - 4;
			Pen bluePen = new Pen(Color.DodgerBlue, 1);
			SolidBrush solidBlue = new SolidBrush(Color.CornflowerBlue);
			SolidBrush solidPurple = new SolidBrush(Color.Lavender);

			Rectangle buttonSimplifie = new Rectangle(2, 2, width, height);
			// The selected page wins over hover, so a hovered slot that is already current stays
			// solid blue instead of lavender.
			if (currentIconeItem == 0)
			{
				g.FillRectangle(solidBlue, buttonSimplifie);
				g.DrawRectangle(bluePen, buttonSimplifie);
			}
			else if (itemHotTracked == 0)
			{
				g.FillRectangle(solidPurple, buttonSimplifie);
				g.DrawRectangle(bluePen, buttonSimplifie);
			}
			// The icon is drawn in every state, centred in its slot, after any fill so it stays on
			// top.
			g.DrawImage(reglage, 2 + (width - reglage.Width) / 2, 2 + (height - reglage.Height) / 2 );

			int shift = 2 + height + 4;
			Rectangle buttonNormal = new Rectangle(2, shift, width, height);
			if (currentIconeItem == 1)
			{
				g.FillRectangle(solidBlue, buttonNormal);
				g.DrawRectangle(bluePen, buttonNormal);
			}
			else if (itemHotTracked == 1)
			{
				g.FillRectangle(solidPurple, buttonNormal);
				g.DrawRectangle(bluePen, buttonNormal);
			}
			g.DrawImage(couleur, 2 + (width - couleur.Width) / 2, shift + (height - couleur.Height) / 2 );
			// Pens and brushes are created on every paint and disposed here, once both slots are
			// drawn.
			bluePen.Dispose();
			solidBlue.Dispose();
			solidPurple.Dispose();
			
			((Panel)sender).ResumeLayout();
		}

		private void panelOption_MouseMove(object sender, MouseEventArgs e)
		{
			int width = ((Panel)sender).ClientSize.Width;
			int height = ((Panel)sender).ClientSize.Height / 4 - 4;
			// Integer division makes the slot stride equal to height. With height 73, a pointer at
			// y 80 gives slot 1.
			int itemIndex = (int)Math.Floor((float)(e.Y / height));

			if (itemIndex != itemHotTracked)
			{
				// Indexes 2 and 3 are accepted for hover even though nothing is painted there. Any
				// other value keeps the previous itemHotTracked.
				if (itemIndex == 0 || itemIndex == 1 || itemIndex == 2 || itemIndex == 3)
				{
					itemHotTracked = itemIndex;
					((Panel)sender).Invalidate();
				}
			}
		}

		private void panelOption_MouseLeave(object sender, System.EventArgs e)
		{
			// Resetting to -1 also means a click arriving without a fresh MouseMove does nothing.
			itemHotTracked = -1;
			((Panel)sender).Invalidate();
		}

		private void panelOption_Click(object sender, System.EventArgs e)
		{
			int itemIndex = itemHotTracked;
			if (itemIndex != currentIconeItem)
			{
				// Only slots 0 and 1 hold a page; a click on the empty lower slots changes nothing.
				if (itemIndex == 0 || itemIndex == 1)
				{
					currentIconeItem = itemIndex;
					// Clearing the hover means a second click without moving the mouse sees -1 and
					// is ignored.
					itemHotTracked = -1;
					((Panel)sender).Invalidate();

					switch (itemIndex)
					{
						case 0:
							labelIcone.Text = "Options relatives à l\'affichage";
							panelShortList.Visible = true;
							panelCouleur.Visible = false;
							break;
						case 1:
							labelIcone.Text = "Couleurs d\'affichage";
							panelShortList.Visible = false;
							panelCouleur.Visible = true;
							break;
					}
				}
			}
		}

		/// <summary>
		/// One handler serves all six swatches: the clicked panel is taken from sender.
		/// </summary>
		private void btnColorTerminaison_Click(object sender, System.EventArgs e)
		{
			// The dialog is preloaded with the swatch's current colour. Cancel leaves the swatch
			// unchanged.
			colorDialog.Color = ((Panel)sender).BackColor;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				((Panel)sender).BackColor = colorDialog.Color;
			}
		}
	}
}
