/*
 * Prints one verb's conjugation on a single page, either straight through a print dialog or from
 * an on-screen preview. Both routes drive the same PrintDocument. Its PrintPage handler draws a
 * logo, a heading with the verb and its group name, then rows of mode and tense headings with
 * columns of forms fetched from the conjugation engine. The drawing helpers read page state that
 * PrintPage stores in fields (graphics, margins, font heights and two running y positions), so
 * they work only while a page is being drawn.
 */
namespace A0 {
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// The engine, settings, fonts, document and dialogs are kept across prints, while the fields
    /// from left to graphics are rewritten at the start of every PrintPage call.
    /// </summary>
    public class ConjugationPrinter {
       private PriteNor.ConjugationEngine conjugator;
       private UserSettings config;
       private Font lineFont;
       private Font modeFont;
       private Font tenseFont;
       /// <summary>
       /// Any value other than DETAIL_COMPLET or DETAIL_NORMAL falls through to the third
       /// arrangement in PrintPage.
       /// </summary>
       private int layout;

       private float left;
       private float lineHeight;
       private float modeHeight;

       private float tenseHeight;
       /// <summary>
       /// Top of the next row: headings advance it, and a block of forms moves it only through the
       /// DrawTense call made with cur true.
       /// </summary>
       private float currentY;
       private float columnY;
       private float width;
       private Graphics graphics;
       private PrintDocument document;
       private PrintDialog printDialog;

       /// <summary>
       /// The print dialog is bound to the same document, so the printer and copies chosen there
       /// apply when document.Print runs.
       /// </summary>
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
       /// Preview pages come from the same PrintPage handler. Closing the preview with anything but
       /// Cancel prints the document with its current settings and does not show the print dialog.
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

       private void DrawMode (int mode) {
          this.currentY += this.lineHeight;
          this.graphics.DrawString (this.conjugator.GetModeName (mode), this.modeFont, Brushes.Black, this.left, this.currentY, new StringFormat ());
          this.currentY += this.modeHeight;
       }

       /// <summary>
       /// The second name starts at the middle of the margin area, so with a width of 600 the names
       /// start at left and left + 300.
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
       /// The four columns are a quarter of the width apart, so a width of 600 gives left, +150,
       /// +300 and +450. A value of -1 leaves its column blank, but the row height is still added
       /// so the forms below stay aligned.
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
       /// Every column starts at the same currentY, because DrawTense resets columnY from it and
       /// only the call with cur true changes it. That call comes last, so its column sets where
       /// the next row begins. Normally this is column 1. When t4 is 255 it is column 4, whose five
       /// stacked forms are taller than column 1 in those rows (three lines for 42, one for 251).
       /// </summary>
       private void DrawTenses (int t1, int t2, int t3, int t4) {
          float col1 = this.left;
          float col2 = col1 + (this.width / 4f);
          float col3 = col2 + (this.width / 4f);
          float col4 = col3 + (this.width / 4f);
          bool fiveForms = t4 == 255;
          this.DrawTense (t2, col2, false);
          this.DrawTense (t3, col3, false);
          if (!fiveForms) {
             this.DrawTense (t4, col4, false);
          }
          this.DrawTense (t1, col1, !fiveForms);
          if (fiveForms) {
             this.DrawTense (t4, col4, true);
          }
       }

       /// <summary>
       /// The number of lines depends on t: person indices 1, 3 and 4 for 42 and 142, index 0 alone
       /// for 46 and 251 to 254, five lines for 255, and indices 0 to 5 otherwise.
       /// </summary>
       private void DrawTense (int t, float col, bool cur) {
          if (t == -1) {
             return;
          }
          this.columnY = this.currentY;
          if ((t == 42) || (t == 142)) {
             this.DrawForm (t, 1, col);
             this.DrawForm (t, 3, col);
             this.DrawForm (t, 4, col);
          } else if ((t == 46) || (t == 253) || (t == 254) || (t == 251) || (t == 252)) {
             this.DrawForm (t, 0, col);
          } else {
             // 255 is not a tense of its own. It stacks person 0 of five separate tense values in
             // one column.
             if (t == 255) {
                this.DrawForm (45, 0, col);
                this.DrawForm (247, 0, col);
                this.DrawForm (248, 0, col);
                this.DrawForm (249, 0, col);
                this.DrawForm (250, 0, col);
             } else {
                for (int i = 0; i <= 5; i++) {
                   this.DrawForm (t, i, col);
                }
             }
          }

          // With six forms and a line height of 12.5, the next row starts 75 below this row's top.
          if (cur) {
             this.currentY = this.columnY;
          }
       }

       private void DrawForm (int t, int pers, float col) {
          this.graphics.DrawString (this.conjugator.Conjugate (t, pers), this.lineFont, Brushes.Black, col, this.columnY, new StringFormat ());
          this.columnY += this.lineHeight;
       }

       private void PrintPage (object sender, PrintPageEventArgs ev) {
          this.left = ev.MarginBounds.Left;
          float y = ev.MarginBounds.Top;
          this.lineHeight = this.lineFont.GetHeight (ev.Graphics);
          this.modeHeight = this.modeFont.GetHeight (ev.Graphics);
          this.tenseHeight = this.tenseFont.GetHeight (ev.Graphics);
          this.width = ev.MarginBounds.Width;
          // When GetComplet is true, it overrides the configured layout and forces DETAIL_COMPLET.
          this.layout = this.config.GetDetail ();
          if (this.config.GetComplet ()) {
             this.layout = PanelLayout.DETAIL_COMPLET;
          }

          this.graphics = ev.Graphics;

          // The logo is scaled to two thirds of the margin width but keeps its native height, and
          // it is centred on the full page width. A margin width of 650 and a page width of 850
          // give wImage = 433 and x = (850 - 433) / 2 = 208.
          App.Splash.StartupSplash images = new App.Splash.StartupSplash ();
          int wImage = ((int) this.width) * 2 / 3;
          int hImage = images.GetLogoImage ().Height;
          int x = (ev.PageBounds.Width - wImage) / 2;

          this.graphics.DrawImage (images.GetLogoImage (), x, y, wImage, hImage);
          this.currentY = y + hImage + this.lineHeight;

          string str = "Verbe : " + this.conjugator.GetVerb () + " " + this.conjugator.GetGroupName ();
          float col = this.left + ((this.width - this.graphics.MeasureString (str, this.modeFont).Width) / 2f);
          this.graphics.DrawString (str, this.modeFont, Brushes.Black, col, this.currentY, new StringFormat ());
          this.currentY += this.modeHeight + this.lineHeight;
          // Every layout prints this first mode and its two rows of tenses. The branches below
          // only choose the remaining modes and how they pair into columns.
          this.DrawMode (300);
          this.DrawTenseNames (400, 402, 404, 406);
          this.DrawTenses (0, 6, 12, 18);
          this.DrawTenseNames (401, 403, 405, 407);
          this.DrawTenses (100, 106, 112, 118);
          if (this.layout == PanelLayout.DETAIL_COMPLET) {
             this.DrawMode (301);
             this.DrawTenseNames (400, 408, 402, 403);
             this.DrawTenses (24, 124, 30, 130);
             this.DrawMode (302);
             this.DrawTenseNames (400, 409, 410, -1);
             this.DrawTenses (36, 136, 137, -1);
             this.DrawTwoModes (303, 304);
             this.DrawTenseNames (400, 408, 400, 408);
             this.DrawTenses (42, 142, 46, 255);
             this.DrawTwoModes (305, 306);
             this.DrawTenseNames (400, 408, 400, 408);
             this.DrawTenses (253, 254, 251, 252);
          } else if (this.layout == PanelLayout.DETAIL_NORMAL) {
             this.DrawMode (301);
             this.DrawTenseNames (400, 408, 402, 403);
             this.DrawTenses (24, 124, 30, 130);
             this.DrawTwoModes (302, 303);
             this.DrawTenseNames (400, 409, 400, -1);
             this.DrawTenses (36, 136, 42, -1);
             this.DrawTwoModes (306, 304);
             this.DrawTenseNames (400, 408, 400, 408);
             this.DrawTenses (251, 252, 46, 255);
             this.DrawMode (305);
             this.DrawTenseNames (400, 408, -1, -1);
             this.DrawTenses (253, 254, -1, -1);
          } else {
             this.DrawTwoModes (301, 302);
             this.DrawTenseNames (400, 408, 400, 409);
             this.DrawTenses (24, 124, 36, 136);
             this.DrawTwoModes (303, 304);
             this.DrawTenseNames (400, -1, 400, 408);
             this.DrawTenses (42, -1, 46, 255);
             this.DrawTwoModes (305, 306);
             this.DrawTenseNames (400, 408, 400, 408);
             this.DrawTenses (253, 254, 251, 252);
          }

          // No further page is requested, so all the content goes on this one page however long
          // the layout is.
          ev.HasMorePages = false;
          images = null;
       }
    }
}
