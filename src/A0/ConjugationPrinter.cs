namespace A0 {
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// Prints the current verb's conjugation table on a single page. All layout state lives in
    /// fields because the PrintPage handler and its helpers share one vertical cursor.
    /// </summary>
    public class ConjugationPrinter {
       private PriteNor.ConjugationEngine conjugator;
       private UserSettings config;
       private Font lineFont;
       private Font modeFont;
       private Font tenseFont;
       private int layout;

       private float left;
       private float lineHeight;
       private float modeHeight;

       private float tenseHeight;
       private float currentY;
       private float columnY;
       private float width;
       private Graphics graphics;
       private PrintDocument document;
       private PrintDialog printDialog;

       public ConjugationPrinter (PriteNor.ConjugationEngine conj, UserSettings conjConfig) {
          this.conjugator = conj;
          this.config = conjConfig;
          this.lineFont = new Font ("Arial", 8f);
          this.modeFont = new Font ("Arial", 16f);
          this.tenseFont = new Font ("Arial", 12f, FontStyle.Bold);
          this.document = new PrintDocument();
          this.document.PrintPage += new PrintPageEventHandler(this.PrintPage);
          this.printDialog = new PrintDialog ();
          this.printDialog.Document = this.document;
       }

       /// <summary>
       /// Shows the print dialog and calls Print once: the printer settings carry the number of
       /// copies requested there. Any exception, including one from the printer, is shown in a
       /// message box instead of being thrown.
       /// </summary>
       public void Print () {
          try {
             if (this.printDialog.ShowDialog () != DialogResult.Cancel) {
                this.document.Print ();
             }
          } catch (Exception e) {
             MessageBox.Show (e.Message);
          }
       }

       /// <summary>
       /// Previews the same PrintDocument. Unless the preview dialog is cancelled, it then prints
       /// once with the current printer settings and no print dialog.
       /// </summary>
       public void Preview (Icon icon) {
          try {
             PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog ();
             printPreviewDialog.Document = this.document;
             printPreviewDialog.Icon = icon;
             printPreviewDialog.Text = "Aperçu d'impression";
             if (printPreviewDialog.ShowDialog () != DialogResult.Cancel) {
                this.document.Print ();
             }
             printPreviewDialog.Dispose ();
          } catch (Exception e) {
             MessageBox.Show (e.Message);
          }
       }

       /// <summary>
       /// Puts a blank line above the mode heading, then moves the cursor down by the heading
       /// font's height.
       /// </summary>
       private void DrawMode (int mode) {
          this.currentY += this.lineHeight;
          this.graphics.DrawString (this.conjugator.GetModeName (mode), this.modeFont, Brushes.Black, this.left, this.currentY, new StringFormat ());
          this.currentY += this.modeHeight;
       }

       /// <summary>
       /// Draws two mode headings side by side. The second one starts at half the margin width.
       /// </summary>
       private void DrawTwoModes (int mode, int mode2) {
          float col1 = this.left;
          float col2 = col1 + (this.width / 2f);
          this.currentY += this.lineHeight;
          this.graphics.DrawString (this.conjugator.GetModeName (mode), this.modeFont, Brushes.Black, col1, this.currentY, new StringFormat ());
          this.graphics.DrawString (this.conjugator.GetModeName (mode2), this.modeFont, Brushes.Black, col2, this.currentY, new StringFormat ());
          this.currentY += this.modeHeight;
       }

       /// <summary>
       /// Draws up to four tense headings in quarter-width columns. For example, a margin width of
       /// 600 puts the columns at left, left+150, left+300 and left+450. A value of -1 leaves its
       /// column empty but still keeps its slot.
       /// </summary>
       private void DrawTenseNames (int t1, int t2, int t3, int t4) {
          this.currentY += this.lineHeight;
          float col1 = this.left;
          float col2 = col1 + (this.width / 4f);
          float col3 = col2 + (this.width / 4f);
          float col4 = col3 + (this.width / 4f);

          if (t1 != -1) {
             this.graphics.DrawString (this.conjugator.GetPartialTenseName (t1), this.tenseFont, Brushes.Black, col1, this.currentY, new StringFormat ());
          }
          if (t2 != -1) {
             this.graphics.DrawString (this.conjugator.GetPartialTenseName (t2), this.tenseFont, Brushes.Black, col2, this.currentY, new StringFormat ());
          }
          if (t3 != -1) {
             this.graphics.DrawString (this.conjugator.GetPartialTenseName (t3), this.tenseFont, Brushes.Black, col3, this.currentY, new StringFormat ());
          }
          if (t4 != -1) {
             this.graphics.DrawString (this.conjugator.GetPartialTenseName (t4), this.tenseFont, Brushes.Black, col4, this.currentY, new StringFormat ());
          }
          this.currentY += this.tenseHeight;
       }

       /// <summary>
       /// Only a column drawn with cur set to true moves currentY down. The other columns draw from
       /// the same starting Y and are then ignored. Normally that column is t1. When t4 is 255,
       /// which prints five forms, t4 is drawn last with cur set to true, so the cursor moves past
       /// it instead of past t1.
       /// </summary>
       private void DrawTenses (int t1, int t2, int t3, int t4) {
          float col1 = this.left;
          float col2 = col1 + (this.width / 4f);
          float col3 = col2 + (this.width / 4f);
          float col4 = col3 + (this.width / 4f);
          bool flag = t4 == 255;
          bool flag2 = !flag;
          this.DrawTense (t2, col2, false);
          this.DrawTense (t3, col3, false);
          if (!flag) {
             this.DrawTense (t4, col4, flag);
          }
          this.DrawTense (t1, col1, flag2);
          if (flag == true) {
             this.DrawTense (t4, col4, flag);
          }
       }

       /// <summary>
       /// Every column starts at currentY and walks columnY down one line per form. Any number of
       /// persons can follow, depending on the tense value.
       /// </summary>
       private void DrawTense (int t, float col, bool cur) {
          if (t == -1) {
             return;
          }
          this.columnY = this.currentY;
          // These two tense values print only persons 1, 3 and 4.
          if ((t == 0x2a) || (t == 0x8e)) {
             this.DrawForm (t, 1, col);
             this.DrawForm (t, 3, col);
             this.DrawForm (t, 4, col);
          } else if ((t == 0x2e) || (t == 0xfd) || (t == 0xfe) || (t == 0xfb) || (t == 0xfc)) {
             this.DrawForm (t, 0, col);
          } else {
             // 0xff is not a tense of its own. It stacks person 0 of five separate tense values in
             // one column.
             if (t == 0xff) {
                this.DrawForm (0x2d, 0, col);
                this.DrawForm (0xf7, 0, col);
                this.DrawForm (0xf8, 0, col);
                this.DrawForm (0xf9, 0, col);
                this.DrawForm (250, 0, col);
             } else {
                for (int i = 0; i <= 5; i++) {
                   this.DrawForm (t, i, col);
                }
             }
          }

          // Moves the shared cursor to the bottom of this column so that the next row starts below
          // it.
          if (cur == true) {
             this.currentY = this.columnY;
          }
       }

       /// <summary>
       /// Draws one person's form at the column's running Y and advances it by one line.
       /// </summary>
       private void DrawForm (int t, int pers, float col) {
          this.graphics.DrawString (this.conjugator.Conjugate (t, pers), this.lineFont, Brushes.Black, col, this.columnY, new StringFormat ());
          this.columnY += this.lineHeight;
       }

       /// <summary>
       /// Builds the whole table from the top margin. HasMorePages is always false, so anything
       /// past the bottom margin is not printed.
       /// </summary>
       private void PrintPage (object sender, PrintPageEventArgs ev) {
          this.left = ev.MarginBounds.Left;
          float y = ev.MarginBounds.Top;
          this.lineHeight = this.lineFont.GetHeight (ev.Graphics);
          this.modeHeight = this.modeFont.GetHeight (ev.Graphics);
          this.tenseHeight = this.tenseFont.GetHeight (ev.Graphics);
          this.width = (float) ev.MarginBounds.Width;
          // When GetComplet is true, it overrides the configured layout and forces layout 2.
          this.layout = this.config.GetDetail ();
          if (this.config.GetComplet ()) {
             this.layout = 2;
          }

          this.graphics = ev.Graphics;

          App.Splash.StartupSplash images = new App.Splash.StartupSplash ();
          // The image takes two thirds of the margin width. For example, width 600 gives 400. It
          // is centred on the full page width, not on the margins. Its height is the image's own
          // pixel height, unscaled.
          int wImage = ((int) this.width) * 2 / 3;
          int hImage = images.GetLogoImage ().Height;
          int x = (ev.PageBounds.Width - wImage) / 2;

          this.graphics.DrawImage (images.GetLogoImage (), x, y, (float) wImage, (float) hImage);
          this.currentY = y + hImage + this.lineHeight;

          string str = "Verbe : " + this.conjugator.GetVerb () + " " + this.conjugator.GetGroupName ();
          // Centres the verb title within the margins by measuring it in the mode font.
          float col = this.left + ((this.width - this.graphics.MeasureString (str, this.modeFont).Width) / 2f);
          this.graphics.DrawString (str, this.modeFont, Brushes.Black, col, this.currentY, new StringFormat ());
          this.currentY += this.modeHeight + this.lineHeight;
          // The first two rows of tenses are the same in every layout. Only the rows that follow
          // depend on the layout value.
          this.DrawMode (300);
          this.DrawTenseNames (400, 0x192, 0x194, 0x196);
          this.DrawTenses (0, 6, 12, 0x12);
          this.DrawTenseNames (0x191, 0x193, 0x195, 0x197);
          this.DrawTenses (100, 0x6a, 0x70, 0x76);
          if (this.layout == 2) {
             this.DrawMode (0x12d);
             this.DrawTenseNames (400, 0x198, 0x192, 0x193);
             this.DrawTenses (0x18, 0x7c, 30, 130);
             this.DrawMode (0x12e);
             this.DrawTenseNames (400, 0x199, 0x19a, -1);
             this.DrawTenses (0x24, 0x88, 0x89, -1);
             this.DrawTwoModes (0x12f, 0x130);
             this.DrawTenseNames (400, 0x198, 400, 0x198);
             this.DrawTenses (0x2a, 0x8e, 0x2e, 0xff);
             this.DrawTwoModes (0x131, 0x132);
             this.DrawTenseNames (400, 0x198, 400, 0x198);
             this.DrawTenses (0xfd, 0xfe, 0xfb, 0xfc);
          } else if (this.layout == 1) {
             this.DrawMode (0x12d);
             this.DrawTenseNames (400, 0x198, 0x192, 0x193);
             this.DrawTenses (0x18, 0x7c, 30, 130);
             this.DrawTwoModes (0x12e, 0x12f);
             this.DrawTenseNames (400, 0x199, 400, -1);
             this.DrawTenses (0x24, 0x88, 0x2a, -1);
             this.DrawTwoModes (0x132, 0x130);
             this.DrawTenseNames (400, 0x198, 400, 0x198);
             this.DrawTenses (0xfb, 0xfc, 0x2e, 0xff);
             this.DrawMode (0x131);
             this.DrawTenseNames (400, 0x198, -1, -1);
             this.DrawTenses (0xfd, 0xfe, -1, -1);
          } else {
             this.DrawTwoModes (0x12d, 0x12e);
             this.DrawTenseNames (400, 0x198, 400, 0x199);
             this.DrawTenses (0x18, 0x7c, 0x24, 0x88);
             this.DrawTwoModes (0x12f, 0x130);
             this.DrawTenseNames (400, -1, 400, 0x198);
             this.DrawTenses (0x2a, -1, 0x2e, 0xff);
             this.DrawTwoModes (0x131, 0x132);
             this.DrawTenseNames (400, 0x198, 400, 0x198);
             this.DrawTenses (0xfd, 0xfe, 0xfb, 0xfc);
          }

          ev.HasMorePages = false;
          images = null;
       }
    }
}
