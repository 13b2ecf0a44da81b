/*
 * Shows the near future and recent past of a verb side by side in two read-only rich text boxes
 * under a title, with one OK button that closes the dialog.
 */
namespace A0
{
	public class NearTensesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RichTextBox textePasseProche;
		private System.Windows.Forms.Label labelTitre;
		private System.Windows.Forms.Button boutonOk;
		private System.Windows.Forms.RichTextBox texteFuturProche;
		
		public NearTensesForm()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Both arguments must be valid RTF, since they are assigned to the Rtf property.
		/// </summary>
		public void SetTexts(System.String futurProche, System.String passeProche)
		{
			// Both boxes are read-only, so this method is the only way the shown code changes
			// their text.
			texteFuturProche.Rtf = futurProche;
			textePasseProche.Rtf = passeProche;
		}
		
		private void InitializeComponent()
		{
			texteFuturProche = new System.Windows.Forms.RichTextBox();
			boutonOk = new System.Windows.Forms.Button();
			labelTitre = new System.Windows.Forms.Label();
			textePasseProche = new System.Windows.Forms.RichTextBox();
			SuspendLayout();
			texteFuturProche.Location = new System.Drawing.Point(8, 48);
			texteFuturProche.Name = "text_FUTUR_PROCHE";
			texteFuturProche.ReadOnly = true;
			texteFuturProche.Size = new System.Drawing.Size(200, 120);
			texteFuturProche.TabIndex = 1;
			texteFuturProche.Text = "FUTUR_PROCHE";
			boutonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			boutonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			boutonOk.Location = new System.Drawing.Point(176, 176);
			boutonOk.Name = "button1";
			boutonOk.TabIndex = 0;
			boutonOk.Text = "&OK";
			labelTitre.Font = new System.Drawing.Font("Arial", 24f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			labelTitre.Location = new System.Drawing.Point(96, 8);
			labelTitre.Name = "label1";
			labelTitre.Size = new System.Drawing.Size(256, 32);
			labelTitre.TabIndex = 3;
			labelTitre.Text = "Les temps proches";
			labelTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			textePasseProche.Location = new System.Drawing.Point(216, 48);
			textePasseProche.Name = "text_PASSE_PROCHE";
			textePasseProche.ReadOnly = true;
			textePasseProche.Size = new System.Drawing.Size(200, 120);
			textePasseProche.TabIndex = 2;
			textePasseProche.Text = "PASSE_PROCHE";
			AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			ClientSize = new System.Drawing.Size(434, 208);
			ControlBox = false;
			Controls.Add(labelTitre);
			Controls.Add(textePasseProche);
			Controls.Add(texteFuturProche);
			Controls.Add(boutonOk);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Name = "FormTempsProches";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Temps proches";
			ResumeLayout(false);
		}
	}
}
