/*
 * Shows tips in a read-only text box and lets the user choose whether the dialog appears at
 * start-up. Tips come from a PriteNor.ConjugationEngine given through setConjugueur. Setting it
 * shows a first tip at once, and each Suivant click or later call asks it for another. The
 * checkbox state can be read and set through the two afficherAuDemarrage overloads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace A0
{
	/// <summary>
	/// Start-up tips dialog. Each Next press asks the PriteNor.ConjugationEngine for new text.
	/// </summary>
	public class TipsForm : Form
	{
		private Button _bt_next;
		private Button _bt_ok;
		private Panel _panel1;
		private CheckBox _check_tips;
		private RichTextBox _tips;
		private PictureBox pictureBox1;
		/// <summary>
		/// Stays null until setConjugueur runs; every tip request checks it first.
		/// </summary>
		PriteNor.ConjugationEngine conjugueur;

		public TipsForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reads the checkbox state live, so the caller should read it after the dialog closes to
		/// get the user's final choice.
		/// </summary>
		public bool afficherAuDemarrage()
		{
			return (_check_tips.Checked);
		}
		public void afficherAuDemarrage(bool t)
		{
			_check_tips.Checked = t;
		}
		void affiche(string t)
		{
			_tips.Text = t; 
		}
		/// <summary>
		/// Nothing is displayed until setConjugueur supplies a source.
		/// </summary>
		void afficheSuivante()
		{
			if (conjugueur != null)
			{
				// changer le tips
				affiche(conjugueur.GetRandomTip());
			}
		}
	
		public void setConjugueur(PriteNor.ConjugationEngine c)
		{
			conjugueur = c;
			// The first tip replaces the designer placeholder text_Tips as soon as a source is
			// set, before the dialog is shown.
			afficheSuivante();
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(TipsForm));
			this.pictureBox1 = new PictureBox();
			this._tips = new RichTextBox();
			this._check_tips = new CheckBox();
			this._panel1 = new Panel();
			this._bt_next = new Button();
			this._bt_ok = new Button();
			this._panel1.SuspendLayout();
			this.SuspendLayout();
			this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new Point(16, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(100, 96);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this._tips.BackColor = SystemColors.Control;
			this._tips.BorderStyle = BorderStyle.None;
			this._tips.Location = new Point(136, 8);
			this._tips.Name = "text_Tips";
			this._tips.ReadOnly = true;
			this._tips.Size = new Size(304, 112);
			this._tips.TabIndex = 1;
			this._tips.Text = "text_Tips";
			this._tips.KeyPress += new KeyPressEventHandler(this.OnKeyPress);
			this._check_tips.Checked = true;
			this._check_tips.CheckState = CheckState.Checked;
			this._check_tips.Location = new Point(144, 120);
			this._check_tips.Name = "check_Tips";
			this._check_tips.Size = new Size(104, 32);
			this._check_tips.TabIndex = 2;
			this._check_tips.Text = "&Afficher au démarrage";
			this._panel1.BackColor = SystemColors.ControlDark;
			this._panel1.Controls.Add(this.pictureBox1);
			this._panel1.Location = new Point(0, 0);
			this._panel1.Name = "panel1";
			this._panel1.Size = new Size(128, 160);
			this._panel1.TabIndex = 1;
			this._bt_next.FlatStyle = FlatStyle.System;
			this._bt_next.Location = new Point(264, 128);
			this._bt_next.Name = "btn_suivant";
			this._bt_next.TabIndex = 3;
			this._bt_next.Text = "&Suivant";
			this._bt_next.Click += new EventHandler(this.btSuite);
			this._bt_ok.DialogResult = DialogResult.OK;
			this._bt_ok.FlatStyle = FlatStyle.System;
			this._bt_ok.Location = new Point(360, 128);
			this._bt_ok.Name = "btn_OK";
			this._bt_ok.TabIndex = 0;
			this._bt_ok.Text = "&OK";
			this._bt_ok.Click += new EventHandler(this.btOk);
			this.AcceptButton = this._bt_ok;
			this.AutoScaleBaseSize = new Size(5, 14);
			this.ClientSize = new Size(442, 160);
			this.ControlBox = false;
			this.Controls.Add(this._check_tips);
			this.Controls.Add(this._bt_next);
			this.Controls.Add(this._bt_ok);
			this.Controls.Add(this._tips);
			this.Controls.Add(this._panel1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormTips";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Saviez-vous que...";
			this._panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private void btOk(object sender, EventArgs e)
		{
		}

		private void btSuite(object sender, EventArgs e)
		{
			afficheSuivante();
		}

		private void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter in the read-only tips box closes the dialog with OK, as the OK button does.
			if (e.KeyChar == '\r')
			{
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
