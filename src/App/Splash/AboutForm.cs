/*
 * Shows a fixed-size, centred about dialog whose controls are built in InitializeComponent, then
 * filled in by the constructor with the running version and the registration state read from the
 * object it receives. The OK button closes the form, and each web link opens its own text through
 * the shell.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace App.Splash
{
  /// <summary>
  /// Fenêtre à propos
	/// </summary>
  public class AboutForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.RichTextBox registrationTextBox;
    private System.Windows.Forms.GroupBox registrationGroupBox;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.GroupBox internetGroupBox;
	  private System.Windows.Forms.GroupBox authorGroupBox;
	  private System.Windows.Forms.Label internetLabel;
	  private System.Windows.Forms.PictureBox logoPictureBox;
	  private System.Windows.Forms.Label authorLabel;
		private System.Windows.Forms.Label copyrightLabel;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Label otherLanguagesLabel;
		private System.Windows.Forms.LinkLabel frenchLinkLabel;
		private System.Windows.Forms.LinkLabel englishLinkLabel;
		private System.Windows.Forms.LinkLabel spanishLinkLabel;
    /// <summary>
    /// Kept from the constructor argument; only its IsRegister, GetID and GetKey results are used
    /// here.
    /// </summary>
    private A0.S0 registration;
    /// <summary>
    /// Constructeur de la boite de dialogue A propos
    /// </summary>
    public AboutForm(A0.S0 s)
    {
			// Must run first: it creates the label and text box that the next lines write into.
			InitializeComponent();
			registration = s;
      System.Version v = new System.Version(Application.ProductVersion);
      versionLabel.Text = "Version " + v.Major + "." + v.Minor + "." + v.Build;
      v = null;
			// Affichage de l'enregistrement...
      if (registration.IsRegister()) registrationTextBox.Text = "Logiciel enregistré à :\nNom  :\t" + registration.GetID() + "\nCode :\t" + registration.GetKey();
      else registrationTextBox.Text = "Logiciel non enregistré";
    }
		/// <summary>
		/// Fonction de gestion du code généré par l'éditeur de la boite A propos
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
			this.spanishLinkLabel = new System.Windows.Forms.LinkLabel();
			this.englishLinkLabel = new System.Windows.Forms.LinkLabel();
			this.frenchLinkLabel = new System.Windows.Forms.LinkLabel();
			this.otherLanguagesLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.copyrightLabel = new System.Windows.Forms.Label();
			this.authorLabel = new System.Windows.Forms.Label();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.internetLabel = new System.Windows.Forms.Label();
			this.authorGroupBox = new System.Windows.Forms.GroupBox();
			this.internetGroupBox = new System.Windows.Forms.GroupBox();
			this.okButton = new System.Windows.Forms.Button();
			this.registrationGroupBox = new System.Windows.Forms.GroupBox();
			this.registrationTextBox = new System.Windows.Forms.RichTextBox();
			this.authorGroupBox.SuspendLayout();
			this.internetGroupBox.SuspendLayout();
			this.registrationGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// linkLabel2
			// 
			this.spanishLinkLabel.Location = new System.Drawing.Point(8, 112);
			this.spanishLinkLabel.Name = "linkLabel2";
			this.spanishLinkLabel.Size = new System.Drawing.Size(168, 21);
			this.spanishLinkLabel.TabIndex = 3;
			this.spanishLinkLabel.TabStop = true;
			this.spanishLinkLabel.Text = "http://www.verbos.example";
			this.spanishLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
			// 
			// linkLabel3
			// 
			this.englishLinkLabel.Location = new System.Drawing.Point(8, 128);
			this.englishLinkLabel.Name = "linkLabel3";
			this.englishLinkLabel.Size = new System.Drawing.Size(168, 21);
			this.englishLinkLabel.TabIndex = 4;
			this.englishLinkLabel.TabStop = true;
			this.englishLinkLabel.Text = "http://www.verbs.example";
			this.englishLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
			// 
			// linkLabel1
			// 
			this.frenchLinkLabel.Location = new System.Drawing.Point(8, 52);
			this.frenchLinkLabel.Name = "linkLabel1";
			this.frenchLinkLabel.Size = new System.Drawing.Size(168, 21);
			this.frenchLinkLabel.TabIndex = 1;
			this.frenchLinkLabel.TabStop = true;
			this.frenchLinkLabel.Text = "http://www.verbes.example";
			this.frenchLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
			// 
			// label1
			// 
			this.otherLanguagesLabel.Location = new System.Drawing.Point(8, 96);
			this.otherLanguagesLabel.Name = "label1";
			this.otherLanguagesLabel.Size = new System.Drawing.Size(192, 16);
			this.otherLanguagesLabel.TabIndex = 5;
			this.otherLanguagesLabel.Text = "En espagnol et en anglais :";
			// 
			// txtVersion
			// 
			this.versionLabel.Location = new System.Drawing.Point(8, 22);
			this.versionLabel.Name = "txtVersion";
			this.versionLabel.Size = new System.Drawing.Size(192, 15);
			this.versionLabel.TabIndex = 3;
			this.versionLabel.Text = "Version 1.10";
			// 
			// txtCopyright
			// 
			this.copyrightLabel.Location = new System.Drawing.Point(8, 52);
			this.copyrightLabel.Name = "txtCopyright";
			this.copyrightLabel.Size = new System.Drawing.Size(200, 22);
			this.copyrightLabel.TabIndex = 2;
			this.copyrightLabel.Text = "Copyright Alain Martin 1997-2007";
			// 
			// txtAuteur
			// 
			this.authorLabel.Location = new System.Drawing.Point(8, 37);
			this.authorLabel.Name = "txtAuteur";
			this.authorLabel.Size = new System.Drawing.Size(100, 15);
			this.authorLabel.TabIndex = 0;
			this.authorLabel.Text = "Alain Martin";
			// 
			// pictureBox1
			// 
			this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.logoPictureBox.Location = new System.Drawing.Point(144, 16);
			this.logoPictureBox.Name = "pictureBox1";
			this.logoPictureBox.Size = new System.Drawing.Size(192, 129);
			this.logoPictureBox.TabIndex = 0;
			this.logoPictureBox.TabStop = false;
			// 
			// label4
			// 
			this.internetLabel.Location = new System.Drawing.Point(8, 22);
			this.internetLabel.Name = "label4";
			this.internetLabel.Size = new System.Drawing.Size(192, 30);
			this.internetLabel.TabIndex = 2;
			this.internetLabel.Text = "Pour retrouver PriteNor sur Internet :";
			// 
			// groupBox1
			// 
			this.authorGroupBox.Controls.Add(this.versionLabel);
			this.authorGroupBox.Controls.Add(this.copyrightLabel);
			this.authorGroupBox.Controls.Add(this.authorLabel);
			this.authorGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.authorGroupBox.Location = new System.Drawing.Point(16, 160);
			this.authorGroupBox.Name = "groupBox1";
			this.authorGroupBox.Size = new System.Drawing.Size(216, 82);
			this.authorGroupBox.TabIndex = 1;
			this.authorGroupBox.TabStop = false;
			this.authorGroupBox.Text = "L\'auteur";
			// 
			// groupBox2
			// 
			this.internetGroupBox.Controls.Add(this.otherLanguagesLabel);
			this.internetGroupBox.Controls.Add(this.englishLinkLabel);
			this.internetGroupBox.Controls.Add(this.spanishLinkLabel);
			this.internetGroupBox.Controls.Add(this.internetLabel);
			this.internetGroupBox.Controls.Add(this.frenchLinkLabel);
			this.internetGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.internetGroupBox.Location = new System.Drawing.Point(240, 160);
			this.internetGroupBox.Name = "groupBox2";
			this.internetGroupBox.Size = new System.Drawing.Size(232, 160);
			this.internetGroupBox.TabIndex = 3;
			this.internetGroupBox.TabStop = false;
			this.internetGroupBox.Text = "Internet";
			// 
			// button1
			// 
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.okButton.Location = new System.Drawing.Point(200, 328);
			this.okButton.Name = "button1";
			this.okButton.Size = new System.Drawing.Size(75, 21);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "&OK";
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// groupBox3
			// 
			this.registrationGroupBox.Controls.Add(this.registrationTextBox);
			this.registrationGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.registrationGroupBox.Location = new System.Drawing.Point(16, 248);
			this.registrationGroupBox.Name = "groupBox3";
			this.registrationGroupBox.Size = new System.Drawing.Size(216, 72);
			this.registrationGroupBox.TabIndex = 4;
			this.registrationGroupBox.TabStop = false;
			this.registrationGroupBox.Text = "Enregistrement";
			// 
			// txtEnregistrement
			// 
			this.registrationTextBox.BackColor = System.Drawing.SystemColors.Control;
			this.registrationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.registrationTextBox.Location = new System.Drawing.Point(8, 16);
			this.registrationTextBox.Name = "txtEnregistrement";
			this.registrationTextBox.ReadOnly = true;
			this.registrationTextBox.Size = new System.Drawing.Size(200, 48);
			this.registrationTextBox.TabIndex = 0;
			this.registrationTextBox.Text = "richTextBox1";
			// 
			// APropos
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(482, 360);
			this.ControlBox = false;
			this.Controls.Add(this.registrationGroupBox);
			this.Controls.Add(this.internetGroupBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.authorGroupBox);
			this.Controls.Add(this.logoPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "APropos";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "À propos du conjugueur...";
			this.authorGroupBox.ResumeLayout(false);
			this.internetGroupBox.ResumeLayout(false);
			this.registrationGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
    private void OkButton_Click(object sender, System.EventArgs e)
    {
      Close();
    }
		private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LinkLabel lb = (LinkLabel)sender;
			// The link's visible text is also the target passed to Process.Start, so editing a
			// link's Text changes where it goes.
			Process.Start(lb.Text);
		}
  }
}
