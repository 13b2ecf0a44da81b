/*
 * Builds RTF text that shows a verb's conjugation, reading forms and names from a
 * ConjugationEngine. Colour and font setters rebuild a cached header holding the font and colour
 * tables. FormatTense, FormatRule and FormatEmptyTense each start a builder from that header,
 * append a body and the closing brace, then escape accented letters. For tense bodies, AppendTense
 * asks the engine for each form and HighlightEnding splits it into a stem and a bold ending.
 * FormatPronouns then colours pronouns and inserts tabs according to the show and align flags. The
 * header is first built inside the constructor, so no Format call can run before it exists.
 */
namespace A0 {
    public class RtfFormatter {
        /// <summary>
        /// Read at call time by every Format method, so the output follows whatever state the
        /// engine holds at that moment.
        /// </summary>
        private global::PriteNor.ConjugationEngine conjugueur;
        /// <summary>
        /// Copied into each new document; every setter of a value it embeds calls BuildHeader to
        /// keep it current.
        /// </summary>
        private string rtfHeader;
        private string rtfFooter;
        private string fontName;
        private int fontSize;
        /// <summary>
        /// Tab stop positions in twips, set only by SetFontSize as 25 and 55 times the font size.
        /// </summary>
        private int firstTab;
        private int secondTab;
        private bool alignOnTabs;
        private bool showQue;
        private bool showPronouns;
        private System.Drawing.Color endingColor;
        private System.Drawing.Color stemColor;
        private System.Drawing.Color pronounColor;
        private System.Drawing.Color reflexiveColor;
        private System.Drawing.Color titleColor;

        /// <summary>
        /// SetFontName runs BuildHeader before any colour is set, so the first header holds empty
        /// colours with all components 0. Each colour setter below rebuilds it, and the last one
        /// leaves the final table. SetFontSize(18) gives tab stops at 450 and 990 twips.
        /// </summary>
        public RtfFormatter(global::PriteNor.ConjugationEngine conj) {
            SetFontName("Tahoma");
            SetFontSize(18);
            SetAlignOnTabs(true);
            SetShowQue(true);
            SetShowPronouns(true);
            conjugueur = conj;
            SetEndingColor(System.Drawing.Color.FromArgb(0, 84, 227));
            SetStemColor(System.Drawing.Color.FromArgb(0, 0, 0));
            SetPronounColor(System.Drawing.Color.FromArgb(0, 0, 0));
            SetReflexiveColor(System.Drawing.Color.FromArgb(0, 0, 0));
            SetTitleColor(System.Drawing.Color.FromArgb(0, 0, 0));
        }

        public void SetEndingColor(System.Drawing.Color color) {
            endingColor = color;
            BuildHeader();
        }

        public System.Drawing.Color GetEndingColor() {
            return endingColor;
        }

        public void SetStemColor(System.Drawing.Color color) {
            stemColor = color;
            BuildHeader();
        }

        public System.Drawing.Color GetStemColor() {
            return stemColor;
        }

        public void SetPronounColor(System.Drawing.Color color) {
            pronounColor = color;
            BuildHeader();
        }

        public System.Drawing.Color GetPronounColor() {
            return pronounColor;
        }

        public void SetReflexiveColor(System.Drawing.Color color) {
            reflexiveColor = color;
            BuildHeader();
        }

        public System.Drawing.Color GetReflexiveColor() {
            return reflexiveColor;
        }

        public void SetTitleColor(System.Drawing.Color color) {
            titleColor = color;
            BuildHeader();
        }

        public System.Drawing.Color GetTitleColor() {
            return titleColor;
        }

        /// <summary>
        /// The colour order here sets the \cfN numbers used everywhere else. Title (GetTitleColor)
        /// comes fourth and reflexive (GetReflexiveColor) fifth, which is not the order of the
        /// getters. Reordering these lines changes every colour in the output.
        /// </summary>
        private void BuildHeader() {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(2048);
            // Only fontName and the five colours go into the header, which is why only their
            // setters call BuildHeader; size and tab stops are written into each body instead.
            stringBuilder.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang2060{\\fonttbl{\\f0\\fswiss\\fcharset0 " + fontName + ";}}");
            // The lone ';' is RTF's empty first entry (index 0, the reader's default colour), so
            // the entries below are \cf1 to \cf5 and \cf0 elsewhere resets to the default.
            stringBuilder.Append("{\\colortbl ;");
            stringBuilder.Append("\\red" + GetEndingColor().R + "\\green" + GetEndingColor().G + "\\blue" + GetEndingColor().B + ";\n");
            stringBuilder.Append("\\red" + GetStemColor().R + "\\green" + GetStemColor().G + "\\blue" + GetStemColor().B + ";\n");
            stringBuilder.Append("\\red" + GetPronounColor().R + "\\green" + GetPronounColor().G + "\\blue" + GetPronounColor().B + ";\n");
            stringBuilder.Append("\\red" + GetTitleColor().R + "\\green" + GetTitleColor().G + "\\blue" + GetTitleColor().B + ";\n");
            stringBuilder.Append("\\red" + GetReflexiveColor().R + "\\green" + GetReflexiveColor().G + "\\blue" + GetReflexiveColor().B + ";\n");
            stringBuilder.Append("}");
            stringBuilder.Append("{\\*\\generator PriteNor;}");
            rtfHeader = stringBuilder.ToString();
            // The footer closes the group opened by '{\rtf1', so each document must be header,
            // body and footer in that order.
            rtfFooter = "}";
            stringBuilder = null;
        }

        /// <summary>
        /// Counts termLong characters back from the end of the form: a 7-character form with
        /// termLong 3 puts its first 4 characters in \cf2 (stem colour) and its last 3 in bold \cf1
        /// (ending colour), then resets colour and bold and ends the paragraph. When termLong
        /// exceeds the length, the form comes back unchanged, with no colour codes or \par.
        /// </summary>
        private string HighlightEnding(string conj, int termLong, int enlevePos) {
            int stemLength = conj.Length - termLong;
            if (stemLength < 0) {
                return conj;
            }
            return "\\cf2 " + conj.Substring(0, stemLength) + "\\cf1\\b " + conj.Substring(stemLength, termLong) + "\\cf0\\b0\\par\n";
        }

        /// <summary>
        /// Plain substring replacement over the entire builder, header and title included, so the
        /// order of the three stages matters: remove what the flags hide, wrap what remains in
        /// colour codes, then add tabs.
        /// </summary>
        private System.Text.StringBuilder FormatPronouns(System.Text.StringBuilder sb) {
            // que survives only when both flags are on, so hiding pronouns hides que as well.
            if (!GetShowQue() || !GetShowPronouns()) {
                sb = sb.Replace("que ", "");
                sb = sb.Replace("qu'", "");
            }
            if (!GetShowPronouns()) {
                sb = sb.Replace("je ", "");
                sb = sb.Replace("j'", "");
                sb = sb.Replace("tu ", "");
                sb = sb.Replace("il ", "");
                sb = sb.Replace("elle ", "");
                sb = sb.Replace("on ", "");
                sb = sb.Replace("ça ", "");
                sb = sb.Replace("nous ", "");
                sb = sb.Replace("vous ", "");
                sb = sb.Replace("ils ", "");
                sb = sb.Replace("elles ", "");
            }
            // The reflexive patterns need a leading space, so they match only after a preceding
            // word; they switch to \cf5 (reflexive colour) and back to \cf2 (stem colour), while '
            // en ' takes the pronoun colour \cf3.
            sb = sb.Replace(" me ", " \\cf5 me \\cf2 ");
            sb = sb.Replace(" te ", " \\cf5 te \\cf2 ");
            sb = sb.Replace(" se ", " \\cf5 se \\cf2 ");
            sb = sb.Replace(" m'", " \\cf5 m'\\cf2 ");
            sb = sb.Replace(" t'", " \\cf5 t'\\cf2 ");
            sb = sb.Replace(" s'", " \\cf5 s'\\cf2 ");
            sb = sb.Replace(" en ", " \\cf3 en \\cf2 ");
            sb = sb.Replace("que ", "\\cf3 que \\cf2 ");
            sb = sb.Replace("qu'", "\\cf3 qu'\\cf2 ");
            sb = sb.Replace("je ", "\\cf3 je \\cf2 ");
            sb = sb.Replace("j'", "\\cf3 j'\\cf2 ");
            sb = sb.Replace("tu ", "\\cf3 tu \\cf2 ");
            sb = sb.Replace("il ", "\\cf3 il \\cf2 ");
            sb = sb.Replace("elle ", "\\cf3 elle \\cf2 ");
            sb = sb.Replace("on ", "\\cf3 on \\cf2 ");
            sb = sb.Replace("ça ", "\\cf3 ça \\cf2 ");
            sb = sb.Replace("nous ", "\\cf3 nous \\cf2 ");
            sb = sb.Replace("vous ", "\\cf3 vous \\cf2 ");
            // A doubled 'nous ' or 'vous ' first becomes two '\cf3 nous \cf2 ' runs, because '
            // nous ' is not among the reflexive patterns above; this step recolours the second run
            // with \cf5 so it reads as reflexive.
            sb = sb.Replace("\\cf3 nous \\cf2 \\cf3 nous \\cf2 ", "\\cf3 nous \\cf5 nous \\cf2 ");
            sb = sb.Replace("\\cf3 vous \\cf2 \\cf3 vous \\cf2 ", "\\cf3 vous \\cf5 vous \\cf2 ");
            sb = sb.Replace("ils ", "\\cf3 ils \\cf2 ");
            sb = sb.Replace("elles ", "\\cf3 elles \\cf2 ");
            // Turning each pronoun's trailing space into \tab pushes the next word to a tab stop:
            // 'que je ...' gets two tabs, placing je at firstTab and the verb at secondTab, while
            // 'je ...' alone puts the verb at firstTab.
            if (GetAlignOnTabs()) {
                sb = sb.Replace("que ", "que\\tab ");
                sb = sb.Replace("qu'", "qu'\\tab ");
                sb = sb.Replace("je ", "je\\tab ");
                sb = sb.Replace("j'", "j'\\tab ");
                sb = sb.Replace("tu ", "tu\\tab ");
                sb = sb.Replace("il ", "il\\tab ");
                sb = sb.Replace("elle ", "elle\\tab ");
                sb = sb.Replace("on ", "on\\tab ");
                sb = sb.Replace("ça ", "ça\\tab ");
                sb = sb.Replace("nous ", "nous\\tab ");
                sb = sb.Replace("vous ", "vous\\tab ");
                sb = sb.Replace("ils ", "ils\\tab ");
                sb = sb.Replace("elles ", "elles\\tab ");
            }
            return sb;
        }

        /// <summary>
        /// Rewrites the listed lowercase letters as RTF \'hh escapes for the code page 1252
        /// declared in the header; other characters pass through unchanged. FormatTense calls it
        /// after FormatPronouns because escaping ç first would stop 'ça ' from matching.
        /// </summary>
        private System.Text.StringBuilder EscapeAccents(System.Text.StringBuilder sb) {
            sb = sb.Replace("à", "\\'e0");
            sb = sb.Replace("â", "\\'e2");
            sb = sb.Replace("ä", "\\'e4");
            sb = sb.Replace("á", "\\'e1");
            sb = sb.Replace("é", "\\'e9");
            sb = sb.Replace("è", "\\'e8");
            sb = sb.Replace("ê", "\\'ea");
            sb = sb.Replace("ë", "\\'eb");
            sb = sb.Replace("ú", "\\'fa");
            sb = sb.Replace("ù", "\\'f9");
            sb = sb.Replace("û", "\\'fb");
            sb = sb.Replace("ü", "\\'fc");
            sb = sb.Replace("î", "\\'ee");
            sb = sb.Replace("ï", "\\'ef");
            sb = sb.Replace("í", "\\'ed");
            sb = sb.Replace("ì", "\\'ec");
            sb = sb.Replace("ô", "\\'f4");
            sb = sb.Replace("ö", "\\'f6");
            sb = sb.Replace("ó", "\\'f3");
            sb = sb.Replace("ò", "\\'f2");
            sb = sb.Replace("ç", "\\'e7");
            sb = sb.Replace("ñ", "\\'f1");
            return sb;
        }

        /// <summary>
        /// Appends an optional title and one line per form, then applies FormatPronouns to the
        /// whole builder, not only the new lines. A tempsNom of -1 omits the title; otherwise the
        /// title paragraph sets the tab stops, f0, the \fs size and the title colour \cf4. The
        /// value of temps decides which forms are printed.
        /// </summary>
        public System.Text.StringBuilder AppendTense(System.Text.StringBuilder sb, int temps, int tempsNom) {
            // Every line repeats the tab stops; at font size 18 this prefix is \tx450\tx990.
            string tabStops = "\\tx" + firstTab + "\\tx" + secondTab + " ";
            string lineEnd = "\n";
            // These two codes print only indexes 1, 3 and 4, giving three lines.
            if (temps == 42 || temps == 142) {
                if (tempsNom != -1) {
                    sb = sb.Append("\\viewkind4\\uc1\\pard\\tx" + firstTab + "\\tx" + secondTab + "\\b\\i\\f0\\fs"
                        + fontSize + "\\cf4 " + conjugueur.GetPartialTenseName(tempsNom) + "\\b0\\i0\\par\n");
                }
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(temps, 1), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(temps, 3), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(temps, 4), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
            } else if (temps == 46 || temps == 251 || temps == 252 || temps == 253 || temps == 254) {
                if (tempsNom != -1) {
                    sb = sb.Append("\\viewkind4\\uc1\\pard\\tx" + firstTab + "\\tx" + secondTab + "\\b\\i\\f0\\fs"
                        + fontSize + "\\cf4 " + conjugueur.GetPartialTenseName(tempsNom) + "\\b0\\i0\\par\n");
                }
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(temps), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
            } else if (temps == 255) {
                if (tempsNom != -1) {
                    sb = sb.Append("\\viewkind4\\uc1\\pard\\tx" + firstTab + "\\tx" + secondTab + "\\b\\i\\f0\\fs"
                        + fontSize + "\\cf4 " + conjugueur.GetPartialTenseName(tempsNom) + "\\b0\\i0\\par\n");
                }
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(45), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(247), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(248), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(249), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(250), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
            } else if (temps == 256) {
                if (tempsNom != -1) {
                    sb = sb.Append("\\viewkind4\\uc1\\pard\\tx" + firstTab + "\\tx" + secondTab + "\\b\\i\\f0\\fs"
                        + fontSize + "\\cf4 " + conjugueur.GetPartialTenseName(tempsNom) + " & " + conjugueur.GetTenseName(251) + "\\b0\\i0\\par\n");
                }
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(253), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(254), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(251), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(252), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
            } else {
                if (tempsNom != -1) {
                    sb = sb.Append("\\viewkind4\\uc1\\pard\\tx" + firstTab + "\\tx" + secondTab + "\\b\\i\\f0\\fs"
                        + fontSize + "\\cf4 " + conjugueur.GetPartialTenseName(tempsNom) + "\\b0\\i0\\par\n");
                }
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(temps, 0), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(temps, 1), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(temps, 2), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(temps, 3), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(temps, 4), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
                sb = sb.Append(tabStops + HighlightEnding(conjugueur.Conjugate(temps, 5), conjugueur.GetEndingLength(), conjugueur.GetImperativeLength()) + lineEnd);
            }
            return this.FormatPronouns(sb);
        }

        /// <summary>
        /// Order is header, body, footer, then escaping, so every text the engine supplies,
        /// including the tense name, is escaped.
        /// </summary>
        public string FormatTense(int temps, int tempsNom) {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(rtfHeader, rtfHeader.Length + 2048);
            stringBuilder = this.AppendTense(stringBuilder, temps, tempsNom);
            stringBuilder = stringBuilder.Append(rtfFooter);
            stringBuilder = this.EscapeAccents(stringBuilder);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Uses a fixed 'Commentaire' title in \cf4 and the engine's model name in the stem colour;
        /// FormatPronouns is not applied, so the pronoun flags do not affect this text.
        /// </summary>
        public string FormatRule() {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(rtfHeader, rtfHeader.Length + 1024);
            stringBuilder = stringBuilder.Append("\\viewkind4\\uc1\\pard\\b\\i\\f0\\fs" + fontSize + "\\cf4 Commentaire\\b0\\i0\\par\n");
            stringBuilder = stringBuilder.Append("\\cf2 " + conjugueur.GetModelName());
            stringBuilder = stringBuilder.Append(rtfFooter);
            stringBuilder = this.EscapeAccents(stringBuilder);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Only the title paragraph, laid out like AppendTense's title, with no forms beneath it.
        /// </summary>
        public string FormatEmptyTense(int tempsNom) {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(rtfHeader, rtfHeader.Length + 1024);
            stringBuilder = stringBuilder.Append("\\viewkind4\\uc1\\pard\\tx" + firstTab + "\\tx" + secondTab + "\\b\\i\\f0\\fs"
                + fontSize + "\\cf4 " + conjugueur.GetPartialTenseName(tempsNom) + "\\b0\\i0\\par\n");
            stringBuilder = stringBuilder.Append(rtfFooter);
            stringBuilder = this.EscapeAccents(stringBuilder);
            return stringBuilder.ToString();
        }

        public void SetFontName(string t) {
            fontName = t;
            BuildHeader();
        }

        public string GetFontName(string t) {
            return fontName;
        }

        /// <summary>
        /// Values outside 10 to 40 are ignored and keep the previous size and tabs. The size is
        /// written into bodies as \fs, which counts half-points, so 18 gives 9 pt. No header
        /// rebuild is needed because the header holds no size.
        /// </summary>
        public void SetFontSize(int t) {
            if (t < 10 || t > 40) {
                return;
            }
            fontSize = t;
            firstTab = t * 25;
            secondTab = t * 55;
        }

        public int GetFontSize() {
            return fontSize;
        }

        /// <summary>
        /// This flag and the two below are read only when a body is formatted, so a change takes
        /// effect on the next Format call.
        /// </summary>
        public void SetAlignOnTabs(bool t) {
            alignOnTabs = t;
        }

        public bool GetAlignOnTabs() {
            return alignOnTabs;
        }

        public void SetShowQue(bool t) {
            showQue = t;
        }

        public bool GetShowQue() {
            return showQue;
        }

        public void SetShowPronouns(bool t) {
            showPronouns = t;
        }

        public bool GetShowPronouns() {
            return showPronouns;
        }
    }
}
