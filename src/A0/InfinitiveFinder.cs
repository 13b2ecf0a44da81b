/*
 * Finds the infinitives that could have produced a typed French verb form. trouverInfinitif
 * lowercases the input and strips subject, object and reflexive pronouns. It then either finds the
 * input directly in the engine's verb list, or strips a likely ending and asks the engine for up
 * to 150 similar verbs. Candidates are tested in widening batches, mixed with fixed groups of
 * common irregular verbs, until a batch yields a match; each candidate is loaded and conjugated
 * over a set of tense codes, and every form equal to the input is recorded. Matches are gathered
 * in four parallel collections and turned into an InfinitiveMatch array, and the engine's previous
 * verb is restored.
 */
using System;
using System.Collections.Specialized;
using System.Text;

namespace A0
{
    public class InfinitiveFinder
    {               
        #region INITIALISATION

        private PriteNor.ConjugationEngine conj;       // Donnees de conjugaison

        private string verbe;  // Verbe de depart

        /// <summary>
        /// Replaced by copieTemps on each search and returned directly, so the caller holds the
        /// same array the finder keeps until the next call.
        /// </summary>
        private InfinitiveMatch[] sortie;  // Tableau de conjugaison de sortie
        /// <summary>
        /// tVerbe, tConj, tTemps and tRes are parallel: ajoutVerbeTrouve adds one entry to each, so
        /// index k in all four describes the same match.
        /// </summary>
        private StringCollection tVerbe;
        private StringCollection tConj;
        private StringCollection tTemps;
        private StringCollection tRes;
        /// <summary>
        /// Infinitives already tested in this search, so a candidate that shows up in several
        /// batches or fixed groups is conjugated only once.
        /// </summary>
        private StringCollection tVerbeTraite;


        public InfinitiveFinder(PriteNor.ConjugationEngine c)
        {
            conj = c;  // Appel initial Chercheur d'infinitifs

            sortie = null;

            tVerbe = new StringCollection();
            tConj = new StringCollection();
            tTemps = new StringCollection();
            tRes = new StringCollection();
            tVerbeTraite = new StringCollection();
        }

        #endregion

        #region METHODES INTERNES

        #region AJOUTVERBETROUVE

        /// <summary>
        /// Decodage de la personne
        /// </summary>
        /// <param name="p">Code personne</param>
        private string nomPersonne(int p)
        {            
            // Codes 0 to 5 are the six persons, 8 also maps to the third singular, and any other
            // code, including the -1 used for forms without a person, gives "-".
            string s = "-";
            switch(p) 
            {
                case 0: s = "Première personne du singulier"; break;
                case 1: s = "Deuxième personne du singulier"; break;
                case 2:
                case 8: s = "Troisième personne du singulier"; break;
                case 3: s = "Première personne du pluriel"; break;
                case 4: s = "Deuxième personne du pluriel"; break;
                case 5: s = "Troisième personne du pluriel"; break;                    
            }
            return s;
        }
        
        /// <summary>
        /// Ajoute les infos d'un verbe trouve
        /// </summary>
        /// <param name="v">Infinitif verbe</param>
        /// <param name="c">Conjug</param>
        /// <param name="t">Temps</param>
        /// <param name="p">Pers</param>
        private void ajoutVerbeTrouve(String v,String c, int t, int p)
        {
            tVerbe.Add(v);
            tConj.Add(c);
            tTemps.Add(conj.GetTenseName(t));
            tRes.Add(nomPersonne(p));
        }
        
        /// <summary>
        /// Enregistre une conjug
        /// </summary>
        /// <param name="temps">Code temps</param>
        /// <param name="pers">Code personne</param>
        private void remplirColonne(int temps, int pers)
        {
            // ShowPronouns comes before reading the form and HidePronouns after it; the infinitive
            // is then read from GetVerb and stored with the form.
            conj.ShowPronouns();

            string conjug;

            // -1 selects the Conjugate overload without a person, used for the single-form tense
            // codes.
            if(pers != -1)
                conjug = conj.Conjugate(temps,pers);                                    
            else
                conjug = conj.Conjugate(temps);                                  

            conj.HidePronouns();

            ajoutVerbeTrouve(conj.GetVerb(),conjug,temps,pers);
        }

        /// <summary>
        /// Controle d'un temps primitif
        /// </summary>
        /// <param name="temps">Code temps primitif si besoin (avec les pers shift)</param>
        private void remplirTrouves(int temps)
        {
            // Code 42 is checked only for persons 1, 3 and 4, the same persons the HTML export
            // shows for it.
            if (temps == 42)
            {
                if (conj.Conjugate(42, 1) == verbe) 
                    remplirColonne(42, 1);

                if (conj.Conjugate(42, 3) == verbe) 
                    remplirColonne(42, 3);

                if (conj.Conjugate(42, 4) == verbe) 
                    remplirColonne(42, 4);

                return;
            } else if (temps == 46) 
            {
                if (conj.Conjugate(46) == verbe)
                    remplirColonne(46, -1);

                return;
            } else if (temps == 255) 
            {
                // 255 is not conjugated itself; its forms come from codes 45 and 247 to 249, each
                // recorded under its own code.
                if (conj.Conjugate(45) == verbe) 
                    remplirColonne(45, -1);

                if (conj.Conjugate(247) == verbe) 
                    remplirColonne(247, -1);

                if (conj.Conjugate(248) == verbe) 
                    remplirColonne(248, -1);

                if (conj.Conjugate(249) == verbe) 
                    remplirColonne(249, -1);

                return;
            }

            // Every other code is compared for persons 0 to 5; the comparison runs after the last
            // HidePronouns call, while remplirColonne records the matching form with pronouns
            // shown.
            for (int i=0; i<6; i++) 
            {
                if (conj.Conjugate(temps, i) == verbe) 
                    remplirColonne(temps, i);
            }
        }

        /// <summary>
        /// Parcours des temps primitifs pour retrouver les infs
        /// </summary>
        private void remplirTrouvesParTemps()
        {
            // These are the tense codes read back through Conjugate. Each matching form is
            // recorded, so one input can give several matches.
            remplirTrouves(0);
            remplirTrouves(6);
            remplirTrouves(12);
            remplirTrouves(18);
            remplirTrouves(24);
            remplirTrouves(30);
            remplirTrouves(36);
            remplirTrouves(42);
            remplirTrouves(46);
            remplirTrouves(255);
        }

        /// <summary>
        /// Remplissage des des groupes dans l'infiniteur pour recuperer les infinitifs
        /// </summary>
        /// <param name="vb">Infinitif a decortiquer</param>
        private void recupereBase(string vb)
        {
            // SetVerb loads the candidate, so every Conjugate call in the scan applies to it.
            conj.SetVerb(vb);       // Envoi de l'Infinitif
            remplirTrouvesParTemps();  // Remplissage

            // Latin
            if (conj.HasTwoModels())
            {
                // When the engine reports two models, the same verb is loaded again with the
                // second flag and scanned again, so matches from both are recorded.
                conj.SetVerb(vb, true);
                remplirTrouvesParTemps();
            }
        }

        private void envoiInfinitif(String vb)
        {
            // Exact string comparison, so a verb is skipped only when the same spelling was
            // already tested.
            if (tVerbeTraite.IndexOf(vb) != -1)
                return;

            tVerbeTraite.Add(vb);

            recupereBase(vb);
        }

        private void traiteVerbesTrouves(StringCollection col, int nb, int ignore)
        {            
            // Once any match exists, later batches are skipped; the check runs once per call, so a
            // batch already started is finished even after its first match.
            if (tVerbe.Count != 0)
                return;

            foreach (string s in col)
            {
                if (s == null)
                    continue;

                // Nulls are skipped before this counter, so ignore counts only non-null entries,
                // and because ignore-- compares before it decrements, exactly ignore entries are
                // passed over. For example, (col, 20, 10) tests the 11th to the 30th non-null
                // entries.
                if (ignore-- >0)
                    continue;

                if (nb <= 0)
                    break;

                envoiInfinitif(s);
                nb--;
            }
        }

        private void chercheBase(int level)
        {
            switch(level)
            {
                // Level 1 always tests avoir and être, even after a match; levels 2 to 4 run only
                // while nothing has been found.
                case 1:
                    envoiInfinitif("avoir");
                    envoiInfinitif("être");
                    break;
                case 2:
                    if (tVerbe.Count != 0)
                        break;
                    envoiInfinitif("vouloir");
                    envoiInfinitif("pouvoir");
                    envoiInfinitif("aller");
                    break;
                case 3:
                    if (tVerbe.Count != 0)
                        break;
                    envoiInfinitif("savoir");
                    envoiInfinitif("valoir");
                    envoiInfinitif("tenir");
                    break;
                case 4:
                    if (tVerbe.Count != 0)
                        break;
                    envoiInfinitif("mouvoir");
                    envoiInfinitif("concevoir"); 
                    envoiInfinitif("percevoir");                                       
                    envoiInfinitif("décevoir");
                    envoiInfinitif("recevoir");
                    break;
            }
        }

        private string stripVerbe(string vb)
        {
            string s = vb;

            // The first matching ending wins, so the order of the tests matters, and many branches
            // keep the first letter of the ending. For example, "chantez" loses one letter to give
            // "chante", and "finirons" matches "rons" to give "finir". A form with no listed
            // ending is returned unchanged.
            if (vb.EndsWith("rent")) 
                s = vb.Substring(0, vb.Length - 4);
            else if (vb.EndsWith("ûtes")) 
                s = vb.Substring(0, vb.Length - 3);
            else if (vb.EndsWith("ûmes")) 
                s = vb.Substring(0, vb.Length - 3);
            else if (vb.EndsWith("îtes")) 
                s = vb.Substring(0, vb.Length - 3);
            else if (vb.EndsWith("îmes")) 
                s = vb.Substring(0, vb.Length - 3);
            else if (vb.EndsWith("âtes")) 
                s = vb.Substring(0, vb.Length - 3);
            else if (vb.EndsWith("âmes")) 
                s = vb.Substring(0, vb.Length - 3);
            else if (vb.EndsWith("asse")) 
                s = vb.Substring(0, vb.Length - 3);
            else if (vb.EndsWith("asses")) 
                s = vb.Substring(0, vb.Length - 4);
            else if (vb.EndsWith("assions")) 
                s = vb.Substring(0, vb.Length - 6);
            else if (vb.EndsWith("assiez")) 
                s = vb.Substring(0, vb.Length - 5);
            else if (vb.EndsWith("assent")) 
                s = vb.Substring(0, vb.Length - 5);
            else if (vb.EndsWith("isse")) 
                s = vb.Substring(0, vb.Length - 3);
            else if (vb.EndsWith("isses")) 
                s = vb.Substring(0, vb.Length - 4);
            else if (vb.EndsWith("issions")) 
                s = vb.Substring(0, vb.Length - 6);
            else if (vb.EndsWith("issiez")) 
                s = vb.Substring(0, vb.Length - 5);
            else if (vb.EndsWith("issent")) 
                s = vb.Substring(0, vb.Length - 5);
            else if (vb.EndsWith("usse")) 
                s = vb.Substring(0, vb.Length - 3);
            else if (vb.EndsWith("usses")) 
                s = vb.Substring(0, vb.Length - 4);
            else if (vb.EndsWith("ussions")) 
                s = vb.Substring(0, vb.Length - 6);
            else if (vb.EndsWith("ussiez")) 
                s = vb.Substring(0, vb.Length - 5);
            else if (vb.EndsWith("ussent")) 
                s = vb.Substring(0, vb.Length - 5);
            else if (vb.EndsWith("erais")) 
                s = vb.Substring(0, vb.Length - 4);
            else if (vb.EndsWith("erait")) 
                s = vb.Substring(0, vb.Length - 4);
            else if (vb.EndsWith("erions")) 
                s = vb.Substring(0, vb.Length - 5);
            else if (vb.EndsWith("eriez")) 
                s = vb.Substring(0, vb.Length - 4);
            else if (vb.EndsWith("eront")) 
                s = vb.Substring(0, vb.Length - 4);
            else if (vb.EndsWith("rons")) 
                s = vb.Substring(0, vb.Length - 3);
            else if (vb.EndsWith("rez")) 
                s = vb.Substring(0, vb.Length - 3);
            else if (vb.EndsWith("ront")) 
                s = vb.Substring(0, vb.Length - 4);
            else if (vb.EndsWith("ons")) 
                s = vb.Substring(0, vb.Length - 3);
            else if (vb.EndsWith("ez")) 
                s = vb.Substring(0, vb.Length - 1);
                                           
            return s;
        }

        /// <summary>
        /// Recherche primitive dans les infinitifs inconjugables
        /// </summary>
        private bool rechercheForte()
        {
            // Checks whether the cleaned input is itself in the engine's verb list; if so it is
            // recorded as its own form under code 253 with person -1, whose person text is "-".
            StringCollection col = conj.GetVerbList();
            
            // Si trouve dans le verbe on le renvoit tel quel
            if(col.IndexOf(verbe) != -1) 
            {
                ajoutVerbeTrouve(verbe, verbe, 253, -1);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Recherche sur le S
        /// </summary>
        private void rechercheS()
        {
            // Recherche forte
            if(rechercheForte())
                return;

            // Backup
            int d = conj.GetSuggestionCount();

            // Mode froid
            conj.SetSuggestionCount(150);

            // The suggestion count was raised to 150 just above and is restored from d at the end;
            // the last batch window starts at the 101st entry of this list.
            StringCollection col = new StringCollection();
            
            // Remplissage du tampon temporaire
            conj.SetVerb(stripVerbe(verbe));
            // The candidates are copied before HidePronouns is called, so the list stays the same
            // while later calls load other verbs.
            col.AddRange(conj.GetSuggestions());                
            // A stripped form that is itself a verb ("finirons" gives "finir") gets no suggestions.
            if (conj.IsFound())
                col.Add(conj.GetVerb());
            // Hiding pronouns here makes every comparison in remplirTrouves run with pronouns
            // hidden from the first candidate on.
            conj.HidePronouns();

            // On coupe le mojo
            conj.DictionaryEnabled = false;

            // Prechargement
            traiteVerbesTrouves(col,10,0);
            chercheBase(1);

            // Recherches premiers level
            traiteVerbesTrouves(col,20,10);
            chercheBase(2);

            // Recherches seconds level
            traiteVerbesTrouves(col,50,20);
            chercheBase(3);

            // Recherches troisieme level
            traiteVerbesTrouves(col,100,50);
            chercheBase(4);

            // Reconfium
            traiteVerbesTrouves(col,150,100);

            conj.SetSuggestionCount(d);
        }

        /// <summary>
        /// Clears all five collections, so a search never sees matches or tested verbs from the one
        /// before it.
        /// </summary>
        private void nettoieTemps()
        {
            tVerbe.Clear();
            tConj.Clear();
            tTemps.Clear();
            tRes.Clear();
            tVerbeTraite.Clear();
        }

        /// <summary>
        /// Copie des resultats dans le tableau de sortie
        /// </summary>
        private void copieTemps()
        {
            // Turns the dictionary back on and shows pronouns again, undoing the settings
            // rechercheS changed; this runs on every search, including one settled by
            // rechercheForte.
            conj.DictionaryEnabled = true;

            // Clos les temps
            conj.ShowPronouns();
            
            // Preparation des Tabs
            sortie = new InfinitiveMatch[tVerbe.Count];

            // Creation des backups de travail
            string[] tempT = new string[tVerbe.Count]; 
            string[] tempS = new string[tVerbe.Count]; 
            string[] tempR = new string[tVerbe.Count]; 
            
            // Recup des trouves
            tConj.CopyTo(tempT,0);
            tTemps.CopyTo(tempS,0);
            tRes.CopyTo(tempR,0);

            // Remplissage du tampon
            int k=0;
            // k walks the parallel copies in step with tVerbe; with no matches the result is an
            // empty array, not null.
            foreach (string str in tVerbe)
            {
                sortie[k] = new InfinitiveMatch(str,tempT[k],tempS[k],tempR[k]);
                k++;
            }
        }

        #endregion
        #region PARSEUR

        private void parseVerbeDentree()
        {
            // Removals are plain substring replacements anywhere in the text, applied in order to
            // the lowercased input. For example, "qu'il se lave" loses "qu'", then "il ", then "se
            // ", leaving "lave".
            StringBuilder sb = new StringBuilder(verbe);

            // Chiant ce M4
            sb.Replace("que ", "");
            sb.Replace("qu'", "");

            // Taires
            sb.Replace("je ", "");
            sb.Replace("j'", "");
            sb.Replace("tu ", "");
            sb.Replace("il ", "");
            sb.Replace("ils ", "");
            sb.Replace("elle ", "");
            sb.Replace("elles ", "");
            sb.Replace("on ", "");
            sb.Replace("ça ", "");
            sb.Replace("nous ", "");
            sb.Replace("vous ", "");

            // Reffs
            sb.Replace("me ", "");
            sb.Replace("te ", "");
            sb.Replace("se ", "");

            // Apo
            sb.Replace("m'", "");        
            sb.Replace("t'", "");        
            sb.Replace("s'", "");        
        
            // Impera
            sb.Replace("-toi", "");        
            sb.Replace("-nous", "");        
            sb.Replace("-vous", "");        
            sb.Replace("-en", "");        
            sb.Replace("en ", "");        

            verbe = sb.ToString();
        }

        #endregion
        #endregion

        #region SURCHAGES

        /// <summary>
        /// Returns null only when the input is empty, "-" or "?" after line breaks are removed and
        /// it is lowercased; vb must not be null. The engine's current verb is saved and set back
        /// at the end, so callers find it unchanged.
        /// </summary>
        public InfinitiveMatch[] trouverInfinitif(string vb)
        {            
            // Nettoyage
            vb = vb.Replace("\n","");
            vb = vb.Replace("\r","");

            // Case sensitive !
            vb = vb.ToLower();

            if (vb == "" || vb == "-" || vb == "?")
                return null;

            // Recup Verbe
            verbe = vb;

            // BackupMojo
            string o = conj.GetVerb();
            
            // Clearing must come before the search because ajoutVerbeTrouve and envoiInfinitif
            // only ever add to the collections.
            nettoieTemps();
            parseVerbeDentree();            

            // Mode fort
            rechercheS();

            copieTemps();

            // Setting the saved verb last reloads it into the engine, replacing the candidates the
            // search loaded.
            conj.SetVerb(o);

            return sortie;
        }

        #endregion
    }
}
