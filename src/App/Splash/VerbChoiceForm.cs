/*
 * Presents a modal list of verb suggestions that the caller fills through the public verbListBox,
 * then reports the choice through DialogResult and SelectedVerb. Each button carries its own
 * DialogResult, so a click records the selection and closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Splash
{
  /// <summary>
  /// Fenêtre des propositions de verbes
  /// </summary>
  public class VerbChoiceForm : System.Windows.Forms.Form
  {
	  private System.Windows.Forms.Label suggestionLabel;
	  private System.Windows.Forms.Label notFoundLabel;
	  private System.Windows.Forms.Button ignoreButton;
	  private System.Windows.Forms.PictureBox pictureBox;
	  private System.Windows.Forms.Button okButton;
	  private System.Windows.Forms.Button cancelButton;
	  public System.Windows.Forms.ListBox verbListBox;
    public string SelectedVerb;
    /// <summary>
    /// Constructeur de la fenetre de proposition de verbe
    /// </summary>
    public VerbChoiceForm()
    {
			InitializeComponent();
    }

		/// <summary>
		/// Fonction de gestion du code généré par l'éditeur de fenetre
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VerbChoiceForm));
			this.verbListBox = new System.Windows.Forms.ListBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.ignoreButton = new System.Windows.Forms.Button();
			this.notFoundLabel = new System.Windows.Forms.Label();
			this.suggestionLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// vbList
			// 
			this.verbListBox.Location = new System.Drawing.Point(40, 88);
			this.verbListBox.Name = "vbList";
			this.verbListBox.Size = new System.Drawing.Size(184, 134);
			this.verbListBox.TabIndex = 0;
			this.verbListBox.KeyPress += new KeyPressEventHandler(this.VerbListBox_KeyPress);
			this.verbListBox.DoubleClick += new System.EventHandler(this.VerbListBox_DoubleClick);
			// 
			// btn_annuler
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cancelButton.Location = new System.Drawing.Point(96, 232);
			this.cancelButton.Name = "btn_annuler";
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "&Annuler";
			this.cancelButton.Click += new System.EventHandler(this.Button_Click);
			// 
			// btn_OK
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.okButton.Location = new System.Drawing.Point(184, 232);
			this.okButton.Name = "btn_OK";
			this.okButton.TabIndex = 3;
			this.okButton.Text = "&OK";
			this.okButton.Click += new System.EventHandler(this.Button_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox.Location = new System.Drawing.Point(0, 8);
			this.pictureBox.Name = "pictureBox1";
			this.pictureBox.Size = new System.Drawing.Size(104, 72);
			this.pictureBox.TabIndex = 4;
			this.pictureBox.TabStop = false;
			// 
			// btn_conjugue
			// 
			this.ignoreButton.AccessibleDescription = "";
			this.ignoreButton.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.ignoreButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ignoreButton.Location = new System.Drawing.Point(8, 232);
			this.ignoreButton.Name = "btn_conjugue";
			this.ignoreButton.TabIndex = 1;
			this.ignoreButton.Text = "&Ignorer";
			this.ignoreButton.Click += new System.EventHandler(this.Button_Click);
			// 
			// label1
			// 
			this.notFoundLabel.Location = new System.Drawing.Point(104, 8);
			this.notFoundLabel.Name = "label1";
			this.notFoundLabel.Size = new System.Drawing.Size(144, 16);
			this.notFoundLabel.TabIndex = 0;
			this.notFoundLabel.Text = "Ce verbe n\'existe pas.";
			// 
			// label2
			// 
			this.suggestionLabel.Location = new System.Drawing.Point(104, 32);
			this.suggestionLabel.Name = "label2";
			this.suggestionLabel.Size = new System.Drawing.Size(152, 40);
			this.suggestionLabel.TabIndex = 2;
			this.suggestionLabel.Text = "Voici une liste des verbes se rapprochant le plus :";
			// 
			// FormVerbeChoix
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(272, 262);
			this.ControlBox = false;
			this.Controls.Add(this.ignoreButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.suggestionLabel);
			this.Controls.Add(this.verbListBox);
			this.Controls.Add(this.notFoundLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MinimizeBox = false;
			this.Name = "FormVerbeChoix";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Proposition de verbes...";
			this.Load += new System.EventHandler(this.VerbChoiceForm_Load);
			this.ResumeLayout(false);
		}

		private void VerbChoiceForm_Load(object sender, System.EventArgs e)
    {
    }
    private void Button_Click(object sender, System.EventArgs e)
    {
      // This also runs for Ignorer and Annuler, so callers must check DialogResult. With nothing
      // selected, SelectedItem is null and so is SelectedVerb.
      SelectedVerb = (string)verbListBox.SelectedItem;
    }
    private void VerbListBox_DoubleClick(object sender, System.EventArgs e)
    {
      SelectedVerb = (string)verbListBox.SelectedItem;
      DialogResult = DialogResult.OK;
    }
    private void VerbListBox_KeyPress(object sender, KeyPressEventArgs e) 
    {
      // Enter (char 13) confirms the highlighted verb like a double-click, and setting
      // DialogResult closes the modal form.
      if( e.KeyChar == (char)13)
      {
        SelectedVerb = (string)verbListBox.SelectedItem;
        DialogResult = DialogResult.OK;
      }
    }
	}
}
