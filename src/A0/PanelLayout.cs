/*
 * Positions, sizes, shows and hides a fixed set of WinForms labels, rich text boxes and group
 * boxes for one of three detail levels. The caller hands in the controls through the four setters,
 * picks a level with SetDetail, then calls Arrange with a width and a top offset. Arrange stores
 * both values and dispatches to one of three layout methods. Each of these hides the tense boxes,
 * reveals its own subset, assigns tab order, computes positions from labelIndicatif and the
 * formatter's font size, and ends by calling Dimensionner to size every box. SetAccentsVisible
 * separately restacks the option frames in one column.
 */
using System.Drawing;
using System.Windows.Forms;

namespace A0
{
	/// <summary>
	/// Lays out the conjugation panels for three detail levels (0, 1 and 2). It only holds
	/// references to controls handed in through SetModeLabels, SetSeparators, SetOptionFrames and
	/// SetTenseBoxes. Those setters must run before Arrange, HideTenseBoxes, SetModeColor or
	/// SetAccentsVisible, or a null field throws.
	/// </summary>
	public class PanelLayout
	{
		#region Attributs
		/// <summary>
		/// These values, 0 to 2, match the three modes accepted by SetDetail and dispatched by
		/// Arrange.
		/// </summary>
		public const int DETAIL_SIMPLE = 0;
		public const int DETAIL_NORMAL = 1;
		public const int DETAIL_COMPLET = 2;
		/// <summary>
		/// Current detail level. It starts at DETAIL_NORMAL and changes only through SetDetail, so
		/// it always holds 0, 1 or 2.
		/// </summary>
		int typeAffichage;
		/// <summary>
		/// Width and top offset from the last Arrange call. Both stay 0 until Arrange runs, and
		/// only the layout methods and Dimensionner read them.
		/// </summary>
		int largeurEcran;
		int hauteurTitre;
		/// <summary>
		/// Only GetFontSize is used. It is read on every layout, so a changed font size takes
		/// effect at the next Arrange.
		/// </summary>
		RtfFormatter formatter;
		RichTextBox IND_P;
		RichTextBox IND_PC;
		RichTextBox IND_I;
		RichTextBox IND_PQP;
		RichTextBox IND_PS;
		RichTextBox IND_PA;
		RichTextBox IND_FS;
		RichTextBox IND_FA;
		RichTextBox SUBJ_P;
		RichTextBox SUBJ_PC;
		RichTextBox SUBJ_I;
		RichTextBox SUBJ_PQP;
		RichTextBox COND_P;
		RichTextBox COND_PC;
		RichTextBox COND_P2;
		RichTextBox IMP_P;
		RichTextBox IMP_PC;
		RichTextBox INF_P;
		RichTextBox INF_PC;
		RichTextBox PART_P;
		RichTextBox PART_PC;
		RichTextBox GER_P;
		RichTextBox GER_PC;
		RichTextBox REGLE;
		Label labelIndicatif;
		Label labelSubjonctif;
		Label labelConditionnel;
		Label labelImperatif;
		Label labelInfinitif;
		Label labelParticipe;
		Label labelGerondif;
		GroupBox IND;
		GroupBox SUBJ;
		GroupBox COND;
		GroupBox IMP;
		GroupBox NIP;
		GroupBox SPS;
		GroupBox frameAccents;
		GroupBox frameGenre;
		GroupBox frameAuxiliaire;
		GroupBox frameVoix;
		GroupBox frameForme;
		#endregion

		#region Constructeur
		/// <summary>
		/// Touches no control, so it can run before the setters supply them.
		/// </summary>
		public PanelLayout(RtfFormatter cp)
		{
			formatter = cp;
			// The default mode is the AfficherNormal layout.
			typeAffichage = DETAIL_NORMAL;
		}
		#endregion

		#region Public

		#region Methode
		public void SetDetail(int type)
		{
			// Any value other than 0, 1 or 2 leaves typeAffichage unchanged; for example,
			// SetDetail(5) after SetDetail(2) keeps level 2.
			if (type == DETAIL_SIMPLE)
				typeAffichage = DETAIL_SIMPLE;
			else if (type == DETAIL_NORMAL)
				typeAffichage = DETAIL_NORMAL;
			else if (type == DETAIL_COMPLET)
				typeAffichage = DETAIL_COMPLET;
		}

		/// <summary>
		/// Returns 1 until SetDetail is called with 0 or 2.
		/// </summary>
		public int GetDetail()
		{
			return typeAffichage;
		}

		/// <summary>
		/// labelIndicatif is also the anchor whose Left, Bottom and Height drive every layout and
		/// Dimensionner.
		/// </summary>
		public void SetModeLabels(Label indicatif, Label subjonctif, Label conditionnel, Label imperatif, Label infinitif, Label participe, Label gerondif)
		{
			labelIndicatif = indicatif;
			labelSubjonctif = subjonctif;
			labelConditionnel = conditionnel;
			labelImperatif = imperatif;
			labelInfinitif = infinitif;
			labelParticipe = participe;
			labelGerondif = gerondif;
		}

		/// <summary>
		/// Stored by position: s1 to s6 become IND, SUBJ, COND, IMP, NIP and SPS, which the layouts
		/// then move and stretch between the tense boxes.
		/// </summary>
		public void SetSeparators(GroupBox s1, GroupBox s2, GroupBox  s3, GroupBox s4, GroupBox s5, GroupBox s6)
		{
			IND = s1;
			SUBJ = s2;
			COND = s3;
			IMP = s4;
			NIP = s5;
			SPS = s6;
		}

		/// <summary>
		/// Stored for SetAccentsVisible only; no layout method moves these frames.
		/// </summary>
		public void SetOptionFrames(GroupBox accents, GroupBox genre, GroupBox auxiliaire, GroupBox voix, GroupBox forme)
		{
			frameAccents = accents;
			frameGenre = genre;
			frameAuxiliaire = auxiliaire;
			frameVoix = voix;
			frameForme = forme;
		}

		/// <summary>
		/// Argument order must match the field order, since every parameter has the same type and a
		/// swapped pair still compiles.
		/// </summary>
		public void SetTenseBoxes(RichTextBox IND_P, RichTextBox IND_PC, RichTextBox IND_I, RichTextBox IND_PQP, RichTextBox IND_PS,
			RichTextBox IND_PA, RichTextBox IND_FS, RichTextBox IND_FA, RichTextBox SUBJ_P, RichTextBox SUBJ_PC,
			RichTextBox SUBJ_I, RichTextBox SUBJ_PQP, RichTextBox COND_P, RichTextBox COND_PC, RichTextBox COND_P2,
			RichTextBox IMP_P, RichTextBox IMP_PC, RichTextBox INF_P, RichTextBox INF_PC, RichTextBox PART_P,
			RichTextBox PART_PC, RichTextBox GER_P, RichTextBox GER_PC, RichTextBox REGLE)
		{
			
				// Each parameter shadows the field of the same name, so this. is required; without
				// it the parameter would be assigned to itself and the field would stay null.
				this.IND_P = IND_P;
				this.IND_PC = IND_PC;
				this.IND_I = IND_I;
				this.IND_PQP = IND_PQP;
				this.IND_PS = IND_PS;
				this.IND_PA = IND_PA;
				this.IND_FS = IND_FS;
				this.IND_FA = IND_FA;
				this.SUBJ_P = SUBJ_P;
				this.SUBJ_PC = SUBJ_PC;
				this.SUBJ_I = SUBJ_I;
				this.SUBJ_PQP = SUBJ_PQP;
				this.COND_P = COND_P;
				this.COND_PC = COND_PC;
				this.COND_P2 = COND_P2;
				this.IMP_P = IMP_P;
				this.IMP_PC = IMP_PC;
				this.INF_P = INF_P;
				this.INF_PC = INF_PC;
				this.GER_P = GER_P;
				this.GER_PC = GER_PC;
				this.PART_P = PART_P;
				this.PART_PC = PART_PC;
				this.REGLE = REGLE;
				
		}

		/// <summary>
		/// Applies one ForeColor to the seven mode labels; tense boxes and group boxes keep their
		/// colors.
		/// </summary>
		public void SetModeColor(Color col)
		{
			labelIndicatif.ForeColor = col;
			labelSubjonctif.ForeColor = col;
			labelConditionnel.ForeColor = col;
			labelImperatif.ForeColor = col;
			labelInfinitif.ForeColor = col;
			labelParticipe.ForeColor = col;
			labelGerondif.ForeColor = col;
		}

		/// <summary>
		/// The width and title height are stored before dispatching, because each layout and
		/// Dimensionner read them from the fields. An unknown mode is impossible here because
		/// SetDetail filters it, so the default case does nothing.
		/// </summary>
		public void Arrange(int tailleEcran, int hauteurTitre)
		{
			largeurEcran = tailleEcran;
			// this. is needed because the parameter has the same name as the field.
			this.hauteurTitre = hauteurTitre;
			switch (typeAffichage)
			{
				case DETAIL_SIMPLE:
					AfficherSimple();
					break;
				case DETAIL_NORMAL:
					AfficherNormal();
					break;
				case DETAIL_COMPLET:
					AfficherComplet();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Hides the eighteen boxes that differ between levels. The infinitive, participle and
		/// gerund boxes are never shown or hidden by this class, so their visibility stays whatever
		/// the form gave them.
		/// </summary>
		public void HideTenseBoxes()
		{
			IND_P.Visible = false;
			IND_PC.Visible = false;
			IND_I.Visible = false;
			IND_PQP.Visible = false;
			IND_PS.Visible = false;
			IND_PA.Visible = false;
			IND_FS.Visible = false;
			IND_FA.Visible = false;
			SUBJ_P.Visible = false;
			SUBJ_PC.Visible = false;
			SUBJ_I.Visible = false;
			SUBJ_PQP.Visible = false;
			COND_P.Visible = false;
			COND_PC.Visible = false;
			COND_P2.Visible = false;
			IMP_P.Visible = false;
			IMP_PC.Visible = false;
			REGLE.Visible = false;
		}
		#endregion
		#region maths
		/// <summary>
		/// Box width is (width - labelIndicatif.Left) / 4 - 20, while the layouts step columns by
		/// (width - labelIndicatif.Left - 20) / 4. With width 1000 and labelIndicatif.Left 20, boxes
		/// are 225 wide on a 240 step, which leaves a 15-pixel gap between columns.
		/// </summary>
		private void Dimensionner()
		{
			int mathsX = labelIndicatif.Left;
			int unitX = (largeurEcran - mathsX) / 4 - 20;
			// The row height is six times GetFontSize(), the same value the layouts use for their
			// row spacing.
			int lineH = formatter.GetFontSize() * 6;
			
			
			// Full tense boxes get one row height; with font size 10, lineH is 60, matching the
			// 60-pixel row step in the layouts, so vertically adjacent boxes touch.
			IND_P.Size = new Size(unitX, lineH);
			IND_I.Size = new Size(unitX, lineH);
			IND_PS.Size = new Size(unitX, lineH);
			IND_FS.Size = new Size(unitX, lineH);
			COND_P.Size = new Size(unitX, lineH);
			
			IND_PC.Size = new Size(unitX, lineH);
			IND_PQP.Size = new Size(unitX, lineH);
			IND_PA.Size = new Size(unitX, lineH);
			IND_FA.Size = new Size(unitX, lineH);
			COND_PC.Size = new Size(unitX, lineH);
			
			// COND_P2 here and REGLE at the end are 6 pixels shorter, 54 high for lineH 60.
			COND_P2.Size = new Size(unitX, lineH-6);
			
			SUBJ_P.Size = new Size(unitX, lineH);
			SUBJ_I.Size = new Size(unitX, lineH);
			
			SUBJ_PC.Size = new Size(unitX, lineH);
			SUBJ_PQP.Size = new Size(unitX, lineH);
				
				
			// Imperative boxes are half a row plus 2, which is 32 for lineH 60.
			IMP_P.Size = new Size(unitX, 2 + lineH / 2);
			IMP_PC.Size = new Size(unitX, 2 + lineH / 2);
				
			// A third of a row plus 2 equals lgH in the layouts (2 × font size + 2, which is 22
			// for font 10). That puts INF_PC and GER_PC directly under INF_P and GER_P.
			INF_P.Size = new Size(unitX, 2 + lineH / 3);
			INF_PC.Size = new Size(unitX, 2 + lineH / 3);
				
				
			PART_P.Size = new Size(unitX, 2 + lineH / 3);
			// Five sixths of a row plus 2 equals shortH (5 × font size + 2, which is 52 for font
			// 10). That is the height the layouts give NIP and SPS, minus one label height.
			PART_PC.Size = new Size(unitX, 2 + lineH * 5 / 6);
				
			GER_P.Size = new Size(unitX, 2 + lineH / 3);
			GER_PC.Size = new Size(unitX, 2 + lineH / 3);

			REGLE.Size = new Size(unitX, lineH - 6);
		}
		
		private void AfficherSimple()
		{
			// HideTenseBoxes runs first so boxes left visible by a fuller level are hidden again.
			// This level then shows thirteen boxes and leaves SUBJ_I, SUBJ_PQP, COND_P2, IMP_PC
			// and REGLE hidden.
			HideTenseBoxes();
			IND_P.Visible = true;
			IND_PC.Visible = true;
			IND_I.Visible = true;
			IND_PQP.Visible = true;
			IND_PS.Visible = true;
			IND_PA.Visible = true;
			IND_FS.Visible = true;
			IND_FA.Visible = true;
			SUBJ_P.Visible = true;
			SUBJ_PC.Visible = true;
			COND_P.Visible = true;
			COND_PC.Visible = true;
			IMP_P.Visible = true;
			// Tab indexes follow the order the boxes are placed, mode by mode, from 10 up to 22
			// here.
			IND_P.TabIndex = 10;
			IND_PC.TabIndex = 11;
			IND_I.TabIndex = 12;
			IND_PQP.TabIndex = 13;
			IND_PS.TabIndex = 14;
			IND_PA.TabIndex = 15;
			IND_FS.TabIndex = 16;
			IND_FA.TabIndex = 17;
			SUBJ_P.TabIndex = 18;
			SUBJ_PC.TabIndex = 19;
			COND_P.TabIndex = 20;
			COND_PC.TabIndex = 21;
			IMP_P.TabIndex = 22;

			// labelIndicatif must be moved first, because every position below is derived from
			// labelIndicatif.Top and labelIndicatif.Bottom.
			labelIndicatif.Location = new Point(labelIndicatif.Location.X, hauteurTitre);

			int bigX = labelIndicatif.Left;
			int bigY = labelIndicatif.Bottom;
			// Four columns share the width minus the left margin and 20 pixels; width 1000 with
			// Left 20 gives unitX 240.
			int unitX = (largeurEcran - bigX - 20) / 4;
			int lineH = formatter.GetFontSize() * 6;
			int lgH = formatter.GetFontSize()*2 + 2;
			int shortH = formatter.GetFontSize()*5 + 2;
			// Start of the third column: Left plus two columns plus 10, which is 510 in the
			// example.
			int colX = labelIndicatif.Left + unitX * 2 + 10;
			// With hauteurTitre 40, label height 20 and font 10, bigY is 60. condY is then 130,
			// one subjunctive row down. impY is 220, and basY is 325, below the four indicative
			// rows.
			int condY = bigY + lineH + 10;
			int impY = bigY + lineH * 2 + labelIndicatif.Height + 20;
			int basY = bigY + lineH * 4 + labelIndicatif.Height + 5;

			// Indicative tenses fill columns one and two in four rows of lineH.
			IND_P.Location = new Point(bigX, bigY);
			IND_PC.Location = new Point(bigX + unitX, bigY);
			IND_I.Location = new Point(bigX, bigY + lineH);
			IND_PQP.Location = new Point(bigX + unitX, bigY + lineH);
			IND_PS.Location = new Point(bigX, bigY + lineH * 2);
			IND_PA.Location = new Point(bigX + unitX, bigY + lineH * 2);
			IND_FS.Location = new Point(bigX, bigY + lineH * 3);
			IND_FA.Location = new Point(bigX + unitX, bigY + lineH * 3);

			labelSubjonctif.Location = new Point(colX, labelIndicatif.Top);
			SUBJ_P.Location = new Point(colX, bigY);
			SUBJ_PC.Location = new Point(colX + unitX, bigY);

			labelConditionnel.Location = new Point(colX, condY);
			COND_P.Location = new Point(colX, condY + labelIndicatif.Height);
			COND_PC.Location = new Point(colX + unitX, condY + labelIndicatif.Height);

			labelImperatif.Location = new Point(colX, impY);
			IMP_P.Location = new Point(colX, impY + labelIndicatif.Height);

			// IND sits just right of the second column. Its height reads IND_FA.Bottom, which
			// still uses IND_FA's height from before the Dimensionner call at the end of this
			// method.
			IND.Location = new Point(bigX + unitX * 2 + 4, labelIndicatif.Top - 5);
			IND.Height = IND_FA.Bottom - 2;
			
			// SUBJ and COND span the two right columns and sit 6 pixels above the conditional and
			// imperative labels.
			SUBJ.Location = new Point(bigX + unitX * 2 + 5, condY - 6);
			SUBJ.Width = unitX * 2 + 4;
			
			COND.Location = new Point(bigX + unitX * 2 + 5, impY - 6);
			COND.Width = unitX * 2 + 4;
			
			// IMP spans all four columns just above the bottom row. NIP and SPS stand 5 pixels
			// left of the second and fourth columns, with a height of shortH plus one label.
			IMP.Location = new Point(bigX, basY - labelIndicatif.Height - 5);
			IMP.Width = unitX * 4 + 6;
			
			NIP.Location = new Point(bigX + unitX - 5, basY - labelIndicatif.Height - 10);
			NIP.Height = shortH + labelIndicatif.Height;
			
			SPS.Location = new Point(colX + unitX - 5, basY - labelIndicatif.Height - 10);
			SPS.Height = shortH + labelIndicatif.Height;
			

			labelInfinitif.Location = new Point(bigX, basY - labelIndicatif.Height);
			INF_P.Location = new Point(bigX, basY);
			INF_PC.Location = new Point(bigX, basY + lgH);

			
			labelParticipe.Location = new Point(bigX + unitX, basY - labelIndicatif.Height);
			PART_P.Location = new Point(bigX + unitX, basY);
			// PART_PC starts at colX, so the participle takes two columns of the bottom row.
			PART_PC.Location = new Point(colX, basY);


			labelGerondif.Location = new Point(colX + unitX, basY - labelIndicatif.Height);
			GER_P.Location = new Point(colX + unitX, basY);
			GER_PC.Location = new Point(colX + unitX, basY + lgH);

			// Sizing comes last and relies on largeurEcran and the labelIndicatif position set
			// above.
			Dimensionner();
			
		}
		
		private void AfficherNormal()
		{
			// Same grid as AfficherSimple, but SUBJ_I and SUBJ_PQP fill a second subjunctive row.
			// This pushes the conditional down one row: with the example numbers condY is 185 and
			// impY 265, while basY stays 325.
			HideTenseBoxes();
			IND_P.Visible = true;
			IND_PC.Visible = true;
			IND_I.Visible = true;
			IND_PQP.Visible = true;
			IND_PS.Visible = true;
			IND_PA.Visible = true;
			IND_FS.Visible = true;
			IND_FA.Visible = true;
			SUBJ_P.Visible = true;
			SUBJ_PC.Visible = true;
			SUBJ_I.Visible = true;
			SUBJ_PQP.Visible = true;
			COND_P.Visible = true;
			COND_PC.Visible = true;
			IMP_P.Visible = true;
			IND_P.TabIndex = 10;
			IND_PC.TabIndex = 11;
			IND_I.TabIndex = 12;
			IND_PQP.TabIndex = 13;
			IND_PS.TabIndex = 14;
			IND_PA.TabIndex = 15;
			IND_FS.TabIndex = 16;
			IND_FA.TabIndex = 17;
			SUBJ_P.TabIndex = 18;
			SUBJ_PC.TabIndex = 19;
			SUBJ_I.TabIndex = 20;
			SUBJ_PQP.TabIndex = 21;
			COND_P.TabIndex = 22;
			COND_PC.TabIndex = 23;
			// Tab order ends at 24 because the two extra subjunctive boxes come before the
			// conditional.
			IMP_P.TabIndex = 24;

			labelIndicatif.Location = new Point(labelIndicatif.Location.X, hauteurTitre);

			int bigX = labelIndicatif.Left;
			int bigY = labelIndicatif.Bottom;
			int unitX = (largeurEcran - bigX - 20) / 4;
			int lineH = formatter.GetFontSize() * 6;
			int lgH = formatter.GetFontSize()*2 + 2;
			int shortH = formatter.GetFontSize()*5 + 2;
			int colX = labelIndicatif.Left + unitX * 2 + 10;
			int condY = bigY + lineH * 2 + 5;
			int impY = bigY + lineH * 3 + labelIndicatif.Height + 5;
			int basY = bigY + lineH * 4 + labelIndicatif.Height + 5;

			IND_P.Location = new Point(bigX, bigY);
			IND_PC.Location = new Point(bigX + unitX, bigY);
			IND_I.Location = new Point(bigX, bigY + lineH);
			IND_PQP.Location = new Point(bigX + unitX, bigY + lineH);
			IND_PS.Location = new Point(bigX, bigY + lineH * 2);
			IND_PA.Location = new Point(bigX + unitX, bigY + lineH * 2);
			IND_FS.Location = new Point(bigX, bigY + lineH * 3);
			IND_FA.Location = new Point(bigX + unitX, bigY + lineH * 3);

			labelSubjonctif.Location = new Point(colX, labelIndicatif.Top);
			SUBJ_P.Location = new Point(colX, bigY);
			SUBJ_PC.Location = new Point(colX + unitX, bigY);
			SUBJ_I.Location = new Point(colX, bigY + lineH);
			SUBJ_PQP.Location = new Point(colX + unitX, bigY + lineH);

			labelConditionnel.Location = new Point(colX, condY);
			COND_P.Location = new Point(colX, condY + labelIndicatif.Height);
			COND_PC.Location = new Point(colX + unitX, condY + labelIndicatif.Height);

			labelImperatif.Location = new Point(colX, impY);
			IMP_P.Location = new Point(colX, impY + labelIndicatif.Height);

			IND.Location = new Point(bigX + unitX * 2 + 4, labelIndicatif.Top - 5);
			// As in AfficherSimple, IND_FA.Bottom reflects the height before this method's
			// Dimensionner call.
			IND.Height = IND_FA.Bottom - 2;
			
			SUBJ.Location = new Point(bigX + unitX * 2 + 5, condY - 6);
			SUBJ.Width = unitX * 2 + 4;
			
			COND.Location = new Point(bigX + unitX * 2 + 5, impY - 6);
			COND.Width = unitX * 2 + 4;
			
			IMP.Location = new Point(bigX, basY - labelIndicatif.Height - 5);
			IMP.Width = unitX * 4 + 6;
			
			NIP.Location = new Point(bigX + unitX - 5, basY - labelIndicatif.Height - 10);
			NIP.Height = shortH + labelIndicatif.Height;
			
			SPS.Location = new Point(colX + unitX - 5, basY - labelIndicatif.Height - 10);
			SPS.Height = shortH + labelIndicatif.Height;
			

			labelInfinitif.Location = new Point(bigX, basY - labelIndicatif.Height);
			INF_P.Location = new Point(bigX, basY);
			INF_PC.Location = new Point(bigX, basY + lgH);

			
			labelParticipe.Location = new Point(bigX + unitX, basY - labelIndicatif.Height);
			PART_P.Location = new Point(bigX + unitX, basY);
			PART_PC.Location = new Point(colX, basY);


			labelGerondif.Location = new Point(colX + unitX, basY - labelIndicatif.Height);
			GER_P.Location = new Point(colX + unitX, basY);
			GER_PC.Location = new Point(colX + unitX, basY + lgH);
			Dimensionner();
			
		}
		
		private void AfficherComplet()
		{
			// Shows all eighteen boxes that HideTenseBoxes covers, with tab indexes 10 to 27.
			HideTenseBoxes();
			IND_P.Visible = true;
			IND_PC.Visible = true;
			IND_I.Visible = true;
			IND_PQP.Visible = true;
			IND_PS.Visible = true;
			IND_PA.Visible = true;
			IND_FS.Visible = true;
			IND_FA.Visible = true;
			SUBJ_P.Visible = true;
			SUBJ_PC.Visible = true;
			SUBJ_I.Visible = true;
			SUBJ_PQP.Visible = true;
			COND_P.Visible = true;
			COND_PC.Visible = true;
			COND_P2.Visible = true;
			REGLE.Visible = true;
			IMP_P.Visible = true;
			IMP_PC.Visible = true;
			IND_P.TabIndex = 10;
			IND_PC.TabIndex = 11;
			IND_I.TabIndex = 12;
			IND_PQP.TabIndex = 13;
			IND_PS.TabIndex = 14;
			IND_PA.TabIndex = 15;
			IND_FS.TabIndex = 16;
			IND_FA.TabIndex = 17;
			SUBJ_P.TabIndex = 18;
			SUBJ_PC.TabIndex = 19;
			SUBJ_I.TabIndex = 20;
			SUBJ_PQP.TabIndex = 21;
			COND_P.TabIndex = 22;
			COND_PC.TabIndex = 23;
			COND_P2.TabIndex = 24;
			REGLE.TabIndex = 25;
			IMP_P.TabIndex = 26;
			IMP_PC.TabIndex = 27;

			labelIndicatif.Location = new Point(labelIndicatif.Location.X, hauteurTitre);

			int bigX = labelIndicatif.Left;
			int bigY = labelIndicatif.Bottom;
			int unitX = (largeurEcran - bigX - 20) / 4;
			int lineH = formatter.GetFontSize() * 6;
			int lgH = formatter.GetFontSize()*2 + 2;
			int shortH = formatter.GetFontSize()*5 + 2;
			int colX = labelIndicatif.Left + unitX * 2 + 10;
			int condY = bigY + lineH * 2 + 5;
			// impY and basY drop one more row to make room for COND_P2 and REGLE: 325 and 385 with
			// the example numbers.
			int impY = bigY + lineH * 4 + labelIndicatif.Height + 5;
			int basY = bigY + lineH * 5 + labelIndicatif.Height + 5;

			IND_P.Location = new Point(bigX, bigY);
			IND_PC.Location = new Point(bigX + unitX, bigY);
			IND_I.Location = new Point(bigX, bigY + lineH);
			IND_PQP.Location = new Point(bigX + unitX, bigY + lineH);
			IND_PS.Location = new Point(bigX, bigY + lineH * 2);
			IND_PA.Location = new Point(bigX + unitX, bigY + lineH * 2);
			IND_FS.Location = new Point(bigX, bigY + lineH * 3);
			IND_FA.Location = new Point(bigX + unitX, bigY + lineH * 3);

			labelSubjonctif.Location = new Point(colX, labelIndicatif.Top);
			SUBJ_P.Location = new Point(colX, bigY);
			SUBJ_PC.Location = new Point(colX + unitX, bigY);
			SUBJ_I.Location = new Point(colX, bigY + lineH);
			SUBJ_PQP.Location = new Point(colX + unitX, bigY + lineH);

			labelConditionnel.Location = new Point(colX, condY);
			COND_P.Location = new Point(colX, condY + labelIndicatif.Height);
			COND_PC.Location = new Point(colX + unitX, condY + labelIndicatif.Height);
			// COND_P2 and REGLE take the row under COND_P and COND_PC, inside the same right-hand
			// columns.
			COND_P2.Location = new Point(colX, condY + labelIndicatif.Height + lineH);
			REGLE.Location = new Point(colX + unitX, condY + labelIndicatif.Height + lineH);

			labelImperatif.Location = new Point(colX, impY);
			IMP_P.Location = new Point(colX, impY + labelIndicatif.Height);
			IMP_PC.Location = new Point(colX + unitX, impY + labelIndicatif.Height);

			// IND reaches down to IMP_PC.Bottom because the right side now extends to the
			// imperative row. That Bottom uses IMP_PC's height before Dimensionner runs. The
			// offsets here are -3 and +4, where the other levels use -5 and +5.
			IND.Location = new Point(bigX + unitX * 2 + 4, labelIndicatif.Top - 3);
			IND.Height = IMP_PC.Bottom - 2;
			
			SUBJ.Location = new Point(bigX + unitX * 2 + 4, condY - 6);
			SUBJ.Width = unitX * 2 + 4;
			
			COND.Location = new Point(bigX + unitX * 2 + 4, impY - 6);
			COND.Width = unitX * 2 + 4;
			
			IMP.Location = new Point(bigX, basY - labelIndicatif.Height - 5);
			IMP.Width = unitX * 4 + 6;
			
			NIP.Location = new Point(bigX + unitX - 5, basY - labelIndicatif.Height - 10);
			// NIP and SPS are 8 pixels shorter here than at the other levels.
			NIP.Height = shortH + labelIndicatif.Height - 8;
			
			SPS.Location = new Point(colX + unitX - 5, basY - labelIndicatif.Height - 10);
			SPS.Height = shortH + labelIndicatif.Height - 8 ;
			

			labelInfinitif.Location = new Point(bigX, basY - labelIndicatif.Height);
			INF_P.Location = new Point(bigX, basY);
			// INF_PC and GER_PC start 2 pixels inside the box above them, since lgH equals that
			// box's height.
			INF_PC.Location = new Point(bigX, basY + lgH - 2);

			
			labelParticipe.Location = new Point(bigX + unitX, basY - labelIndicatif.Height);
			PART_P.Location = new Point(bigX + unitX, basY);
			// PART_PC is lifted 25 pixels above basY, unlike the other levels.
			PART_PC.Location = new Point(colX, basY - 25);


			labelGerondif.Location = new Point(colX + unitX, basY - labelIndicatif.Height);
			GER_P.Location = new Point(colX + unitX, basY);
			GER_PC.Location = new Point(colX + unitX, basY + lgH - 2);
			Dimensionner();
			
		}
	
		/// <summary>
		/// Restacks one column of frames with 4-pixel gaps. Hiding frameAccents makes frameGenre take
		/// frameAccents's top. The order matters because each Top reads the Bottom of the frame just
		/// placed.
		/// </summary>
		public void SetAccentsVisible(bool visible)
		{
			// A hidden frameAccents keeps its Top and Bottom, so a later call with true puts
			// frameGenre back 4 pixels below it.
			if (!visible)
			{
				frameAccents.Visible = false;
				frameGenre.Top = frameAccents.Top;
			}
			else
			{
				frameAccents.Visible = true;
				frameGenre.Top = frameAccents.Bottom + 4;
			}
			// With frameGenre at Top 100 and 50 high, frameAuxiliaire moves to 154, and each
			// following frame is placed the same way.
			frameAuxiliaire.Top = frameGenre.Bottom + 4;
			frameVoix.Top = frameAuxiliaire.Bottom + 4;
			frameForme.Top = frameVoix.Bottom + 4;
		}
			#endregion
		#endregion
	}
}
