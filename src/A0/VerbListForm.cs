/*
 * Shows the engine's verb list filtered by group check boxes and a frequency choice, and for the
 * selected verb fills features, sample forms, model name and one tense rendered as RTF. The
 * constructor sets the filter defaults, lays out the controls, builds the tense buttons and only
 * then fills the list; the layout is redone on every resize. Choosing a verb calls SetVerb on the
 * engine passed in, so this form changes that object's current verb. The tense picked with the
 * buttons is kept in tempsCourant and reused whenever another verb is selected. Any filter click
 * refills the list.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace A0
{
	/// <summary>
	/// Verb browser window: filters the verb list by group and frequency, and shows features,
	/// sample forms, rule and full conjugation for the selected verb.
	/// </summary>
	public class VerbListForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupFreq;
		private System.Windows.Forms.ListBox listConj;
		private System.Windows.Forms.ListBox listCarac;
		private System.Windows.Forms.GroupBox groupList;
		private System.Windows.Forms.GroupBox groupRegle;
		private System.Windows.Forms.GroupBox groupConj;
		private System.Windows.Forms.RichTextBox txtRegle;
		private System.Windows.Forms.RadioButton btnFreqFreq;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.CheckBox boxGroup3;
		private System.Windows.Forms.CheckBox boxGroup2;
		private System.Windows.Forms.CheckBox boxGroup1;
		private System.Windows.Forms.GroupBox groupConjEx;
		private System.Windows.Forms.GroupBox groupGroupe;
		private System.Windows.Forms.RadioButton btnFreqTous;
		private System.Windows.Forms.GroupBox groupCarac;
		private System.Windows.Forms.GroupBox groupTemps;
		private System.Windows.Forms.ListBox listVerbe;
		private System.Windows.Forms.RadioButton btnFreqNormal;
		private System.Windows.Forms.RichTextBox txtConj;

		/// <summary>
		/// The engine passed to the constructor. This form reads verbs, groups and popularity from
		/// it and sets its current verb.
		/// </summary>
		private PriteNor.ConjugationEngine conjugueur;
		/// <summary>
		/// Used only to render the tense shown in txtConj.
		/// </summary>
		private RtfFormatter affichage;
		/// <summary>
		/// Tense code of the checked tense button; 0 matches the first button, which starts
		/// checked.
		/// </summary>
		private int tempsCourant;

		public VerbListForm(PriteNor.ConjugationEngine c, RtfFormatter ca)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			conjugueur = c;
			affichage = ca;
			tempsCourant = 0;

			// These settings must come before RemplirListeVerbes, since it reads them to build the
			// first list.
			btnFreqFreq	.Checked	= true;
			boxGroup1	.Checked	= true;
			boxGroup2	.Checked	= true;
			boxGroup3	.Checked	= true;

			// Sizing first lets CreerBoutonsTemps read the final width of groupTemps for its
			// buttons.
			DisposerControles( );

			CreerBoutonsTemps( );
			// This reads conjugueur, so it must come after the field is set above.
			RemplirListeVerbes( );
		}

		/// <summary>
		/// Lays the form out in four equal columns from the current form size; called again on
		/// every resize.
		/// </summary>
		private void DisposerControles( )
		{
			// Layout is suspended on the form and on every group so the many size changes below
			// are applied in one pass.
			groupCarac	.SuspendLayout( );
			groupGroupe	.SuspendLayout( );
			groupConjEx	.SuspendLayout( );
			groupConj	.SuspendLayout( );
			groupRegle	.SuspendLayout( );
			groupList	.SuspendLayout( );
			groupFreq	.SuspendLayout( );
			this.SuspendLayout( );

			// Each column is a quarter of the form width less the gaps, e.g. a width of 640 gives
			// 152.
			int tierce = Width / 4 - 8;
			// The verb list fills the height left above the frequency box, whose height stays
			// fixed.
			int hauteur = Height - groupFreq.Height - 48;

			groupList	.Location	= new Point( 8, 8 );
			groupList	.Size		= new Size( tierce, hauteur );

			// Inner controls are 16 pixels narrower than their group and leave room at the top for
			// the caption. With a width of 640, tierce is 152 and the list is 136 wide.
			listVerbe	.Size		= new Size( tierce - 16, hauteur - 24);

			groupFreq	.Location	= new Point( 8, groupList.Bottom + 4 );
			groupFreq	.Size		= new Size( tierce, groupFreq.Height ); // height doesn't change

			// Each further column starts 4 pixels right of the one before. With groupList at x 8
			// and width 152, Right is 160, so this column starts at 164.
			int postionX = groupList.Right + 4;
			// The sample conjugation box takes what is left of the verb list column height under
			// the features box.
			int hauteur2 = groupList.Height - groupCarac.Height - 4;

			groupCarac	.Location	= new Point( postionX, 8 );
			groupCarac	.Size		= new Size( tierce, groupCarac.Height );

			listCarac	.Size		= new Size( tierce - 16, listCarac.Height);

			groupConjEx	.Location	= new Point( postionX, groupCarac.Bottom + 4 );
			groupConjEx	.Size		= new Size( tierce, hauteur2 );

			listConj	.Size		= new Size( tierce - 16, hauteur2 - 24);

			// The group filter lines up with the top of the frequency box in the column beside it.
			groupGroupe	.Location	= new Point( postionX, groupFreq.Top );
			groupGroupe	.Size		= new Size( tierce, groupGroupe.Height );

			int posX2 = groupCarac.Right + 4;
			// The tense column runs almost the full form height, unlike the split columns on
			// either side.
			int hauteur3 = Height - 44;

			groupTemps	.Location	= new Point( posX2, 8 );
			groupTemps	.Size		= new Size( tierce, hauteur3);

			int posX3 = groupTemps.Right + 4;

			groupConj	.Location	= new Point( posX3, 8 );
			groupConj	.Size		= new Size( tierce, groupConj.Height );

			// Only the width follows the column; the height stays as set by the designer.
			txtConj	.Width		= tierce - 16;

			// OK is centred in the last column, with its bottom on the bottom of the frequency
			// box.
			btnOK	.Location	= new Point( posX3 + (tierce - btnOK.Width)/2, groupFreq.Bottom - btnOK.Height);

			// The rule box stretches from under the conjugation box down to just above OK.
			int hauteur4 = btnOK.Top - groupConj.Bottom - 8;
			groupRegle	.Location	= new Point( posX3, groupConj.Bottom + 4 );
			groupRegle	.Size		= new Size( tierce, hauteur4 );

			// The rule text keeps a margin of 32 pixels in height inside its group.
			txtRegle	.Size		= new Size( tierce - 16, hauteur4 - 32);
			
			// false skips an immediate layout pass, since every position has already been set by
			// hand.
			groupCarac	.ResumeLayout( false );
			groupGroupe	.ResumeLayout( false );
			groupConjEx	.ResumeLayout( false );
			groupConj	.ResumeLayout( false );
			groupRegle	.ResumeLayout( false );
			groupList	.ResumeLayout( false );
			groupFreq	.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		/// <summary>
		/// pos sets the slot (1-based, 24 pixels apart) and tab order; temps is the code kept in
		/// Tag and sent to the display on click.
		/// </summary>
		private void AjouterBoutonTemps(int pos, int temps)
		{
			RadioButton bouton = new RadioButton();

			bouton.FlatStyle	= System.Windows.Forms.FlatStyle.System;
			// Slots are 24 pixels apart from y 12. For example, slot 3 is placed at 12 + 24*2 =
			// 60.
			bouton.Location		= new Point(8, 12 + 24*(pos - 1) );
			bouton.Size			= new Size( groupTemps.Width - 16, 24 ) ;
			bouton.Tag			= temps;
			bouton.Name			= "temps" + pos;
			bouton.TabIndex		= pos;
			// The label comes from the engine's name for the code, not from this form.
			bouton.Text			= conjugueur.GetTenseName(temps);
			// Only the first button starts checked, matching the initial tempsCourant of 0.
			if(pos == 1)
			{
				bouton.Checked	= true;
			}
			// All tense buttons share one handler, which reads the code back from Tag.
			bouton.Click		+= new System.EventHandler(temps_Click);

			groupTemps.Controls.Add(bouton);
		}

		private void CreerBoutonsTemps( )
		{
			groupTemps.SuspendLayout();

			// Button order and codes are both fixed here.
			AjouterBoutonTemps(1, 0);
			AjouterBoutonTemps(2, 100);
			AjouterBoutonTemps(3, 6);
			AjouterBoutonTemps(4, 106);
			AjouterBoutonTemps(5, 12);
			AjouterBoutonTemps(6, 112);
			AjouterBoutonTemps(7, 18);
			AjouterBoutonTemps(8, 118);
			AjouterBoutonTemps(9, 24);
			AjouterBoutonTemps(10, 124);
			AjouterBoutonTemps(11, 30);
			AjouterBoutonTemps(12, 130);
			AjouterBoutonTemps(13, 36);
			AjouterBoutonTemps(14, 136);
			AjouterBoutonTemps(15, 137);
			AjouterBoutonTemps(16, 42);
			AjouterBoutonTemps(17, 142);
			AjouterBoutonTemps(18, 46);
			AjouterBoutonTemps(19, 255);
			AjouterBoutonTemps(20, 253);
			AjouterBoutonTemps(21, 254);
			AjouterBoutonTemps(22, 251);
			AjouterBoutonTemps(23, 252);

			groupTemps.ResumeLayout(false);
		}

		/// <summary>
		/// The three arrays from the conjugator are read in parallel, so they must be the same
		/// length and in the same order.
		/// </summary>
		private void RemplirListeVerbes( )
		{
			// The list and the two arrays are indexed together by pos in the loop below.
			StringCollection verbes = conjugueur.GetVerbList( );
			int[] frequences = conjugueur.GetPopularity( );
			int[] groupes = conjugueur.GetCategories( );

			int pos = 0;

			// Clearing drops the current selection, so the detail panes are not refreshed until
			// the user picks again.
			listVerbe.Items.Clear();
			foreach (string verbe in verbes)
			{
				bool garder = true;

				// A verb whose group is not 1, 2 or 3 is never removed by these check boxes.
				if(! boxGroup1.Checked && groupes[pos] == 1)
					garder = false;
				if(! boxGroup2.Checked && groupes[pos] == 2)
					garder = false;
				if(! boxGroup3.Checked && groupes[pos] == 3)
					garder = false;

				// Frequency levels: "courants" keeps 2 and up, "fréquents" keeps 4 and up, "tous"
				// keeps all.
				if(btnFreqNormal.Checked && frequences[pos] < 2)
					garder = false;
				else if(btnFreqFreq.Checked && frequences[pos] < 4)
					garder = false;

				// The index moves for every verb, kept or not, to stay aligned with frequences
				// and groupes.
				pos++;

				// For example, with Premier unchecked and "fréquents" chosen, a group 2 verb with
				// popularity 3 is dropped and one with popularity 5 is kept.
				if(garder)
				{
					listVerbe.Items.Add(verbe);
				}
			}
		}

		private void AfficherVerbe( )
		{
			// Nothing is selected after the list is refilled, so there is nothing to show.
			if(listVerbe.SelectedIndex < 0)
				return;

			// SetVerb must run first, because every engine call below reads the verb set here.
			conjugueur.SetVerb( (string) listVerbe.Items[ listVerbe.SelectedIndex ] );

			listCarac.Items.Clear();
			// The group name always comes first, ahead of the feature lines.
			listCarac.Items.Add(conjugueur.GetGroupName());
			foreach (string caracteristique in conjugueur.GetFeatures())
			{
				listCarac.Items.Add(caracteristique);
			}

			listConj.Items.Clear();
			// The same start value is passed to each sample tense row from 0 to 36.
			int premier = conjugueur.IsImpersonal() ? 2 : 0;
			listConj.Items.Add(conjugueur.Conjugate(0, premier));
			listConj.Items.Add(conjugueur.Conjugate(6, premier));
			listConj.Items.Add(conjugueur.Conjugate(12, premier));
			listConj.Items.Add(conjugueur.Conjugate(18, premier));
			listConj.Items.Add(conjugueur.Conjugate(24, premier));
			listConj.Items.Add(conjugueur.Conjugate(30, premier));
			listConj.Items.Add(conjugueur.Conjugate(36, premier));
			// Unlike the rows above, the rows for 42, 46 and 45 ignore premier. Row 42 always
			// passes 1, and rows 46 and 45 use the one-argument call.
			listConj.Items.Add(conjugueur.Conjugate(42,1));
			listConj.Items.Add(conjugueur.Conjugate(46));
			listConj.Items.Add(conjugueur.Conjugate(45));

			txtRegle.Text = conjugueur.GetModelName( );

			// Both arguments are the same tense code, so a new verb is shown in the tense already
			// picked.
			txtConj.Rtf = affichage.FormatTense( tempsCourant, tempsCourant);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(VerbListForm));
			this.txtConj = new System.Windows.Forms.RichTextBox();
			this.btnFreqNormal = new System.Windows.Forms.RadioButton();
			this.listVerbe = new System.Windows.Forms.ListBox();
			this.groupTemps = new System.Windows.Forms.GroupBox();
			this.groupCarac = new System.Windows.Forms.GroupBox();
			this.btnFreqTous = new System.Windows.Forms.RadioButton();
			this.groupGroupe = new System.Windows.Forms.GroupBox();
			this.groupConjEx = new System.Windows.Forms.GroupBox();
			this.boxGroup1 = new System.Windows.Forms.CheckBox();
			this.boxGroup2 = new System.Windows.Forms.CheckBox();
			this.boxGroup3 = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnFreqFreq = new System.Windows.Forms.RadioButton();
			this.txtRegle = new System.Windows.Forms.RichTextBox();
			this.groupConj = new System.Windows.Forms.GroupBox();
			this.groupRegle = new System.Windows.Forms.GroupBox();
			this.groupList = new System.Windows.Forms.GroupBox();
			this.listCarac = new System.Windows.Forms.ListBox();
			this.listConj = new System.Windows.Forms.ListBox();
			this.groupFreq = new System.Windows.Forms.GroupBox();
			this.groupCarac.SuspendLayout();
			this.groupGroupe.SuspendLayout();
			this.groupConjEx.SuspendLayout();
			this.groupConj.SuspendLayout();
			this.groupRegle.SuspendLayout();
			this.groupList.SuspendLayout();
			this.groupFreq.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtConj
			// 
			this.txtConj.Location = new System.Drawing.Point(8, 24);
			this.txtConj.Name = "txtConj";
			this.txtConj.Size = new System.Drawing.Size(120, 144);
			this.txtConj.TabIndex = 0;
			this.txtConj.Text = "";
			// 
			// btnFreqNormal
			// 
			this.btnFreqNormal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFreqNormal.Location = new System.Drawing.Point(8, 48);
			this.btnFreqNormal.Name = "btnFreqNormal";
			this.btnFreqNormal.Size = new System.Drawing.Size(128, 24);
			this.btnFreqNormal.TabIndex = 1;
			this.btnFreqNormal.Text = "Verbes &courants";
			this.btnFreqNormal.Click += new System.EventHandler(this.filtre_Click);
			// 
			// listVerbe
			// 
			this.listVerbe.Location = new System.Drawing.Point(8, 24);
			this.listVerbe.Name = "listVerbe";
			this.listVerbe.Size = new System.Drawing.Size(144, 264);
			this.listVerbe.TabIndex = 0;
			this.listVerbe.SelectedIndexChanged += new System.EventHandler(this.listVerbe_SelectedIndexChanged);
			// 
			// groupTemps
			// 
			this.groupTemps.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupTemps.Location = new System.Drawing.Point(328, 8);
			this.groupTemps.Name = "groupTemps";
			this.groupTemps.Size = new System.Drawing.Size(152, 408);
			this.groupTemps.TabIndex = 6;
			this.groupTemps.TabStop = false;
			this.groupTemps.Text = "Temps";
			// 
			// groupCarac
			// 
			this.groupCarac.Controls.Add(this.listCarac);
			this.groupCarac.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupCarac.Location = new System.Drawing.Point(176, 8);
			this.groupCarac.Name = "groupCarac";
			this.groupCarac.Size = new System.Drawing.Size(144, 112);
			this.groupCarac.TabIndex = 3;
			this.groupCarac.TabStop = false;
			this.groupCarac.Text = "Caractéristiques";
			// 
			// btnFreqTous
			// 
			this.btnFreqTous.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFreqTous.Location = new System.Drawing.Point(8, 24);
			this.btnFreqTous.Name = "btnFreqTous";
			this.btnFreqTous.Size = new System.Drawing.Size(128, 24);
			this.btnFreqTous.TabIndex = 0;
			this.btnFreqTous.Text = "&Tous les verbes";
			this.btnFreqTous.Click += new System.EventHandler(this.filtre_Click);
			// 
			// groupGroupe
			// 
			this.groupGroupe.Controls.Add(this.boxGroup3);
			this.groupGroupe.Controls.Add(this.boxGroup2);
			this.groupGroupe.Controls.Add(this.boxGroup1);
			this.groupGroupe.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupGroupe.Location = new System.Drawing.Point(176, 312);
			this.groupGroupe.Name = "groupGroupe";
			this.groupGroupe.Size = new System.Drawing.Size(144, 104);
			this.groupGroupe.TabIndex = 5;
			this.groupGroupe.TabStop = false;
			this.groupGroupe.Text = "Groupe";
			// 
			// groupConjEx
			// 
			this.groupConjEx.Controls.Add(this.listConj);
			this.groupConjEx.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupConjEx.Location = new System.Drawing.Point(176, 120);
			this.groupConjEx.Name = "groupConjEx";
			this.groupConjEx.Size = new System.Drawing.Size(144, 184);
			this.groupConjEx.TabIndex = 4;
			this.groupConjEx.TabStop = false;
			this.groupConjEx.Text = "Exemple de conjugaison";
			// 
			// boxGroup1
			// 
			this.boxGroup1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.boxGroup1.Location = new System.Drawing.Point(8, 24);
			this.boxGroup1.Name = "boxGroup1";
			this.boxGroup1.TabIndex = 0;
			this.boxGroup1.Text = "&Premier";
			this.boxGroup1.Click += new System.EventHandler(this.filtre_Click);
			// 
			// boxGroup2
			// 
			this.boxGroup2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.boxGroup2.Location = new System.Drawing.Point(8, 48);
			this.boxGroup2.Name = "boxGroup2";
			this.boxGroup2.TabIndex = 1;
			this.boxGroup2.Text = "&Deuxième";
			this.boxGroup2.Click += new System.EventHandler(this.filtre_Click);
			// 
			// boxGroup3
			// 
			this.boxGroup3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.boxGroup3.Location = new System.Drawing.Point(8, 72);
			this.boxGroup3.Name = "boxGroup3";
			this.boxGroup3.TabIndex = 2;
			this.boxGroup3.Text = "&Troisième";
			this.boxGroup3.Click += new System.EventHandler(this.filtre_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(520, 392);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "&OK";
			// 
			// btnFreqFreq
			// 
			this.btnFreqFreq.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFreqFreq.Location = new System.Drawing.Point(8, 72);
			this.btnFreqFreq.Name = "btnFreqFreq";
			this.btnFreqFreq.Size = new System.Drawing.Size(128, 24);
			this.btnFreqFreq.TabIndex = 2;
			this.btnFreqFreq.Text = "Les plus &fréquents";
			this.btnFreqFreq.Click += new System.EventHandler(this.filtre_Click);
			// 
			// txtRegle
			// 
			this.txtRegle.Location = new System.Drawing.Point(8, 24);
			this.txtRegle.Name = "txtRegle";
			this.txtRegle.Size = new System.Drawing.Size(120, 160);
			this.txtRegle.TabIndex = 0;
			this.txtRegle.Text = "";
			// 
			// groupConj
			// 
			this.groupConj.Controls.Add(this.txtConj);
			this.groupConj.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupConj.Location = new System.Drawing.Point(488, 8);
			this.groupConj.Name = "groupConj";
			this.groupConj.Size = new System.Drawing.Size(136, 176);
			this.groupConj.TabIndex = 7;
			this.groupConj.TabStop = false;
			this.groupConj.Text = "Conjugaison";
			// 
			// groupRegle
			// 
			this.groupRegle.Controls.Add(this.txtRegle);
			this.groupRegle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupRegle.Location = new System.Drawing.Point(488, 192);
			this.groupRegle.Name = "groupRegle";
			this.groupRegle.Size = new System.Drawing.Size(136, 192);
			this.groupRegle.TabIndex = 8;
			this.groupRegle.TabStop = false;
			this.groupRegle.Text = "Règle";
			// 
			// groupList
			// 
			this.groupList.Controls.Add(this.listVerbe);
			this.groupList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupList.Location = new System.Drawing.Point(8, 8);
			this.groupList.Name = "groupList";
			this.groupList.Size = new System.Drawing.Size(160, 296);
			this.groupList.TabIndex = 1;
			this.groupList.TabStop = false;
			this.groupList.Text = "Les verbes...";
			// 
			// listCarac
			// 
			this.listCarac.Location = new System.Drawing.Point(8, 24);
			this.listCarac.Name = "listCarac";
			this.listCarac.Size = new System.Drawing.Size(128, 82);
			this.listCarac.TabIndex = 0;
			// 
			// listConj
			// 
			this.listConj.Location = new System.Drawing.Point(8, 24);
			this.listConj.Name = "listConj";
			this.listConj.Size = new System.Drawing.Size(128, 147);
			this.listConj.TabIndex = 1;
			// 
			// groupFreq
			// 
			this.groupFreq.Controls.Add(this.btnFreqFreq);
			this.groupFreq.Controls.Add(this.btnFreqNormal);
			this.groupFreq.Controls.Add(this.btnFreqTous);
			this.groupFreq.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupFreq.Location = new System.Drawing.Point(8, 312);
			this.groupFreq.Name = "groupFreq";
			this.groupFreq.Size = new System.Drawing.Size(160, 104);
			this.groupFreq.TabIndex = 2;
			this.groupFreq.TabStop = false;
			this.groupFreq.Text = "Fréquence";
			// 
			// FormListeVerbe
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(634, 432);
			this.Controls.Add(this.groupGroupe);
			this.Controls.Add(this.groupRegle);
			this.Controls.Add(this.groupConj);
			this.Controls.Add(this.groupTemps);
			this.Controls.Add(this.groupCarac);
			this.Controls.Add(this.groupConjEx);
			this.Controls.Add(this.groupFreq);
			this.Controls.Add(this.groupList);
			this.Controls.Add(this.btnOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormListeVerbe";
			this.ShowInTaskbar = false;
			this.Text = "Liste de verbes";
			this.Resize += new System.EventHandler(this.FormListeVerbe_Resize);
			this.groupCarac.ResumeLayout(false);
			this.groupGroupe.ResumeLayout(false);
			this.groupConjEx.ResumeLayout(false);
			this.groupConj.ResumeLayout(false);
			this.groupRegle.ResumeLayout(false);
			this.groupList.ResumeLayout(false);
			this.groupFreq.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void filtre_Click(object sender, System.EventArgs e)
		{
			// Every group check box and frequency button is wired to this handler, so any filter
			// change rebuilds the whole list.
			RemplirListeVerbes( );
		}

		private void listVerbe_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This also runs when the selection is lost. AfficherVerbe returns early in that case.
			AfficherVerbe( );
		}

		private void temps_Click(object sender, System.EventArgs e)
		{
			RadioButton bouton = (RadioButton) sender;

			// The tag was boxed as int in AjouterBoutonTemps, so unboxing it as int is exact.
			tempsCourant = (int) bouton.Tag;

			// This does not check listVerbe, so it renders whatever verb the engine holds, even
			// before a verb is chosen here.
			txtConj.Rtf = affichage.FormatTense( tempsCourant, tempsCourant);
		}

		private void FormListeVerbe_Resize(object sender, System.EventArgs e)
		{
			// Redoes the whole column layout from the new Width and Height.
			DisposerControles( );
		}
	}
}
