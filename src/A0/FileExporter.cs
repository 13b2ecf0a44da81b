/*
 * Writes a conjugation table to a file as HTML or RTF, for the verb the conjugation engine holds,
 * chosen by genererFichier's mode argument. genererFichier stores the target path, the language
 * and the verb in fields. The HTML or RTF generator then fills the shared StringBuilder tampon
 * with header, body and footer, and hands it to ecrireFichier, which overwrites the file. The HTML
 * path builds cells from engine forms with its own colouring and picks French or English labels
 * through traduire. The RTF path lays out a four-column table, takes cell text and colours from
 * the RtfFormatter, and turns accented letters into RTF escapes as its last step. Settings decide
 * how many tenses appear.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;

namespace A0
{
  
    public class FileExporter
    {
        #region CONSTANTS

        public const int FORMAT_RTF = 1;
        public const int FORMAT_HTML = 2;
        public const int FORMAT_ODT = 3;
        /// <summary>
        /// Tense code that blocTempsHtml and blocTempsRtf turn into an empty cell, used to pad rows
        /// to their full column count.
        /// </summary>
        private const int TEMPS_VIDE = 300;
              

        #endregion

        #region INITIALISATION

        // Composants
        private PriteNor.ConjugationEngine conj;
        /// <summary>
        /// Supplies the detail level and the full-output flag that decide which rows corpsHtml and
        /// corpsRtf emit.
        /// </summary>
        private UserSettings config;
        /// <summary>
        /// Supplies the RTF colour table entries and the text of each RTF tense cell.
        /// </summary>
        private RtfFormatter configAffichage;

        // Vars de travail
        private string nomFichier;
        /// <summary>
        /// Set by genererFichier before each export; traduire returns the English text only when
        /// this is exactly "en", and any other value gives French.
        /// </summary>
        private string lang;
        /// <summary>
        /// Verb read from the engine at export time, used in titles, headings and metadata.
        /// </summary>
        private string verbe;
        /// <summary>
        /// Output buffer shared by every generator method; genererHtml and genererRtf each replace
        /// it first, so the header, body and footer methods must run after that reset.
        /// </summary>
        private StringBuilder tampon;

        /// <summary>
        /// Only stores the three components; nothing is read from them until genererFichier runs.
        /// </summary>
        public FileExporter(PriteNor.ConjugationEngine conj, UserSettings conjConfig, RtfFormatter conjAffichage)
        {
            // Composants
            this.conj = conj;
            this.config = conjConfig;
            this.configAffichage = conjAffichage;
        }

        #endregion

        #region METHODES INTERNES

        #region METHODES COMMUNES
        /// <summary>
        /// Ecriture du tampon dans le fichier de destination
        /// </summary>
        private void ecrireFichier()
        {
            // File.CreateText creates or overwrites nomFichier and writes UTF-8, which matches the
            // charset declared in the HTML header; the whole buffer goes out in one call.
            StreamWriter fichierHtml = File.CreateText(nomFichier);
            fichierHtml.Write(tampon);
            fichierHtml.Close();
        }
        #endregion

        #region HTML

        /// <summary>
        /// Choix du texte suivant la langue
        /// </summary>
        /// <param name="fr">Texte en fr</param>
        /// <param name="en">Texte en en</param>
        /// <returns>Texte traduit</returns>
        private string traduire(string fr, string en)
        {
            if (lang == "en")
                return en;
            else
                return fr;
        }
        
        /// <summary>
        /// Genere le corps du fichier HTML
        /// </summary>
        private void genererHtml()
        {
            // A fresh buffer per export, so no text from an earlier export is carried over; 32000
            // is only the starting capacity and grows as needed.
            tampon= new StringBuilder(32000);

            // Ecritures
            enteteHtml();
            // Header, body and footer must append in this order: enteteHtml opens html, body and
            // center, the body fills them, and piedHtml closes them.
            corpsHtml();
            piedHtml();

            // Ecriture du fichier
            ecrireFichier();
        }

        /// <summary>
        /// Genere l'entete du fichier HTML
        /// </summary>
        private void enteteHtml()
        {
            tampon.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\">\n");
            tampon.Append("<html>\n");
            tampon.Append("<head>\n");
            tampon.Append("<title>" + traduire("Verbe ","Verb") + verbe + "</title>\n");
            // Declares the same language code that traduire tests, so the page is marked with the
            // language its labels were chosen in.
            tampon.Append("<meta http-equiv=\"Content-Language\" content=\"" + lang + "\">\n");
            tampon.Append("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\">\n");
            tampon.Append("<meta name=\"generator\" content=\"PriteNor\">\n");
            tampon.Append("<meta name=\"author\" content=\"Jean Martin\">\n");
            tampon.Append("<meta name=\"description\" content=\"Conjugaison du verbe " + verbe + "\">\n");
            tampon.Append("</head>\n");

            // The center opened here stays open through the whole body and is closed in piedHtml.
            tampon.Append("<body bgcolor=\"#F8ECCB\">\n");
            tampon.Append("<center>\n");
        }

        /// <summary>
        /// Genere le pied du fichier HTML
        /// </summary>
        private void piedHtml()
        {
            tampon.Append("</center></body>\n");
            tampon.Append("</html>\n");
        }

        /// <summary>
        /// Genere le titre d'un mode en html
        /// </summary>
        /// <param name="mode">Nom du premier mode</param>
        /// <param name="mode2">Nom du second mode</param>
        /// <returns>Sortie format</returns>
        private string titreModeHtml(string mode, string mode2)
        {
            // Returns a one-row table with two cells; the 66%/33% split puts the second mode name
            // above the third column of the tense table that follows, whose cells are 33% each.
            StringBuilder sb = new StringBuilder(1024);
            sb.Append("<br><table border=\"0\" width=\"600\" cellspacing=\"0\" cellpadding=\"0\">\n");
            sb.Append("<tr bgcolor=\"#F6D4AF\">\n");
            sb.Append(" <td width=\"66%\">\n");
            sb.Append(" <font size=\"4\" color=\"#FF0000\"><b>" + mode + "</b></font></td>\n");
            sb.Append(" <td width=\"33%\">\n");
            sb.Append(" <font size=\"4\" color=\"#FF0000\"><b>" + mode2 + "</b></font></td>\n");
            sb.Append("</tr>\n");
            sb.Append("</table>\n");
            return sb.ToString();
        }

        /// <summary>
        /// Genere le titre des temps d'un mode en html
        /// </summary>
        /// <param name="t1">Nom du temps 1</param>
        /// <param name="t2">Nom du temps 2</param>
        /// <param name="t3">Nom du temps 3</param>
        /// <returns>Sortie Html</returns>
        private string titreTempsHtml(string t1, string t2, string t3)
        {
            // Returns a header row of three tense names; callers pass "&nbsp;" instead of a name
            // to keep an unused column blank.
            StringBuilder sb = new StringBuilder(1024);
            sb.Append(" <tr bgcolor=\"#F6D4AF\">\n");
            sb.Append(" <td width=\"33%\"><b><i>" + t1 + "</i></b></td>\n");
            sb.Append(" <td width=\"33%\"><b><i>" + t2 + "</i></b></td>\n");
            sb.Append(" <td width=\"33%\"><b><i>" + t3 + "</i></b></td>\n");
            sb.Append(" </tr>\n");
            return sb.ToString();
        }

        /// <summary>
        /// Genere des conjugaison de 3 temps en html
        /// </summary>
        /// <param name="t1">Temps 1</param>
        /// <param name="t2">Temps 2</param>
        /// <param name="t3">Temps 3</param>
        /// <returns>Sortie html</returns>
        private string ligneTempsHtml(string t1, string t2, string t3)
        {
            // Takes three already formatted HTML blocks, normally from blocTempsHtml, and wraps
            // each in a top-aligned cell so blocks of different lengths line up at the top.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
            sb.Append(" <tr>\n");
            sb.Append(" <td width=\"33%\" valign=\"top\">" + t1 + "</td>\n");
            sb.Append(" <td width=\"33%\" valign=\"top\">" + t2 + "</td>\n");
            sb.Append(" <td width=\"33%\" valign=\"top\">" + t3 + "</td>\n");
            sb.Append(" </tr>\n");
            return sb.ToString();
        }
        
        /// <summary>
        /// Génère un bloc de conjugaison en Html
        /// </summary>
        /// <param name="temps">Numéro du temps à envoyer</param>
        /// <returns>Résultat dans un format html</returns>
        private string blocTempsHtml(int temps)
        {
            // Fillers
            if (temps == TEMPS_VIDE)
                return "&nbsp;";

            System.Text.StringBuilder sb = new System.Text.StringBuilder(2048);
            
            // Codes 42 and 142 are conjugated only for persons 1, 3 and 4, giving three lines
            // instead of six.
            if (temps == 42 || temps == 142) 
            {  
                // C# evaluates arguments left to right, so GetEndingLength is read right after the
                // Conjugate call on the same line.
                sb.Append(colorerHtml(this.conj.Conjugate(temps, 1), conj.GetEndingLength()));
                sb.Append(colorerHtml(this.conj.Conjugate(temps, 3), conj.GetEndingLength()));
                sb.Append(colorerHtml(this.conj.Conjugate(temps, 4), conj.GetEndingLength()));
            } 
            else if ((temps == 46) || (temps == 253) || (temps == 254) || (temps == 251) || (temps == 252)) 
            {
                // These codes are conjugated without a person, so the cell gets a single line.
                sb.Append(colorerHtml(conj.Conjugate(temps), conj.GetEndingLength()));
            } 
            else if (temps == 255) 
            {
                // Code 255 is not conjugated itself; it gathers the single forms of codes 45 and
                // 247 to 250 into one five-line cell.
                sb.Append(colorerHtml(conj.Conjugate(45), conj.GetEndingLength()));
                sb.Append(colorerHtml(conj.Conjugate(247), conj.GetEndingLength()));
                sb.Append(colorerHtml(conj.Conjugate(248), conj.GetEndingLength()));
                sb.Append(colorerHtml(conj.Conjugate(249), conj.GetEndingLength()));
                sb.Append(colorerHtml(conj.Conjugate(250), conj.GetEndingLength()));
            } 
            else if (temps == 256) 
            {
                // Code 256 likewise combines the single forms of 253, 254, 251 and 252, in that
                // order.
                sb.Append(colorerHtml(conj.Conjugate(253), conj.GetEndingLength()));
                sb.Append(colorerHtml(conj.Conjugate(254), conj.GetEndingLength()));
                sb.Append(colorerHtml(conj.Conjugate(251), conj.GetEndingLength()));
                sb.Append(colorerHtml(conj.Conjugate(252), conj.GetEndingLength()));
            } 
            else 
            {
                // Every other code is read for persons 0 to 5, one line each; the order of the
                // appends is the order of the lines in the cell.
                sb.Append(colorerHtml(conj.Conjugate(temps, 0), conj.GetEndingLength()));
                sb.Append(colorerHtml(conj.Conjugate(temps, 1), conj.GetEndingLength()));
                sb.Append(colorerHtml(conj.Conjugate(temps, 2), conj.GetEndingLength()));
                sb.Append(colorerHtml(conj.Conjugate(temps, 3), conj.GetEndingLength()));
                sb.Append(colorerHtml(conj.Conjugate(temps, 4), conj.GetEndingLength()));
                sb.Append(colorerHtml(conj.Conjugate(temps, 5), conj.GetEndingLength()));
            }
            
            // Adapteur remplissage
            return sb.ToString();
        }

        /// <summary>
        /// Passe de la couleur sur un mot suivant la longueur d'une fin
        /// </summary>
        /// <param name="conj">Verbe a colorer</param>
        /// <param name="termLong">Longueur de la fin a colorer</param>
        /// <returns>Chaine colorque</returns>
        private string colorerHtml(string conj, int termLong)
        {
            // d is the stem length; for "aimons" with an ending length of 3, d = 3 and the result
            // is "aim" followed by "ons" in bold blue, then a line break.
            int d = conj.Length - termLong;

            // An ending longer than the form would make Substring throw, so the form is returned
            // as is, without markup or line break.
            if (d < 0)
                return conj;

            return conj.Substring(0, d)
                + "<b><font color=\"#0000FF\">"
                + conj.Substring(d, termLong)
                + "</font></b><br>\n";
        }

        /// <summary>
        /// Fabrication du corps du fichier html
        /// </summary>
        private void corpsHtml()
        {          
            // Recup sous forme human readable
            string infinitif = conj.GetGroupName();
            traduire("Verbe","Verb");
            bool existe = conj.IsFound();

            // Pret pour une belle lecture ?
            int niveau = config.GetDetail();

            // The full flag overrides the configured detail level; corpsRtf applies the same rule.
            if (config.GetComplet())
                niveau = PanelLayout.DETAIL_COMPLET;

            // Title table: the product name across both columns, then the verb at 70% width and
            // the name from GetGroupName at 30%.
            tampon.Append("<table border=\"0\" width=\"600\">\n");
            tampon.Append("<tr>\n");
            tampon.Append("<td colspan=\"2\">\n");
            tampon.Append("<center>\n");
            tampon.Append("<h1><font color=\"#FF0000\">PriteNor</font></h1>\n");
            tampon.Append("</center>\n");
            tampon.Append("</td>\n");
            tampon.Append("</tr>\n");
            tampon.Append("<tr>\n");
            tampon.Append("<td width=\"70%\">\n");
            tampon.Append("<center><b><font size=\"5\" color=\"#FF0000\">" + verbe + "</font></b></center>\n");
            tampon.Append("</td>\n");
            tampon.Append("<td width=\"30%\">\n");
            tampon.Append("<center><font size=\"4\">" + infinitif + "</font></center>\n");
            tampon.Append("</td>\n");
            tampon.Append("</tr></table>\n");

            // A verb the engine reports as not found is still exported, preceded by a warning
            // paragraph in the export language.
            if(!existe) 
                tampon.Append(traduire("<p><b>Attention, ce verbe peut ne pas exister, la conjugaison est donnée à titre d'exemple.</b></p>\n",
                    "<p><b>Warning, this verb may not exist. Conjugation is given as example.</b></p>\n")
                );

            // Indicatif
            tampon.Append("<a name=\"Indicatif\"></a>\n");
            // Each mode section is a title table followed by a bordered three-column table of
            // alternating name rows and form rows; the third column holds the second mode named in
            // the title.
            tampon.Append(titreModeHtml(traduire("Indicatif","Indicative"), traduire("Impératif","Imperative")));
            tampon.Append("<table border=\"1\" width=\"600\" bordercolor=\"#F6D4AF\" cellspacing=\"0\">\n");
            tampon.Append(titreTempsHtml(traduire("Présent","Present"), traduire("Passé composé","Present perfect"), traduire("Présent","Present")));
            // Each form row pairs a tense code in the first column with the code 100 above it in
            // the second, for example 0 with 100 and 6 with 106, and puts the second mode's tense
            // in the third.
            tampon.Append(ligneTempsHtml(blocTempsHtml(0), blocTempsHtml(100), blocTempsHtml(42)));

            // Only the full level shows code 142 in the third column; at other levels that cell is
            // padded with &nbsp; so the row keeps three cells.
            if(niveau == PanelLayout.DETAIL_COMPLET) 
            {
                tampon.Append(titreTempsHtml(traduire("Imparfait","Imperfect"), traduire("Plus-que-parfait","Pluperfect"), traduire("Passé","Past")));
                tampon.Append(ligneTempsHtml(blocTempsHtml(6), blocTempsHtml(106), blocTempsHtml(142)));
            } 
            else 
            {
                tampon.Append(titreTempsHtml(traduire("Imparfait","Imperfect"), traduire("Plus-que-parfait","Pluperfect"), "&nbsp;"));
                tampon.Append(ligneTempsHtml(blocTempsHtml(6), blocTempsHtml(106), "&nbsp;"));
            }
            
            tampon.Append(titreTempsHtml(traduire("Passé simple","Simple past"), traduire("Passé antérieur","Past perfect"), traduire("Gérondif présent","Gerondive present")));
            tampon.Append(ligneTempsHtml(blocTempsHtml(12), blocTempsHtml(112), blocTempsHtml(251)));
            tampon.Append(titreTempsHtml(traduire("Futur simple","Future"), traduire("Futur antérieur","Past future"), traduire("Gérondif passé","Gerondive past")));
            tampon.Append(ligneTempsHtml(blocTempsHtml(18), blocTempsHtml(118), blocTempsHtml(252)));
            tampon.Append("</table>\n");

            // Subjonctif            
            tampon.Append("<a name=\"Subjonctif\"></a>\n");
            tampon.Append(titreModeHtml(traduire("Subjonctif","Subjunctive"), traduire("Participe","Participle")));
            tampon.Append("<table border=\"1\" width=\"600\" bordercolor=\"#F6D4AF\" cellspacing=\"0\">\n");
            tampon.Append(titreTempsHtml(traduire("Présent","Present"), traduire("Passé","Past"), traduire("Présent","Present")));
            tampon.Append(ligneTempsHtml(blocTempsHtml(24), blocTempsHtml(124), blocTempsHtml(46)));

            // The second subjunctive row appears at every level except DETAIL_SIMPLE, while the
            // extra indicative and conditional cells need DETAIL_COMPLET.
            if (niveau != PanelLayout.DETAIL_SIMPLE) 
            {
                tampon.Append(titreTempsHtml(traduire("Imparfait","Imperfect"), traduire("Plus-que-parfait","Pluperfect"), traduire("Passé","Past")));
                // 255 here is the combined code that blocTempsHtml expands into five forms, not a
                // single tense.
                tampon.Append(ligneTempsHtml(blocTempsHtml(30), blocTempsHtml(130), blocTempsHtml(255)));
            }

            tampon.Append("</table>\n");
            
            // Conditionnel
            tampon.Append("<a name=\"Conditionnel\"></a>\n");
            tampon.Append(titreModeHtml(traduire("Conditionnel","Conditional"), "&nbsp;"));
            tampon.Append("<table border=\"1\" width=\"600\" bordercolor=\"#F6D4AF\" cellspacing=\"0\">\n");

            // Code 137 is shown only at the full level; at other levels the third column is
            // padded.
            if (niveau == PanelLayout.DETAIL_COMPLET) 
            {
                tampon.Append(titreTempsHtml(traduire("Présent","Present"), traduire("Passé 1<sup>ère</sup>forme","First past"), traduire("Passé 2<sup>ème</sup> forme","Second past")));
                tampon.Append(ligneTempsHtml(blocTempsHtml(36), blocTempsHtml(136), blocTempsHtml(137)));
            } 
            else 
            {
                tampon.Append(titreTempsHtml(traduire("Présent","Present"), traduire("Passé 1<sup>ère</sup>forme","First past"), "&nbsp;"));
                tampon.Append(ligneTempsHtml(blocTempsHtml(36), blocTempsHtml(136), "&nbsp;"));
            }
            tampon.Append("</table>\n");
        }

        #endregion                

        #region ODT

        /// <summary>
        /// Export odt, ne produit aucun fichier
        /// </summary>
        private void genererOdt()
        {
        }

        #endregion

        #region RTF
        private void genererRtf()
        {
            // Initialisation du buffer de sortie
            tampon = new StringBuilder(128000);
            // The steps run in this order because piedRtf closes groups opened earlier, and
            // convertirAccentsRtf must see the finished text, verb and cells included, before it
            // is written.
            enteteRtf();
            corpsRtf();
            piedRtf();
            convertirAccentsRtf();

            // Ecriture du fichier
            ecrireFichier();
        }

        /// <summary>
        /// Writes the RTF prolog: a font table, a colour table built from the five RtfFormatter
        /// colours, the document information group and the page geometry. The colour order matters
        /// because the body refers to colours by their index.
        /// </summary>
        private void enteteRtf()
        {
            // Style/Police/Couleurs/Titre
            Color c;
            // Each colour is split into its red, green and blue bytes, 0 to 255, for the \red,
            // \green and \blue control words.
            c = configAffichage.GetEndingColor();
            int r = c.R;

            c = configAffichage.GetEndingColor();
            int g = c.G;

            c = configAffichage.GetEndingColor();
            int bb = c.B;

            c = configAffichage.GetStemColor();
            int r2 = c.R;

            c = configAffichage.GetStemColor();
            int g2 = c.G;

            c = configAffichage.GetStemColor();
            int bb2 = c.B;

            c= configAffichage.GetPronounColor();
            int r3 = c.R;

            c = configAffichage.GetPronounColor();
            int g3 = c.G;

            c = configAffichage.GetPronounColor();
            int bb3 = c.B;

            c = configAffichage.GetTitleColor();
            int r4 = c.R;

            c = configAffichage.GetTitleColor();
            int g4 = c.G;

            c= configAffichage.GetTitleColor();
            int bb4 = c.B;

            c= configAffichage.GetReflexiveColor();
            int r5 = c.R;

            c = configAffichage.GetReflexiveColor();
            int g5 = c.G;

            c = configAffichage.GetReflexiveColor();
            int bb5 = c.B;
            
            // \deff0 makes font 0 the default; table text switches to font 1 with \f1.
            tampon.Append("{\\rtf1\\ansi\\deff0\n");
            tampon.Append("{\\fonttbl\n");
            tampon.Append("{\\f0\\fswiss Arial}\n");
            tampon.Append("{\\f1\\fscript Arioso}\n");
            tampon.Append("}\n");

            // Tablo des couleurs            
            tampon.Append("{\\colortbl ;");
            // The table opens with an empty entry, so under the RTF colour table rules index 0 is
            // the default colour and these lines are indices 1 to 5: ending, stem, pronoun, title,
            // reflexive. \cf4 in titreTempsRtf therefore uses the title colour. A pure red ending
            // colour, for example, writes \red255\green0\blue0;.
            tampon.Append("\\red" + r + "\\green" + g + "\\blue" + bb + ";\n");
            tampon.Append("\\red" + r2 + "\\green" + g2 + "\\blue" + bb2 + ";\n");
            tampon.Append("\\red" + r3 + "\\green" + g3 + "\\blue" + bb3 + ";\n");
            tampon.Append("\\red" + r4 + "\\green" + g4 + "\\blue" + bb4 + ";\n");
            tampon.Append("\\red" + r5 + "\\green" + g5 + "\\blue" + bb5 + ";\n");
            tampon.Append("}");
            
            // Passage de la balise TITLE a SUBJECT coté USER
            tampon.Append("{\\info\n");
            // The info group holds document properties only; none of it is shown on the page.
            tampon.Append("{\\title PriteNor}\n");
            tampon.Append("{\\subject verbe " + verbe + "}\n");
            tampon.Append("{\\author Jean Martin}\n");
            tampon.Append("{\\company PriteNor}\n");
            tampon.Append("{\\keywords conjugaison " + verbe + "}\n");
            tampon.Append("{\\doccomm Conjugaison du verbe " + verbe + " via www.verbes.example}\n");
            tampon.Append("{\\hlinkbase http://www.verbes.example}\n");
            tampon.Append("}\n");

            // Set de la feuille A4
            tampon.Append("\\paperw11906\\paperh16838\\margl1417\\margr1417\\margt1417\\margb1417\n");
        }

        private void piedRtf()
        {            
            tampon.Append("}\n");
            tampon.Append("}\n");
        }

        /// <summary>
        /// Génère le titre d'un mode en format RTF
        /// </summary>
        /// <param name="mode">Mode d'écriture type</param>
        private void titreModeRtf(int mode)
        {
            // One cell spanning the full table width of 8996 twips, the right edge of the last
            // tense column, so the title lines up with the four cells below.
            string ttMode = conj.GetModeName(mode);

            tampon.Append("\\trowd\n");
            // \trowd starts a fresh row definition, and \trhdr marks the row as a header row,
            // which RTF readers repeat at the top of each page.
            tampon.Append("\\trhdr\\cellx8996\n"); 
            // \fs18 and \par first emit a small empty paragraph as spacing, then \fs36 sets
            // 18-point bold text, since RTF font sizes are in half points.
            tampon.Append("\\intbl\\f1\\fs18\\par\\f1\\fs36\\ql\\b " + ttMode + " \\b0\\cell\n"); // Ligne titre
            tampon.Append("\\row\n"); 
        }

        /// <summary>
        /// Génère le titre des deux modes en format RTF
        /// </summary>
        /// <param name="mode">Premier mode d'écriture type</param>
        /// <param name="mode2">Second mode d'écriture type</param>
        private void titreDeuxModesRtf(int mode, int mode2)
        {
            string s1 = conj.GetModeName(mode);
            string s2 = conj.GetModeName(mode2);

            tampon.Append("\\trowd\n");
            // Two cells ending at 4552 and 8996 twips; 4552 is twice 2276, so each mode title
            // covers exactly two tense columns below it.
            tampon.Append("\\trhdr\\cellx4552\\cellx8996\n"); 
            tampon.Append("\\intbl\\f1\\fs18\\par\\f1\\fs36\\ql\\b " + s1 + "\\b0\\cell\n"); // Ligne titre
            tampon.Append("\\intbl\\f1\\fs18\\par\\f1\\fs36\\ql\\b " + s2 + "\\b0\\cell\n"); // Ligne titre
            tampon.Append("\\row\n"); 
        }

        /// <summary>
        /// Génère les titre des modes/temps en format RTF
        /// </summary>
        /// <param name="t1">Temps 1</param>
        /// <param name="t2">Temps 2</param>
        /// <param name="t3">Temps 3</param>
        /// <param name="t4">Temps 4</param>
        private void titreTempsRtf(int t1, int t2, int t3, int t4)
        {
            // Recup des titres humain
            string p = t1 == -1 ? "" : conj.GetPartialTenseName(t1);
            // For any argument, -1 skips the engine lookup and leaves that title cell empty;
            // callers pair it with TEMPS_VIDE in the next ligneTempsRtf row.
            string p2 = t2 == -1 ? "" : conj.GetPartialTenseName(t2);
            string p3 = t3 == -1 ? "" : conj.GetPartialTenseName(t3);
            string p4 = t4 == -1 ? "" : conj.GetPartialTenseName(t4);
               
            tampon.Append("\\trowd\n");
            // Right edges at 2276, 4552, 6828 and 8996 twips give three columns 2276 wide and a
            // last one 2168 wide; 8996 fits in the 9072 twips left by an 11906-twip page with two
            // 1417-twip margins.
            tampon.Append("\\trhdr\\cellx2276\\cellx4552\\cellx6828\\cellx8996\n"); 
            // \fs16 is 8 points, and \cf4 picks colour entry 4.
            tampon.Append("\\intbl\\b\\f1\\fs16\\cf4 " + p + " \\b0\\cell\n");
            tampon.Append("\\intbl\\b\\f1\\fs16\\cf4 " + p2 + " \\b0\\cell\n");
            tampon.Append("\\intbl\\b\\f1\\fs16\\cf4 " + p3 + " \\b0\\cell\n"); 
            tampon.Append("\\intbl\\b\\f1\\fs16\\cf4 " + p4 + " \\b0\\cell\n"); 
            tampon.Append("\\row\n"); 
        }

        /// <summary>
        ///  Génère le contenu des temps d'un mode
        /// </summary>
        /// <param name="t1">Temps 1</param>
        /// <param name="t2">Temps 2</param>
        /// <param name="t3">Temps 3</param>
        /// <param name="t4">Temps 4</param>
        private void ligneTempsRtf(int t1, int t2, int t3, int t4)
        {
            // Must follow a titreTempsRtf with the same four column edges so names and forms line
            // up; each cell's text comes from blocTempsRtf.
            tampon.Append("\\trowd\n");
            tampon.Append("\\trhdr\\cellx2276\\cellx4552\\cellx6828\\cellx8996\n"); 
            tampon.Append("\\intbl\\f1\\fs16" + blocTempsRtf(t1) + " \\cell\n");
            tampon.Append("\\intbl\\f1\\fs16" + blocTempsRtf(t2) + " \\cell\n");
            tampon.Append("\\intbl\\f1\\fs16" + blocTempsRtf(t3) + " \\cell\n");
            tampon.Append("\\intbl\\f1\\fs16" + blocTempsRtf(t4) + " \\cell\n");
            tampon.Append("\\row\n");  
        }
        
        /// <summary>
        /// Passe de la couleur sur un mot suivant la longueur d'une fin
        /// </summary>
        /// <param name="conj">Verbe a colorer</param>
        /// <param name="termLong">Longueur de la fin a colorer</param>
        /// <returns>Chaine colorque</returns>
        private string colorerRtf(string conj, int termLong)
        {
            int d = conj.Length - termLong;
            if (d < 0)
                return conj;
            return conj.Substring(0, d)
                + "\\cf2\\b "
                + conj.Substring(d, termLong)
                + "\\cf0\\b0\\par\n";
        }

        /// <summary>
        /// Va colorer et créer le texte d'un bloc de conjug en RTF
        /// </summary>
        /// <param name="temps">Numéro de temps</param>
        /// <returns>Resultat</returns>
        private string blocTempsRtf(int temps)
        {
            // Fillers
            if (temps == TEMPS_VIDE)
                return "";
                        
            // Retour de la sortie
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
            // The cell text is whatever RtfFormatter.AppendTense appends for this code, with -1 as
            // its last argument; this method adds only the filler check.
            configAffichage.AppendTense(sb, temps, -1);
            return sb.ToString();
        }

        /// <summary>
        /// Fabrication du fichier RTF
        /// </summary>
        private void corpsRtf()
        {          
            // Recup sous forme human readable
            string infinitif = conj.GetGroupName();
            // LangVerb is the translated label placed before the verb in the title line.
            string LangVerb = traduire("Verbe","Verb");
            bool existe = conj.IsFound();

            // Header

            tampon.Append("\\qc\n");
            // N'est pas encore considéré comme un premier point de la 1ére par, d'ou l'utilité du 2ème
            tampon.Append(conj.GetLogo());
            tampon.Append("\\par\\par"); 

            // Titre
            tampon.Append("\\f1\\fs36\\qc " + LangVerb + " \\b " + verbe + "\\b0 " + infinitif + "\\par\n");
            // An extra empty paragraph separates the title from the warning or from the first
            // table.
            tampon.Append("\\par\n");
            // Si existe pas -> idiot
            if (!existe) 
            {
                // En text enricht, \n n'est pas considérer comme un retour a la lignes...
                // S'en souvenir ^^
                tampon.Append("\\fs20\\qc\n");
                tampon.Append(traduire("Attention, ce verbe peut ne pas exister, la conjugaison est donnée à titre d'exemple.\n",
                    "Warning, this verb may not exist. Conjugation is given as example.\n")
                    );
                tampon.Append("\\par\n");
            }

            // Temps en premier, utilisé pour les impératifs...
            int niveau = config.GetDetail();
            // Same override as in corpsHtml: the full flag wins over the configured level.
            if (config.GetComplet())
                niveau = PanelLayout.DETAIL_COMPLET;

            // Indicatif

            // Diff des modes dans les RTFs puisque impossible (temps de travail augmenté de fou)
            // décaler les BG ou les sauter

            // Pres/past/Imp
            titreModeRtf(300);            
            // Each titreTempsRtf and ligneTempsRtf pair shares four column positions, so the Nth
            // name code sits above the Nth tense code, for example 400 above 0 and 402 above 6.
            titreTempsRtf(400,402,404,406);
            ligneTempsRtf(0,6,12,18);
            
            // Impe/pluperf/none
            titreTempsRtf(401,403,405,407);
            // The second indicative row holds the codes 100 above the first row's codes: 100, 106,
            // 112 and 118.
            ligneTempsRtf(100,106,112,118);

            // The three branches differ in how the remaining modes are packed into rows; every row
            // keeps four cells, padded with -1 titles and TEMPS_VIDE cells.
            if (niveau == PanelLayout.DETAIL_COMPLET)
            {
                // Subj/part/none
                titreModeRtf(301);
                titreTempsRtf(400,408,402,403);
                ligneTempsRtf(24,124,30,130);

                titreModeRtf(302);
                titreTempsRtf(400,409,410,-1);
                ligneTempsRtf(36,136,137,TEMPS_VIDE);

                titreDeuxModesRtf(303,304);
                titreTempsRtf(400,408,400,408);
                ligneTempsRtf(42,142,46,255);

                titreDeuxModesRtf(305,306);
                titreTempsRtf(400,408,400,408);
                ligneTempsRtf(253,254,251,252);
            } 
            else if (niveau == PanelLayout.DETAIL_NORMAL)
            {
                // Subj/part/none
                titreModeRtf(301);
                titreTempsRtf(400,408,402,403);
                ligneTempsRtf(24,124,30,130);

                // Cond/none               
                titreDeuxModesRtf(302,303);
                titreTempsRtf(400,409,400,-1);
                ligneTempsRtf(36,136,42,TEMPS_VIDE);
                titreDeuxModesRtf(305,306);
                titreTempsRtf(400,408,400,408);
                ligneTempsRtf(253,254,251,252);

                titreModeRtf(304);
                titreTempsRtf(400,408,-1,-1);
                ligneTempsRtf(46,255,TEMPS_VIDE,TEMPS_VIDE);               

            } 
            else 
            {
                // At the lowest level two modes share each title row, giving fewer rows than the
                // other branches.
                titreDeuxModesRtf(301,302);
                titreTempsRtf(400,408,400,409);
                ligneTempsRtf(24,124,36,136);

                titreDeuxModesRtf(303,304);
                titreTempsRtf(400,408,400,-1);
                ligneTempsRtf(42,TEMPS_VIDE,46,255);

                titreDeuxModesRtf(305,306);
                titreTempsRtf(400,408,400,408);
                ligneTempsRtf(253,254,251,252);
            }
        }

        #endregion

        #region LEXTO 1.0.5
        /// <summary>
        /// Replaces each listed lowercase accented letter with an RTF \'hh hex escape in the ANSI
        /// code page declared by \ansi in the header; all other characters pass through unchanged.
        /// StringBuilder.Replace edits the buffer in place and returns it, so the assignments keep
        /// the same object.
        /// </summary>
        private void convertirAccentsRtf()
        {
            tampon = tampon.Replace("à","\\'e0");
            tampon = tampon.Replace("â","\\'e2");
            tampon = tampon.Replace("ä","\\'e4");
            tampon = tampon.Replace("á","\\'e1");
            tampon = tampon.Replace("é","\\'e9");
            tampon = tampon.Replace("è","\\'e8");
            tampon = tampon.Replace("ê","\\'ea");
            tampon = tampon.Replace("ë","\\'eb");
            tampon = tampon.Replace("ú","\\'fa");
            tampon = tampon.Replace("ù","\\'f9");
            tampon = tampon.Replace("û","\\'fb");
            tampon = tampon.Replace("ü","\\'fc");
            tampon = tampon.Replace("î","\\'ee");
            tampon = tampon.Replace("ï","\\'ef");
            tampon = tampon.Replace("í","\\'ed");
            tampon = tampon.Replace("ì","\\'ec");
            tampon = tampon.Replace("ô","\\'f4");
            tampon = tampon.Replace("ö","\\'f6");
            tampon = tampon.Replace("ó","\\'f3");
            tampon = tampon.Replace("ò","\\'f2");
            tampon = tampon.Replace("ç","\\'e7");
            tampon = tampon.Replace("ñ","\\'f1");
        }

        #endregion

        #endregion

        #region SURCHAGES

        /// <summary>
        /// An empty nom writes nothing; nom must not be null, because File.CreateText rejects a
        /// null path.
        /// </summary>
        public void genererFichier(string nom, int mode)
        {
            if (nom == "")
                return;
            
            // Local vars
            nomFichier = nom;
            // lang and verbe are read before dispatch because traduire and the header methods use
            // them; they reflect whatever verb the engine holds at this moment.
            lang = conj.GetLanguage();
            verbe = conj.GetVerb();

            // A mode matching none of the three constants falls through the switch and nothing is
            // written.
            switch (mode) 
            {
                case FORMAT_RTF: genererRtf(); break;
                case FORMAT_HTML: genererHtml(); break;
                case FORMAT_ODT: genererOdt(); break;
            }
        }

        #endregion
    }
}
