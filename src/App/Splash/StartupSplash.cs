/*
 * Builds a borderless, 80%-opaque, screen-centred window, kept off the taskbar, showing a logo
 * loaded from the form's resources above a loading label.
 */
using System.Drawing;
using System.Windows.Forms;
namespace App.Splash
{
    public class StartupSplash : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label loadingLabel;
        private System.Windows.Forms.PictureBox logoPictureBox;
        public StartupSplash() { InitializeComponent(); }
        /// <summary>
        /// Returns the image that InitializeComponent loaded under the resource key
        /// "pictureBox1.Image".
        /// </summary>
        public System.Drawing.Image GetLogoImage() { return logoPictureBox.Image; }
        private void InitializeComponent()
        {
            System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(StartupSplash));
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.loadingLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.logoPictureBox.Image = ((System.Drawing.Image)(res.GetObject("pictureBox1.Image")));
            this.logoPictureBox.Location = new System.Drawing.Point(16, 8);
            this.logoPictureBox.Name = "pictureBox1";
            this.logoPictureBox.Size = new System.Drawing.Size(192, 136);
            this.logoPictureBox.TabIndex = 0;
            this.logoPictureBox.TabStop = false;
            // 
            // label1
            // 
            this.loadingLabel.Location = new System.Drawing.Point(16, 144);
            this.loadingLabel.Name = "label1";
            this.loadingLabel.Size = new System.Drawing.Size(208, 23);
            this.loadingLabel.TabIndex = 1;
            this.loadingLabel.Text = "Chargement du Conjugueur en cours...";
            // 
            // FormDemarrage
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(224, 168);
            this.Controls.Add(this.loadingLabel);
            this.Controls.Add(this.logoPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormDemarrage";
            this.Opacity = 0.8;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.ResumeLayout(false);
        }
    }
}
