/*
 * Shows a dialog listing the verbs that share the conjugation of the engine's current verb, and
 * lets the user pick one. The engine comes in through the constructor, and the list stays empty
 * until FillList is called. Choosing an entry with Conjuguer, a double-click or Enter passes it to
 * the engine through SetVerb and closes the dialog with OK. Fermer or Escape closes it with
 * Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace A0
{
	public class SimilarVerbsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnFermer;
		private System.Windows.Forms.Button btnConjuguer;
		private System.Windows.Forms.ListBox vbList;
		private System.Windows.Forms.Label label1;

		private PriteNor.ConjugationEngine conjugueur;

		public SimilarVerbsForm(PriteNor.ConjugationEngine conj)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			conjugueur = conj;
		}

		public void FillList( )
		{
			// An empty verb only changes the label and returns, so the list keeps whatever it held
			// before.
			if (conjugueur.GetVerb() == "")
			{
				label1.Text = "Pas de verbe";
				return;
			}
			label1.Text = "Voici une liste des verbes ayant la même conjugaison que " + conjugueur.GetVerb();

			// Clearing first means calling this again does not add the same verbs twice.
			vbList.Items.Clear();
			foreach (string verbe in conjugueur.GetSimilarVerbs())
			{
				// Empty entries are left out of the list.
				if(verbe != null && verbe != "")
				vbList.Items.Add(verbe);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.vbList = new System.Windows.Forms.ListBox();
			this.btnConjuguer = new System.Windows.Forms.Button();
			this.btnFermer = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 40);
			this.label1.TabIndex = 2;
			this.label1.Text = "Voici une liste des verbes ayant la même conjugaison que VERBE   ";
			// 
			// vbList
			// 
			this.vbList.Location = new System.Drawing.Point(24, 48);
			this.vbList.Name = "vbList";
			this.vbList.Size = new System.Drawing.Size(184, 212);
			this.vbList.TabIndex = 3;
			this.vbList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vbList_KeyPress);
			this.vbList.DoubleClick += new System.EventHandler(this.vbList_DoubleClick);
			// 
			// btnConjuguer
			// 
			this.btnConjuguer.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnConjuguer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnConjuguer.Location = new System.Drawing.Point(136, 272);
			this.btnConjuguer.Name = "btnConjuguer";
			this.btnConjuguer.TabIndex = 1;
			this.btnConjuguer.Text = "&Conjuguer";
			this.btnConjuguer.Click += new System.EventHandler(this.btnConjuguer_Click);
			// 
			// btnFermer
			// 
			this.btnFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnFermer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFermer.Location = new System.Drawing.Point(24, 272);
			this.btnFermer.Name = "btnFermer";
			this.btnFermer.TabIndex = 0;
			this.btnFermer.Text = "&Fermer";
			// 
			// FormVerbeSimilaire
			// 
			this.AcceptButton = this.btnConjuguer;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnFermer;
			this.ClientSize = new System.Drawing.Size(234, 304);
			this.ControlBox = false;
			this.Controls.Add(this.vbList);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnConjuguer);
			this.Controls.Add(this.btnFermer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormVerbeSimilaire";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Verbes à conjugaison similaire";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnConjuguer_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception SetVerb throws turns the button's OK result into Cancel.
				conjugueur.SetVerb( (string) vbList.SelectedItem );
			}
			catch (System.Exception )
			{
				DialogResult = DialogResult.Cancel;
			}
		}

		private void vbList_DoubleClick(object sender, System.EventArgs e)
		{
			// Unlike the button handler, this one does not catch errors from SetVerb.
			conjugueur.SetVerb( (string) vbList.SelectedItem );
			DialogResult = DialogResult.OK;
		}

		private void vbList_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Character 13 is the Enter key.
			if(e.KeyChar == 13)
			{
				conjugueur.SetVerb( (string) vbList.SelectedItem );
				DialogResult = DialogResult.OK;
			}
		}
	}
}
