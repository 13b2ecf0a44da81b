/*
 * Modal evaluation notice whose remaining-days label is a template, so callers set _dir_link and
 * call AfficheJours before ShowDialog. Both buttons carry DialogResult.OK, so either one closes
 * the form, the second only after running enr.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace A0 {
	public class U0 : Form
	{
		private LinkLabel linkLabel1;
		private Button button1;
		private Button button2;
		private GroupBox groupBox2;
		private GroupBox groupBox1;
		private Label textRestant;
		private TextBox textBox1;

		// dir de l'aide
		public string _dir_link;
		public U0()
		{
			InitializeComponent();
		}

		// informations
		public void AfficheJours(int jour) 
		{
			// Zero replaces the whole label in red. Otherwise XX becomes the count and PP the
			// plural s, so 3 gives "Il vous reste 3 jours d'évaluation". The placeholders are gone
			// after one call.
			if (jour == 0)
			{
				// fin de periode
				textRestant.Text = "Période d'évaluation terminée";
				textRestant.ForeColor = Color.Red;
			}
			else if (jour == 1)
			{
				textRestant.Text = textRestant.Text.Replace("PP", "") ;
				textRestant.Text = textRestant.Text.Replace("XX", jour.ToString());
			}
			else
			{
				textRestant.Text = textRestant.Text.Replace("PP", "s") ;
				textRestant.Text = textRestant.Text.Replace("XX", jour.ToString());
			}
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new TextBox();
			this.textRestant = new Label();
			this.groupBox1 = new GroupBox();
			this.groupBox2 = new GroupBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.linkLabel1 = new LinkLabel();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();

			this.textBox1.BackColor = SystemColors.Control;
			this.textBox1.BorderStyle = BorderStyle.None;
			this.textBox1.Location = new Point(8, 24);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new Size(264, 128);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "PriteNor est diffusé sur le modèle du partagiciel (shareware en anglais). \r\n" +
				"\r\nCeci signifie que vous pouvez l'utiliser librement et sans aucune limitation durant 30 jours.\r\n" +
				"\r\nAu-delà de cette période d'évaluation, vous avez le choix entre effacer le logiciel de votre ordinateur s'il ne vous convient pas ou au contraire en acquérir la licence.";
			// 
			// textRestant
			// 
			this.textRestant.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.World);
			this.textRestant.Location = new Point(16, 248);
			this.textRestant.Name = "textRestant";
			this.textRestant.Size = new Size(280, 23);
			this.textRestant.TabIndex = 7;
			this.textRestant.Text = "Il vous reste XX jourPP d'évaluation";
			this.textRestant.TextAlign = ContentAlignment.MiddleCenter;
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Location = new Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(280, 160);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Note";

			this.groupBox2.Controls.Add(this.linkLabel1);
			this.groupBox2.Location = new Point(16, 184);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(280, 56);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Enregistrement";
			// 
			// button1
			// 
			this.button1.DialogResult = DialogResult.OK;
			this.button1.FlatStyle = FlatStyle.System;
			this.button1.Location = new Point(184, 280);
			this.button1.Name = "button1";
			this.button1.TabIndex = 1;
			this.button1.Text = "&OK";
			// 
			// button2
			// 
			this.button2.DialogResult = DialogResult.OK;
			this.button2.FlatStyle = FlatStyle.System;
			this.button2.Location = new Point(48, 280);
			this.button2.Name = "button2";
			this.button2.TabIndex = 3;
			this.button2.Text = "&S'enregistrer";
			this.button2.Click += new EventHandler(this.enr);
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new Point(8, 24);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new Size(264, 24);
			this.linkLabel1.TabIndex = 4;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Pour savoir comment vous enregistrer, cliquez ici.";
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkClicke);
			// 
			// FormEnregistre
			// 
			this.AutoScaleBaseSize = new Size(5, 14);
			this.ClientSize = new Size(314, 312);
			this.ControlBox = false;
			this.Controls.Add(this.textRestant);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "FormEnregistre";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Version d'évaluation";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private void linkClicke(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// lancer la page HTML_enregistrement
			try
			{
				// If starting the local help file throws, the web page is opened instead.
				System.Diagnostics.Process.Start(_dir_link+"\\enregistrement.chm");
			}
			catch(Exception)
			{
				System.Diagnostics.Process.Start("http://www.verbes.example/frpaiement.php");
			}
		}

		private void enr(object sender, EventArgs e)
		{
			T0 enre = new T0();
			enre.ShowDialog();
			enre.Dispose();
		}
	}
}
