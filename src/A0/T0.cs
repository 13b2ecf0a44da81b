/*
 * Shows a registration dialog that takes a name and a numeric code and passes them to
 * codeVerifier.C21. When C21 returns true, both values are stored in the registry under
 * HKCU\Software\PriteNor and in PriteNorCode.ini. Pressing Enter in either box or clicking OK runs
 * ValidateCode, and each failure ends in a message box rather than an exception.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace A0
{
	public class T0 : Form
	{

		private Label labelInfo;
		private Button buttonOk;
		private TextBox textCode;
		private TextBox textNom;
		private GroupBox groupNom;
		private GroupBox groupCode;
		private V0 codeVerifier;

		public T0()
		{
			this.InitializeComponent();
			this.codeVerifier = new V0();
		}

		private void SaveRegistration(string val_dn, string val_dc)
		{
			try
			{
				RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
				// OpenSubKey returns null when the key is missing, so SetValue then throws and the
				// error box appears; the key is not created here.
				RegistryKey registryKeys = currentUser.OpenSubKey("Software\\PriteNor", true);
				registryKeys.SetValue("dn", val_dn);
				registryKeys.SetValue("dc", val_dc);
				MessageBox.Show("Félicitation pour votre achat.\n\rLe Conjugueur est maintenant enregistré.", "Enregistrement", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception)
			{
				MessageBox.Show("Impossible d'accéder à la base de registre pour l'enregistrement.\nVeuillez contacter l'administrateur de votre machine.", "Enregistrement", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Runs even after a registry failure, so the two stores succeed or fail independently;
			// the relative path resolves against the current working directory.
			try
			{
				StreamWriter streamWriter = new StreamWriter("PriteNorCode.ini");
				streamWriter.WriteLine("[PriteNorCode]");
				streamWriter.WriteLine("dn=" + val_dn);
				streamWriter.WriteLine("dc=" + val_dc);
				streamWriter.WriteLine("dj=xx");
				streamWriter.WriteLine("dm=xx");
				streamWriter.WriteLine("da=xx");
				streamWriter.Close();
			}
			catch (Exception)
			{
				MessageBox.Show("Impossible d'écrire le code d'enregistrement sur le disque.\nVeuillez contacter l'administrateur de votre machine.", "Enregistrement", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ShowInvalidCode()
		{
			MessageBox.Show("Ce code n'est pas valide.", "Enregistrement", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void ValidateCode()
		{
			string text = this.textNom.Text;
			string str = this.textCode.Text;
			try
			{
				// int.Parse throws on empty, non-numeric or out-of-range text, which lands in the
				// catch and shows the same invalid-code message.
				if (!this.codeVerifier.C21(text, int.Parse(str)))
				{
					this.ShowInvalidCode();
				}
				else
				{
					this.SaveRegistration(text, str);
				}
			}
			catch (Exception)
			{
				this.ShowInvalidCode();
			}
		}

		private void InitializeComponent()
		{
			this.groupNom = new GroupBox();
			this.groupCode = new GroupBox();
			this.textNom = new TextBox();
			this.textCode = new TextBox();
			this.buttonOk = new Button();
			this.labelInfo = new Label();
			this.groupNom.SuspendLayout();
			this.groupCode.SuspendLayout();
			base.SuspendLayout();
			this.groupNom.Controls.Add(this.textNom);
			this.groupNom.Location = new System.Drawing.Point(16, 64);
			this.groupNom.Name = "groupBox1";
			this.groupNom.Size = new System.Drawing.Size(160, 56);
			this.groupNom.TabIndex = 0;
			this.groupNom.TabStop = false;
			this.groupNom.Text = "Votre nom :";
			this.groupCode.Controls.Add(this.textCode);
			this.groupCode.Location = new System.Drawing.Point(16, 128);
			this.groupCode.Name = "groupBox2";
			this.groupCode.Size = new System.Drawing.Size(160, 56);
			this.groupCode.TabIndex = 1;
			this.groupCode.TabStop = false;
			this.groupCode.Text = "Code d'enregistrement :";
			this.textNom.Location = new System.Drawing.Point(8, 24);
			this.textNom.Name = "textNom";
			this.textNom.Size = new System.Drawing.Size(144, 20);
			this.textNom.TabIndex = 0;
			this.textNom.Text = "";
			this.textNom.KeyPress += new KeyPressEventHandler(this.OnTextKeyPress);
			this.textCode.Location = new System.Drawing.Point(8, 24);
			this.textCode.Name = "textCode";
			this.textCode.Size = new System.Drawing.Size(144, 20);
			this.textCode.TabIndex = 1;
			this.textCode.Text = "";
			this.textCode.KeyPress += new KeyPressEventHandler(this.OnTextKeyPress);
			this.buttonOk.DialogResult = DialogResult.OK;
			this.buttonOk.FlatStyle = FlatStyle.System;
			this.buttonOk.Location = new System.Drawing.Point(56, 200);
			this.buttonOk.Name = "button1";
			this.buttonOk.TabIndex = 2;
			this.buttonOk.Text = "&OK";
			this.buttonOk.Click += new EventHandler(this.OnOkClick);
			this.labelInfo.Location = new System.Drawing.Point(16, 16);
			this.labelInfo.Name = "label1";
			this.labelInfo.Size = new System.Drawing.Size(168, 40);
			this.labelInfo.TabIndex = 3;
			this.labelInfo.Text = "Entrez votre nom et le code que vous avez reçu ci-dessous :";
			base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			base.ClientSize = new System.Drawing.Size(192, 238);
			base.ControlBox = false;
			base.Controls.Add(this.labelInfo);
			base.Controls.Add(this.buttonOk);
			base.Controls.Add(this.groupCode);
			base.Controls.Add(this.groupNom);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "FormRegister";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Enregistrement";
			this.groupNom.ResumeLayout(false);
			this.groupCode.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			this.ValidateCode();
		}

		private void OnTextKeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter runs the check and then sets DialogResult, which closes the dialog whether or
			// not the code was accepted.
			if (e.KeyChar == '\u000D')
			{
				this.ValidateCode();
				base.DialogResult = DialogResult.OK;
			}
		}
	}
}
