using System;
using System.Collections.Specialized;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace PriteNor
{
    [Serializable()]
    public class ConjugationEngine
    {
        public const int ModeIndicative = 300;

        public const int ModeSubjunctive = 301;

        public const int ModeConditional = 302;

        public const int ModeImperative = 303;

        public const int ModeInfinitive = 304;

        public const int ModeParticiple = 305;

        public const int ModeGerund = 306;

        public const int PartialTense0 = 400;

        public const int PartialTense1 = 401;

        public const int PartialTense2 = 402;

        public const int PartialTense3 = 403;

        public const int PartialTense4 = 404;

        public const int PartialTense5 = 405;

        public const int PartialTense6 = 406;

        public const int PartialTense7 = 407;

        public const int PartialTense8 = 408;

        public const int PartialTense9 = 409;

        public const int PartialTense10 = 410;

        public const int PartialTense11 = 411;

        public const int PartialTense12 = 412;

        public const int TenseNearFuture = 50;

        public const int TenseRecentPast = 51;

        public const int TensePresent = 0;

        public const int TenseImperfect = 6;

        public const int TenseSimplePast = 12;

        public const int TenseFuture = 18;

        public const int TenseSubjunctivePresent = 24;

        public const int TenseSubjunctiveImperfect = 30;

        public const int TenseConditionalPresent = 36;

        public const int TenseImperativePresent = 42;

        public const int TensePastParticiple = 45;

        public const int TensePresentParticiple = 46;

        public const int TensePastParticipleFeminine = 247;

        public const int TensePastParticiplePlural = 248;

        public const int TensePastParticipleFemininePlural = 249;

        public const int TenseCompoundParticiple = 250;

        public const int TenseParticiple = 255;

        public const int TenseGerundPresent = 251;

        public const int TenseGerundPast = 252;

        public const int TenseInfinitivePresent = 253;

        public const int TenseInfinitivePast = 254;

        public const int TenseLast = 256;

        public const int TensePerfect = 100;

        public const int TensePluperfect = 106;

        public const int TensePastAnterior = 112;

        public const int TenseFuturePerfect = 118;

        public const int TenseSubjunctivePast = 124;

        public const int TenseSubjunctivePluperfect = 130;

        public const int TenseConditionalPast = 136;

        public const int TenseConditionalPastSecondForm = 137;

        public const int TenseImperativePast = 142;

        public const int PersonJe = 0;

        public const int PersonTu = 1;

        public const int PersonIl = 2;

        public const int PersonNous = 3;

        public const int PersonVous = 4;

        public const int PersonIls = 5;

        const int PersonElle = 6;

        const int PersonElles = 7;

        public const int PersonOn = 8;

        const int PersonCa = 9;

        public const int GenderMasculine = 0;

        public const int GenderFeminine = 1;

        public const int FormActive = 0;

        public const int FormPassive = 1;

        public const int FormPronominal = 2;

        public const int FormPronominalEn = 3;

        public const int VoiceActive = 0;

        public const int VoicePassive = 1;

        public const int VoicePronominal = 2;

        const string SourceFileName = "conjfr_unicode.dat";

        const string DataFileName = "conjfr.dat";

        const int TableSize = 47;



        private StringCollection verbList;
        private char[] featureCodes; 
        private string[] featureDescriptions;

        private string[] verbs;
        private string[] verbFlags;
        private string[] pronominalFlags;
        private string[] searchKeys;
        private string[] models;
        private string[] endings;
        private string[] avoirForms;
        private string[] etreForms;
        private string[] auxiliaryForms;
        private string[] suggestions;
        private string[] similarVerbs;
        private string[] tenseNames;
        private string[] modeNames;
        private string[] partialTenseNames;
        private string[] tips;

        private string verb;
        private string currentFlags;
        private string currentPronominalFlags;
        private string result;
        private string model;
        private string language;
        private string modelName;
        private string key; 
        private string logo; 


        private int[] popularity;
        private int[] categories;
        private int[] modelIndices;
        private int[] alternateModelIndices;



        private bool useAlternateModel;
         
        private bool found;
        private bool isPeriphrastic;
        private bool isSimpleTense;
        private bool isCompoundTense;
        private bool isSubjunctive;

        private bool isImperative;
        private bool hasNoSubject;
        private bool isNonFinite;
        private bool isGerund;
        private bool isPastParticiple;
        private bool withoutPronouns;
        private bool isPlural;
        private bool isPassive;





        private int tense;
        private int person;
        private int pronounPerson;
        private int gender;
        private int verbCount;
        private int suggestionCount;

        private int similarCount;
        private int tipCount;
        private int endingLength;

        private int keyPosition;
        private int form;
        private int modelIndex;
        private int group; //Groupe (1,2,3)
        private int removeCount; //enleve
        private int imperativeLength; //Lenght of the string (-nous.-vous, etc))
        private int accentPosition; //Position de la terminaison

        public bool DictionaryEnabled = true;

        private bool isPronominal;

        private bool usesOn;

        private bool usesCa;

        private bool hasMuteE;

        private bool simpleOnly; //Valable uniquement pour etre.

        private bool keepCompound; //Valable pour avoir&etre.

        private bool invariableParticiple;

        private bool devoirParticiple;

        private bool absoudreParticiple;

        private bool isFirst;

        private bool isSecond;

        private bool notImpersonal;

        private DateTime dataDate;

        /// <summary>
        /// Reads the plain source from the working folder and writes the encoded data file with the
        /// same per-character key walk that ReadDataFile reverses.
        /// </summary>
        public void EncodeSourceFile()
        {
            key = "DATA_FILE_KEY";
            keyPosition = 0;
            StreamReader reader;
            reader = new StreamReader(SourceFileName);
            string text;
            text = reader.ReadToEnd();
            reader.Close();

            char[] encoded; 
            encoded = new char[text.Length];
            int index = 0;
            foreach (char character in text.ToCharArray())
            {
                encoded[index++] = Encode(character);
            }

            {
                StreamWriter writer;
                writer = new StreamWriter(DataFileName);
                writer.Write(encoded);
                writer.Close();
            }
        }

        /// <summary>
        /// The data file is read from the application folder, not the working folder, and its
        /// modification time is kept for GetDataDate.
        /// </summary>
        private string ReadDataFile()
        {
            key = "DATA_FILE_KEY";
            string path, text;
            path = Application.StartupPath +"\\"+ DataFileName;
            StreamReader reader;
            reader = new StreamReader(path);
            string content;
            content = reader.ReadToEnd();
            reader.Close();



            FileInfo info;
            info = new FileInfo(path);
            dataDate = info.LastWriteTime;


            // Decoding must start at the beginning of the key, because EncodeSourceFile encoded
            // the whole file starting there.
            keyPosition = 0;
            int index = 0;
            char[] decoded;
            decoded = new char[content.Length];
            foreach (char character in content.ToCharArray())
            {
                decoded[index++] = Decode(character);
            }

            {
                StringBuilder builder;
                builder = new StringBuilder();
                builder.Append(decoded);
                text = builder.ToString();

                return text;
            }
        }

        /// <summary>
        /// Shifts each character up by the current key character and moves to the next key
        /// character, wrapping at the end of the key. Decode subtracts the same key character, so
        /// the two only invert each other when keyPosition starts at the same value and walks
        /// through the same characters in the same order. For example, 'a' (97) with a key
        /// character of 65 becomes 162, and decoding 162 with the same key character gives 97
        /// again.
        /// </summary>
        private char Encode(char c)
        {
            char encoded;
            encoded = ((char)(c + key[keyPosition]));
            keyPosition++;
            if (keyPosition == key.Length)
            {
                keyPosition = 0;
            }

            return encoded;
        }

        private string Encode(string s)
        {
            string encoded = "";



            foreach (char c in s)
            {
                encoded += Encode(c);
            }
            return encoded;
        }

        private string Decode(string s)
        {
            string decoded = "";



            foreach (char c in s)
            {
                decoded += Decode(c);
            }
            return decoded;
        }

        private char Decode(char c)
        {
            char decoded;
            decoded = ((char)(c - key[keyPosition]));
            keyPosition++;
            if (keyPosition == key.Length)
            {
                keyPosition = 0;
            }

            return decoded;
        }

        /// <summary>
        /// keyPosition is shared across all these calls, so each string carries on from where the
        /// previous one stopped in the key. DecodeData must therefore visit verbs, search keys,
        /// flags, pronominal flags (interleaved per index), then models, then tips, in exactly this
        /// order, or every later string decodes wrongly.
        /// </summary>
        public void EncodeData()
        {
            keyPosition = 0;
             
            for (int i = 0; i < verbCount; i++)
            {
                verbs[i] = Encode(verbs[i]);
                searchKeys[i] = Encode(searchKeys[i]);

                verbFlags[i] = Encode(verbFlags[i]);
                pronominalFlags[i] = Encode(pronominalFlags[i]);
            }
            verbList.Clear();

            StringCollection buffer;
            buffer = new StringCollection();
            foreach (string modelText in models)
            {
                buffer.Add(Encode(modelText));
            }
            buffer.CopyTo(models, 0);
            buffer.Clear();

            foreach (string tip in tips)
            {
                buffer.Add(Encode(tip));
            }
            buffer.CopyTo(tips, 0);
            buffer.Clear();
        }

        /// <summary>
        /// Mirror of EncodeData: the visiting order and the reset of keyPosition to 0 here must
        /// match it step for step.
        /// </summary>
        public void DecodeData()
        {
           keyPosition = 0;

           

            for (int i = 0; i < verbCount; i++)
            {
                verbs[i] = Decode(verbs[i]);
                searchKeys[i] = Decode(searchKeys[i]);

                verbFlags[i] = Decode(verbFlags[i]);
                pronominalFlags[i] = Decode(pronominalFlags[i]);
            }
            // The lookup list is rebuilt from the decoded verbs so that IndexOf in LookUpVerb
            // matches plain text again.
            verbList.AddRange(verbs);

            StringCollection buffer;
            buffer = new StringCollection();
            foreach (string modelText in models)
            {
                buffer.Add(Decode(modelText));
            }
            buffer.CopyTo(models, 0);
            buffer.Clear();

            foreach (string tip in tips)
            {
                buffer.Add(Decode(tip));
            }
            buffer.CopyTo(tips, 0);
            buffer.Clear();
        }

        //*************FONCTION GLOBALE**********************************************************

        private void LoadData()
        {
            
            string data;
            data = ReadDataFile();

            // Comment blocks are removed before any section is searched.
            data = Regex.Replace(data, "<!(.*?)>", "");

           
            Regex regex = new Regex("<conjugaison>(.*?)</conjugaison>", RegexOptions.Singleline);
            Match match = regex.Match(data);



            string conjugation;
            conjugation = match.Groups[1].ToString();

            // Because the pattern has a capture group, Regex.Split keeps each verbe body as its
            // own element alongside the text between them. Model indices from the dictionary count
            // positions in this array.
            models = Regex.Split(conjugation, "<verbe>(.*?)</verbe>", RegexOptions.Singleline);




            regex = new Regex("<systeme>(.*?)</systeme>", RegexOptions.Singleline);
            match = regex.Match(data);



            string systemSection;
            systemSection = match.Groups[1].ToString();

            
                LoadAuxiliaries(systemSection);
                LoadTenses(systemSection);
                LoadModes(systemSection);
                LoadPartialTenses(systemSection);
                LoadFeatures(systemSection);
                LoadTips(systemSection);

                regex = new Regex("<logo>(.*?)</logo>", RegexOptions.Singleline);
                match = regex.Match(data);



            logo = match.Groups[1].ToString();

            regex = new Regex("<dico>(.*?)</dico>", RegexOptions.Singleline);
            match = regex.Match(data);



            string dictionary;
            dictionary = match.Groups[1].ToString();

            LoadDictionary(dictionary);
            data = null;
            dictionary = null;
            regex = null;
            match = null;
        }

        /// <summary>
        /// Each entry holds seven comma-separated fields: the word, the flags, the pronominal
        /// flags, then four integers for popularity, category, model and alternate model. Entries
        /// are separated by any character outside letters, digits, hyphen, apostrophe, comma and
        /// space. All parallel arrays share one index per verb.
        /// </summary>
        private void LoadDictionary(string dicoString)
        {
            verbList = new StringCollection();
            StringCollection flagList, pronominalList;
            pronominalList = new StringCollection();

            flagList = new StringCollection();

            
            ArrayList popularityList, categoryList, modelList, alternateModelList;
            popularityList = new ArrayList();

            categoryList = new ArrayList();
            modelList = new ArrayList();
            alternateModelList = new ArrayList();



            verbCount = 0;


            string[] entries;
            entries = Regex.Split(dicoString, @"[^\w-', ]", RegexOptions.Singleline);


            foreach (string entry in entries)
            {
                if (entry != "")
                {
                    string[] fields;
                    fields = entry.Split(new char[] { ',' });

                    string word, flagValue, pronominalValue;
                    int popularityValue, categoryValue, modelValue, alternateModelValue;
                    word = fields[0];
                    flagValue = fields[1];
                    pronominalValue = fields[2];
                    popularityValue = int.Parse(fields[3]);
                    categoryValue = int.Parse(fields[4]);
                    modelValue = int.Parse(fields[5]);
                    alternateModelValue = int.Parse(fields[6]);



                    verbList.Add(word);
                    flagList.Add(flagValue);
                    pronominalList.Add(pronominalValue);
                    popularityList.Add(popularityValue);
                    categoryList.Add(categoryValue);
                    modelList.Add(modelValue);
                    alternateModelList.Add(alternateModelValue);
                    verbCount++;

                    fields = null;
                }
            }

            verbs = new String[verbCount];
            verbFlags = new String[verbCount];
            pronominalFlags = new String[verbCount];
            searchKeys = new String[verbCount];
            popularity = new int[verbCount];
            categories = new int[verbCount];
            modelIndices = new int[verbCount];
            alternateModelIndices = new int[verbCount];
            verbList.CopyTo(verbs, 0);
            flagList.CopyTo(verbFlags, 0);
            pronominalList.CopyTo(pronominalFlags, 0);

            popularityList.CopyTo(popularity, 0);
            categoryList.CopyTo(categories, 0);
            modelList.CopyTo(modelIndices, 0);
            alternateModelList.CopyTo(alternateModelIndices, 0);

            {
                int index = 0;
                string searchKey;
                foreach (string flag in verbFlags)
                {

                    // Verbs flagged S get an empty search key, which keeps them out of the
                    // suggestion list.
                    if (flag.IndexOf("S") != -1)
                    {
                        searchKeys[index] = "";
                    }
                    else
                    {
                        searchKey = RemoveAccents(verbs[index]);
                        searchKeys[index] = searchKey;
                    }
                    index++;
                }

                flagList.Clear();
                pronominalList.Clear();

                entries = null;
            }
        }

        private int Square(int c)
        {
            return c * c;
        }

        /// <summary>
        /// Scores every dictionary verb against the typed verb, both without accents. A different
        /// first letter scores -200000. Otherwise the score is the square of the letters matching
        /// from the start, plus the square of the letters matching from the end, minus the square
        /// of the length difference. For example, the typed "manger" against "mangre" matches 4
        /// from the start and 3 from the end, giving 16 + 9 - 0 = 25.
        /// </summary>
        private void FindSuggestions()
        {
            // "zzz" marks a slot that no candidate filled; it is turned into "" below.
            for (int i = 0; i < suggestionCount; i++)
            {
                suggestions[i] = "zzz";
            }

            string plainVerb;
            plainVerb = RemoveAccents(verb);
            int verbLength;
            verbLength = plainVerb.Length;

            int[] scores;
            scores = new int[verbCount];
            int best = 0;
            int index = 0;

            char[] verbChars = plainVerb.ToCharArray();

            int candidateLength, position = 0;
            char[] candidateChars;
            int startMatches, endMatches;

            foreach (string candidate in searchKeys)
            {

                // Verbs whose search key is empty (flag S) keep the array's initial score of 0.
                candidateLength = candidate.Length;
                candidateChars = candidate.ToCharArray();

                if (candidateLength > 0)
                {
                    // A verb left empty by StripReflexive (typed "s'") matches no candidate.
                    if (verbLength == 0 || candidateChars[0] != verbChars[0]) //si première lettre différente...
                    {
                        scores[index] = -200000;
                    }
                    else
                    {
                        startMatches = 0;
                        endMatches = 0;
                        for (position = 0; position < candidateLength && position < verbLength; position++)
                        {
                            if (verbChars[position] == candidateChars[position])
                            {
                                startMatches++;
                            }
                        }
                        // Compares letters backwards from both ends and stops before index 0. The
                        // first letter has already been checked above and so does not count twice.
                        for (int q = candidateLength - 1, r = verbLength - 1; q > 0 && r > 0; q--, r--)
                        {
                            if (verbChars[r] == candidateChars[q])
                            {
                                endMatches++;
                            }
                        }

                        scores[index] = Square(startMatches) + Square(endMatches) - Square(candidateLength - verbLength);
                    }
                }
                index++;
            }

            int slot, highest, candidateIndex;

            for (slot = 0; slot < suggestionCount; slot++)
            {
                // Only scores above -20 can fill a slot, so verbs with a different first letter or
                // a large length gap are never suggested.
                highest = -20;

                for (candidateIndex = 0; candidateIndex < verbCount; candidateIndex++)
                {
                    if (scores[candidateIndex] > highest)
                    {
                        best = candidateIndex;
                        highest = scores[candidateIndex];
                    }
                }
                // A verb with an empty search key is never written into a slot, even when it holds
                // the best score; a slot that no score above -20 reached stays empty.
                if (highest > -20 && searchKeys[best] != "")
                {
                    suggestions[slot] = verbs[best];
                }
                if (suggestions[slot] == "zzz")
                {
                    suggestions[slot] = "";
                }
                // The chosen verb is pushed below every threshold so the next slot picks the next
                // best one.
                scores[best] = -999999;
            }

            scores = null;
        }

        /// <summary>
        /// Single-character parts are flag codes and longer parts are their descriptions, paired by
        /// order. At most TableSize codes fit.
        /// </summary>
        private void LoadFeatures(string systemSection)
        {
            Regex regex;
            regex = new Regex("<def_carac>(.*?)</def_carac>", RegexOptions.Singleline);
            Match match;
            match = regex.Match(systemSection);


            string section;
            section = match.Groups[1].ToString();
            regex = new Regex("<" + language + ">(.*?)</" + language + ">", RegexOptions.Singleline);
            match = regex.Match(section);
            section = match.Groups[1].ToString();


            string[] parts;
            parts = Regex.Split(section, @"[^\w' -]", RegexOptions.Singleline);
            StringCollection descriptions;
            descriptions = new StringCollection();

            int count;
            count = 0;
            featureCodes = new char[TableSize];
            foreach (string part in parts)
            {
                if (part.Length == 1)
                {
                    featureCodes[count++] = part[0];
                }
                else if (part != "")
                {
                    descriptions.Add(part);
                }
            }
            featureDescriptions = new string[descriptions.Count];
            descriptions.CopyTo(featureDescriptions, 0);
            descriptions.Clear();

            parts = null;
            descriptions = null;
            regex = null;
            match = null;
        }

        private void LoadModes(string systemSection)
        {
            Regex regex;
            regex = new Regex("<mode>(.*?)</mode>", RegexOptions.Singleline);
            Match match;
            match = regex.Match(systemSection);


            string section;
            section = match.Groups[1].ToString();
            regex = new Regex("<" + language + ">(.*?)</" + language + ">", RegexOptions.Singleline);
            match = regex.Match(section);
            section = match.Groups[1].ToString();


            string[] parts;
            parts = Regex.Split(section, @"[^\w -]", RegexOptions.Singleline);
            StringCollection names;
            names = new StringCollection();
            foreach (string part in parts)
            {
                if (part != "")
                {
                    names.Add(part);
                }
            }
            modeNames = new string[names.Count];
            names.CopyTo(modeNames, 0);
            names.Clear();

            names = null;
            regex = null;
            match = null;
            parts = null;
        }

        private void LoadTips(string systemSection)
        {
            Regex regex;
            regex = new Regex("<tips>(.*?)</tips>", RegexOptions.Singleline);
            Match match;
            match = regex.Match(systemSection);

            string section;
            section = match.Groups[1].ToString();

            StringCollection tipList;
            string tip;
            regex = new Regex("<" + language + ">(.*?)</" + language + ">", RegexOptions.Singleline);
            match = regex.Match(section);
            tipList = new StringCollection();
            while (match.Success)
            {
                tip = match.Groups[1].ToString();
                if (tip != "")
                {
                    tipList.Add(tip.Trim());
                }
                match = match.NextMatch();
            }


            tipCount = tipList.Count;
            tips = new string[tipList.Count];

            tipList.CopyTo(tips, 0);
            tipList.Clear();

            tipList = null;
            regex = null;
            match = null;
            section = null;
        }

        private void LoadPartialTenses(string systemSection)
        {
            Regex regex;
            regex = new Regex("<temps_partiel>(.*?)</temps_partiel>", RegexOptions.Singleline);
            Match match;
            match = regex.Match(systemSection);


            string section;
            section = match.Groups[1].ToString();
            regex = new Regex("<" + language + ">(.*?)</" + language + ">", RegexOptions.Singleline);
            match = regex.Match(section);
            section = match.Groups[1].ToString();


            string[] parts;
            parts = Regex.Split(section, "[^\\w -]", RegexOptions.Singleline);
            StringCollection names;
            names = new StringCollection();

            foreach (string part in parts)
            {
                if (part != "")
                {
                    names.Add(part);
                }
            }
            partialTenseNames = new string[names.Count];
            names.CopyTo(partialTenseNames, 0);
            names.Clear();

            parts = null;
            names = null;
            regex = null;
            match = null;
        }

        private void LoadTenses(string systemSection)
        {
            Regex regex;
            regex = new Regex("<temps>(.*?)</temps>", RegexOptions.Singleline);
            Match match;
            match = regex.Match(systemSection);


            string section;
            section = match.Groups[1].ToString();
            regex = new Regex("<" + language + ">(.*?)</" + language + ">", RegexOptions.Singleline);
            match = regex.Match(section);
            section = match.Groups[1].ToString();


            string[] parts;
            parts = Regex.Split(section, @"[^\w -]", RegexOptions.Singleline);
            StringCollection names;
            names = new StringCollection();

            foreach (string part in parts)
            {
                if (part != "")
                {
                    names.Add(part);
                }
            }
            tenseNames = new string[names.Count];
            names.CopyTo(tenseNames, 0);
            names.Clear();

            parts = null;
            names = null;
            regex = null;
            match = null;
        }

        /// <summary>
        /// The first auxiliaire block is read as être and the second as avoir. The tags and the
        /// infinitive are stripped, leaving the forms in the same slot order as a model's ending
        /// table.
        /// </summary>
        private void LoadAuxiliaries(string systemSection)
        {
            Regex regex;
            regex = new Regex("<auxiliaire>(.*?)</auxiliaire>", RegexOptions.Singleline);
            Match match;
            string etreText, avoirText;

            match = regex.Match(systemSection);
            etreText = match.Groups[1].ToString();
            match = match.NextMatch();
            avoirText = match.Groups[1].ToString();
            etreText = etreText.Replace("<infinitif>", "");
            etreText = etreText.Replace("être", "");
            etreText = etreText.Replace("</infinitif>", "");
            etreText = etreText.Replace("<term>", "");
            etreText = etreText.Replace("</term>", "");

            string[] parts;
            parts = Regex.Split(etreText, @"\s", RegexOptions.Singleline);

            StringCollection forms;
            forms = new StringCollection();

            foreach (string part in parts)
            {
                if (part != "")
                {
                    forms.Add(part);
                }
            }
            etreForms = new string[forms.Count];
            forms.CopyTo(etreForms, 0);

            avoirText = avoirText.Replace("<infinitif>", "");
            avoirText = avoirText.Replace("avoir", "");
            avoirText = avoirText.Replace("</infinitif>", "");
            avoirText = avoirText.Replace("<term>", "");
            avoirText = avoirText.Replace("</term>", "");
            parts = Regex.Split(avoirText, @"\s", RegexOptions.Singleline);

            forms = new StringCollection();

            foreach (string part in parts)
            {
                if (part != "")
                {
                    forms.Add(part);
                }
            }
            avoirForms = new string[forms.Count];
            forms.CopyTo(avoirForms, 0);
            forms.Clear();

            forms = null;
            regex = null;
            match = null;
            parts = null;
        }

        /// <summary>
        /// A non-zero modelIndex from the dictionary selects the model directly. Otherwise the
        /// models are searched by infinitive list and then by ending; the first model that matches
        /// is kept, and a verb listed under a model's exceptions clears that model's match.
        /// When the alternate model is requested, the first match is skipped so that the second one
        /// is used.
        /// </summary>
        private void FindModel()
        {
            if (modelIndex != 0)
            {
                model = models[modelIndex];
                return;
            }

            bool skipped = false;
            model = "";
            Regex regex;
            Match match;

            string infinitives, endingsText, exceptions;
            string[] infinitiveList, endingList, exceptionList;

            foreach (string candidate in models)
            {
                if (model == "")
                {
                    regex = new Regex("<infinitif>(.*?)</infinitif>", RegexOptions.Singleline | RegexOptions.Compiled);
                    match = regex.Match(candidate);
                    if (match.Success == true)
                    {
                        infinitives = match.Groups[1].ToString();
                        infinitiveList = Regex.Split(infinitives, @"[^\w-']", RegexOptions.Singleline);
                        foreach (string infinitive in infinitiveList)
                        {
                            if (verb == infinitive)
                            {
                                if (useAlternateModel == true && skipped == false)
                                {
                                    skipped = true;
                                }
                                else
                                {
                                    model = candidate;
                                }
                            }
                        }
                        infinitiveList = null;
                    }
                    regex = new Regex("<fin>(.*?)</fin>", RegexOptions.Singleline | RegexOptions.Compiled);
                    match = regex.Match(candidate);
                    if (match.Success == true)
                    {
                        endingsText = match.Groups[1].ToString();
                        endingList = Regex.Split(endingsText, @"\W", RegexOptions.Singleline);
                        foreach (string ending in endingList)
                        {
                            if (verb.EndsWith(ending))
                            {
                                if (useAlternateModel == true && skipped == false)
                                {
                                    skipped = true;
                                }
                                else
                                {
                                    model = candidate;
                                }
                            }
                        }
                        endingList = null;
                        regex = new Regex("<exception>(.*?)</exception>", RegexOptions.Singleline | RegexOptions.Compiled);
                        match = regex.Match(candidate);
                        if (match.Success == true)
                        {
                            exceptions = match.Groups[1].ToString();
                            exceptionList = Regex.Split(exceptions, @"[^\w-']", RegexOptions.Singleline);
                            foreach (string exception in exceptionList)
                            {
                                if (verb == exception)
                                {
                                    model = "";
                                }
                            }
                            exceptionList = null;
                        }
                    }
                    match = null;
                    regex = null;
                }
            }
        }

        /// <summary>
        /// Reads the display name, the characteristic flags and the ending table of the selected
        /// model. Every flag read here must also be cleared in Reset, or it would carry over to the
        /// next verb.
        /// </summary>
        private void ReadModel()
        {
            Regex regex = new Regex("<" + language + ">(.*?)</" + language + ">", RegexOptions.Singleline);
            Match match = regex.Match(model);
            if (match.Success == true)
            {
                modelName = match.Groups[1].ToString();
                // The first two characters of the model name are dropped.
                modelName = modelName.Substring(2, modelName.Length - 2);
            }
            regex = new Regex("<caracteristiques>(.*?)</caracteristiques>", RegexOptions.Singleline);
            match = regex.Match(model);
            if (match.Success == true)
            {
                string characteristics = match.Groups[1].ToString();
                string[] features = Regex.Split(characteristics, @"[^\w=]", RegexOptions.Singleline);

                foreach (string feature in features)
                {
                    if (feature.StartsWith("groupe"))
                    {
                        // Only the last character is read as a digit, so groupe, enleve and
                        // position values must be single digits (0 to 9).
                        group = feature.Substring(feature.Length - 1, 1)[0] - '0';
                    }
                    else if (feature.StartsWith("enleve"))
                    {
                        removeCount = feature.Substring(feature.Length - 1, 1)[0] - '0';
                    }
                    else if (feature.StartsWith("position"))
                    {
                        accentPosition = feature.Substring(feature.Length - 1, 1)[0] - '0';
                    }
                    else if (feature == "pronominal")
                    {
                        isPronominal = true;
                    }
                    else if (feature == "on")
                    {
                        usesOn = true;
                    }
                    else if (feature == "ca")
                    {
                        usesCa = true;
                    }
                    else if (feature == "emuet")
                    {
                        hasMuteE = true;
                    }
                    else if (feature == "simple")
                    {
                        simpleOnly = true;
                    }
                    else if (feature == "compose")
                    {
                        keepCompound = true;
                    }
                    else if (feature == "participe_invariable")
                    {
                        invariableParticiple = true;
                    }
                    else if (feature == "devoir")
                    {
                        devoirParticiple = true;
                    }
                    else if (feature == "absoudre")
                    {
                        absoudreParticiple = true;
                    }
                    else if (feature == "premier")
                    {
                        isFirst = true;
                    }
                    else if (feature == "deuxieme")
                    {
                        isSecond = true;
                    }
                    else if (feature == "pasimpersonnel")
                    {
                        notImpersonal = true;
                    }
                }
            }
            regex = new Regex("<term>(.*?)</term>", RegexOptions.Singleline);
            match = regex.Match(model);

            if (match.Success == true)
            {
                string termText = match.Groups[1].ToString();
                string[] terms = Regex.Split(termText, @"\s", RegexOptions.Singleline);

                StringCollection endingList;
                endingList = new StringCollection();

                foreach (string term in terms)
                {
                    if (term != "")
                    {
                        // "*" marks a missing ending and becomes an empty string, so slot
                        // numbering stays aligned with the tense layout.
                        if (term == "*")
                        {
                            endingList.Add(""); //On met un STRING VIDE à la place des terminaisons manquantes.
                        }
                        else
                        {
                            endingList.Add(term);
                        }
                    }
                }
                endings = new string[endingList.Count];
                endingList.CopyTo(endings, 0);
                endingList.Clear();
                endingList = null;
                terms = null;
            }
            match = null;
            regex = null;
        }

        /// <summary>
        /// Exact match against the dictionary list; case and whitespace are already normalised by
        /// SetVerb. modelIndex 0 sends FindModel to search by ending. An unknown verb gets empty
        /// flags and a fresh suggestion list. With the dictionary disabled, found keeps the false
        /// set by Reset.
        /// </summary>
        private void LookUpVerb()
        {
            if (DictionaryEnabled == false)
            {
                return;
            }
            int index = verbList.IndexOf(verb);
            if (index == -1)
            {
                found = false;
            }
            else
            {
                found = true;
            }

            modelIndex = 0;

            if (found == true)
            {
                currentFlags = verbFlags[index];
                currentPronominalFlags = pronominalFlags[index];
                if (useAlternateModel == true)
                {
                    modelIndex = alternateModelIndices[index];
                }
                else
                {
                    modelIndex = modelIndices[index];
                }
            }
            else
            {
                currentFlags = "";
                currentPronominalFlags = "";
                FindSuggestions();
            }
        }

        /// <summary>
        /// An unknown verb is replaced by the top suggestion only when the two differ just in
        /// accents. The reflexive prefix is put back so that StripReflexive restores form after
        /// Reset clears it. Only the dictionary lookup computes suggestions, so none applies while
        /// the dictionary is disabled.
        /// </summary>
        private void ApplySuggestion()
        {
            if (found == false && DictionaryEnabled == true)
            {
                if (RemoveAccents(suggestions[0]) == RemoveAccents(verb)) //Si c'est la même chose que dans la grammaire, on passe à travers les accents transformés en e....
                {
                    string suggestion;
                    suggestion = suggestions[0];

                    if (form == 3)
                    {
                        suggestion = "s'en " + suggestion;
                    }
                    else
                    {
                        if (form == 2)
                        {
                            suggestion = "se " + suggestion;
                        }
                    }
                    Reset();
                    suggestion = StripReflexive(suggestion);

                    verb = suggestion;

                    LookUpVerb();
                }
            }
        }

        /// <summary>
        /// Clears every per-verb flag that ReadModel can set, plus form. It leaves verb, gender,
        /// language and the pronoun setting unchanged.
        /// </summary>
        private void Reset() //Ne modifie pas el !
        {
            // endingLength must be reset to 0 before every conjugation.
            endingLength = 0; //Doit tjs être remis à 0 avant une conjugaison
            found = false;
            modelName = "";
            currentFlags = "";
            currentPronominalFlags = "";
            form = 0;
            group = 0; //Groupe = 0;
            removeCount = 0; //enleve = 0;
            accentPosition = 0; //position = 0;


            isPronominal = false;
            usesOn = false;
            usesCa = false;
            hasMuteE = false;
            simpleOnly = false;
            keepCompound = false;
            invariableParticiple = false;
            devoirParticiple = false;
            absoudreParticiple = false;
            isFirst = false;
            isSecond = false;
            notImpersonal = false;
        }

        /// <summary>
        /// Pronominal verbs and verbs flagged E use être; every other verb uses avoir.
        /// </summary>
        private void ChooseAuxiliary()
        {
            if (UsesEtre() == true || isPronominal == true)
            {
                auxiliaryForms = etreForms;
            }
            else
            {
                auxiliaryForms = avoirForms;
            }
        }

        /// <summary>
        /// "s'en " is tested first so that it yields form 3 rather than form 2. Replace removes
        /// every occurrence in the string, not only the leading one.
        /// </summary>
        private string StripReflexive(string vb)
        {
            if (vb.StartsWith("s'en "))
            {
                vb = vb.Replace("s'en ", "");
                form = 3;
            }
            if (vb.StartsWith("se ") == true || vb.StartsWith("s'") == true)
            {
                vb = vb.Replace("se ", "");
                vb = vb.Replace("s'", "");
                form = 2;
            }
            return vb;
        }

        private bool IsIntransitiveOnly()
        {
            if (isPronominal == true)
            {
                return false;
            }

            string remaining = currentFlags;
            remaining = remaining.Replace("B", "");
            remaining = remaining.Replace("F", "");
            remaining = remaining.Replace("Q", "");
            remaining = remaining.Replace("S", "");
            remaining = remaining.Replace("V", "");
            remaining = remaining.Replace("P", "");
            remaining = remaining.Replace("D", "");


            if (remaining == "I")
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Pronominal verbs always take être; otherwise the E flag decides.
        /// </summary>
        private bool UsesEtre()
        {
            if (isPronominal == true)
            {
                return true;
            }

            if (currentFlags.IndexOf("E") == -1)
            {
                #region
                return false;
                #endregion
            }
            else
            {
                #region
                return true;
                #endregion
            }
        }

        private bool UsesEn()
        {

            if (currentPronominalFlags.IndexOf("N") == -1)
            {
                #region
                return false;
                #endregion
            }
            else
            {
                #region
                return true;
                #endregion
            }
        }

        /// <summary>
        /// Decides the pronominal state from the typed prefix and the dictionary flags. A requested
        /// pronominal form is dropped when the verb has no pronominal flags. A verb with no
        /// ordinary flags is always pronominal. The "en" form is kept or forced according to the N
        /// flag. Unknown verbs are never made pronominal here.
        /// </summary>
        private bool ResolvePronominal()
        {
            if (isPronominal == true)
            {
                #region
                // A model marked pronominal takes the reflexive pronoun even when typed bare.
                if (form == 0)
                {
                    form = 2;
                }
                return true;
                #endregion
            }

            if (found == false)
            {
                #region
                return false;
                #endregion
            }

            if (currentPronominalFlags == "")
            {
                if (form == 2 || form == 3)
                {
                    form = 0;
                }
            }

            if (form == 2)
            {
                isPronominal = true;
            }
            else
            {
                if (form == 3)
                {
                    isPronominal = true;
                }
            }

            if (currentFlags == "" && isPronominal == false)
            {
                form = 2;
                isPronominal = true;
            }
            if (form == 3 && currentFlags != "" && UsesEn() == false)
            {
                form = 2;
            }

            if (UsesEn() == true && form == 2)
            {
                form = 3;
            }

            return isPronominal;
        }

        /// <summary>
        /// Impersonal status is read from the pronominal flags for pronominal use and from the
        /// ordinary flags otherwise. The model flag "pasimpersonnel" overrides both.
        /// </summary>
        public bool IsImpersonal()
        {
            if (notImpersonal == true)
            {
                #region
                return false;
                #endregion
            }

            if (isPronominal == true)
            {
                #region
                if (currentPronominalFlags.IndexOf("M") == -1)
                {
                    return false;
                }
                return true;
                #endregion
            }
            else
            {
                #region
                if (currentFlags.IndexOf("M") == -1)
                {

                    return false;
                }
                return true;
                #endregion
            }
        }

        private bool SkipsAgreement()
        {
            if (isPronominal == true)
            {
                #region
                if (currentPronominalFlags.IndexOf("R") == -1)
                {
                    return false;
                }
                return true;
                #endregion
            }
            else
            {
                #region
                if (currentFlags.IndexOf("R") == -1)
                {
                    return false;
                }
                return true;
                #endregion
            }
        }

        private bool HasAspiratedH()
        {
            if (isPronominal == true)
            {
                #region
                if (currentPronominalFlags.IndexOf("H") == -1)
                {
                    return false;
                }
                return true;
                #endregion
            }
            else
            {
                #region
                if (currentFlags.IndexOf("H") == -1)
                {
                    return false;
                }
                return true;
                #endregion
            }
        }

        private string RemoveAccents(string vb)
        {
            vb = vb.Replace("á", "a");
            vb = vb.Replace("à", "a");
            vb = vb.Replace("â", "a");
            vb = vb.Replace("ä", "a");

            vb = vb.Replace("í", "i");
            vb = vb.Replace("ì", "i");
            vb = vb.Replace("î", "i");
            vb = vb.Replace("ï", "i");

            vb = vb.Replace("ó", "o");
            vb = vb.Replace("ò", "o");
            vb = vb.Replace("ô", "o");
            vb = vb.Replace("ö", "o");

            vb = vb.Replace("ú", "u");
            vb = vb.Replace("ù", "u");
            vb = vb.Replace("û", "u");
            vb = vb.Replace("ü", "u");

            vb = vb.Replace("é", "e");
            vb = vb.Replace("è", "e");
            vb = vb.Replace("ê", "e");
            vb = vb.Replace("ë", "e");

            vb = vb.Replace("ÿ", "y");
            vb = vb.Replace("ý", "y");

            vb = vb.Replace("ç", "c");

            vb = vb.Replace("ñ", "n");
            return vb;
        }

        /// <summary>
        /// Maps the Latin-1 code points of accented vowels, ç and ñ to their plain letters, the
        /// same set that RemoveAccents handles. Any other character is returned unchanged.
        /// </summary>
        private char RemoveAccent(char c)
        {
            if (c == 234 | c == 235 | c == 233 | c == 232)
            {
                return 'e';
            }
            else
            {
                if (c == 226 | c == 228 | c == 224 | c == 225)
                {
                    return 'a';
                }
                else
                {
                    if (c == 251 | c == 252 | c == 249 | c == 250)
                    {
                        return 'u';
                    }
                    else
                    {
                        if (c == 244 | c == 246 | c == 242 | c == 243)
                        {
                            return 'o';
                        }
                        else
                        {
                            if (c == 238 | c == 239 | c == 236 | c == 237)
                            {
                                return 'i';
                            }
                            else
                            {
                                if (c == 231)
                                {
                                    return 'c';
                                }
                                else
                                {
                                    if (c == 241)
                                    {
                                        return 'n';
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return c; 
        }

        /// <summary>
        /// Accepts only the tense codes listed as constants, excluding the partial-tense and mode
        /// codes. Persons 0 to 9 are accepted except that the imperative allows only tu, nous and
        /// vous. An invalid tense or person makes Conjugate return "?".
        /// </summary>
        private bool IsValid()
        {
            bool validTense;
            validTense = tense == 0 | tense == 6 | tense == TenseSimplePast | tense == TenseFuture | tense == TensePerfect | tense == TensePluperfect | tense == TensePastAnterior | tense == TenseFuturePerfect | tense == TenseSubjunctivePresent | tense == TenseSubjunctiveImperfect
                | tense == TenseSubjunctivePast | tense == TenseSubjunctivePluperfect | tense == TenseConditionalPresent | tense == TenseConditionalPast | tense == TenseConditionalPastSecondForm | tense == TenseImperativePresent | tense == TenseImperativePast | tense == TensePastParticiple | tense == TensePresentParticiple | tense == TensePastParticipleFeminine | tense == TensePastParticiplePlural
                | tense == TensePastParticipleFemininePlural | tense == TenseCompoundParticiple | tense == TenseGerundPresent | tense == TenseGerundPast | tense == TenseInfinitivePresent | tense == TenseInfinitivePast | tense == TenseNearFuture | tense == TenseRecentPast;

             

            bool validPerson;
            validPerson = person == 0 | person == 1 | person == 2 | person == 6 | person == 8 | person == 9 | person == 3 | person == 4 | person == 5 | person == 7;

            if (tense == TenseImperativePresent | tense == TenseImperativePast)
            {
                if (person != 1 & person != 3 & person != 4)
                {
                    validTense = false;
                }
            }

            if (validTense == true)
            {
                return validPerson;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The simple list includes the present infinitive and every participle variant, so those
        /// skip the auxiliary. Everything else, including the gerunds and the periphrastic tenses,
        /// counts as compound. The periphrastic tenses leave Conjugate before compound handling.
        /// </summary>
        private void ClassifyTense()
        {
            
            if (form == 1)
            {
                isPassive = true;
            }
            else
            {
                isPassive = false;
            }

            isSimpleTense = tense == 0 | tense == 6 | tense == TenseSimplePast | tense == TenseFuture | tense == TenseSubjunctivePresent | tense == TenseSubjunctiveImperfect
                | tense == TenseConditionalPresent | tense == TenseImperativePresent | tense == TensePastParticiple | tense == TensePresentParticiple | tense == TensePastParticipleFeminine | tense == TensePastParticiplePlural | tense == TensePastParticipleFemininePlural | tense == TenseInfinitivePresent;

            if (isSimpleTense == true)
            {
                isCompoundTense = false;
            }
            else
            {
                isCompoundTense = true;
            }

            isNonFinite = tense == TenseInfinitivePresent | tense == TenseInfinitivePast
                | tense == TenseGerundPresent | tense == TenseGerundPast | tense == TensePresentParticiple | tense == TenseCompoundParticiple;

            isSubjunctive = tense == TenseSubjunctivePresent | tense == TenseSubjunctiveImperfect | tense == TenseSubjunctivePast | tense == TenseSubjunctivePluperfect;

            // Imperatives and all non-finite forms take no subject pronoun.
            hasNoSubject = tense == TenseImperativePresent | tense == TenseImperativePast
                | tense == TensePastParticiple | tense == TensePresentParticiple | tense == TensePastParticipleFeminine | tense == TensePastParticiplePlural | tense == TensePastParticipleFemininePlural | tense == TenseCompoundParticiple
                | tense == TenseGerundPresent | tense == TenseGerundPast | tense == TenseInfinitivePresent | tense == TenseInfinitivePast;

            #region
            isGerund = tense == TenseGerundPresent | tense == TenseGerundPast;

            isPastParticiple = tense == TensePastParticiple | tense == TensePastParticipleFeminine | tense == TensePastParticiplePlural | tense == TensePastParticipleFemininePlural;

            isPeriphrastic = tense == TenseNearFuture | tense == TenseRecentPast;

            isImperative = tense == TenseImperativePresent | tense == TenseImperativePast;

            #endregion
        }

        /// <summary>
        /// In the passive, the participle always agrees and the auxiliary is être, conjugated in
        /// the tense asked for. Nothing here adds reflexive pronouns or the "en" of the gerund; the
        /// prefixes below supply those words themselves.
        /// </summary>
        private void ConjugatePassive()
        {
            if (tense == TenseImperativePast)
            {
                result = "-";
                return;
            }

            // Non-finite and participle passive forms are built from a fixed être prefix plus the
            // participle. Only feminine agreement applies here; plural agreement appears only for
            // the explicit plural participle tenses.
            if (isNonFinite == true | isPastParticiple == true)
            {
                if (invariableParticiple == true | gender == 0)
                {
                    ConjugateSimple(TensePastParticiple, 0);
                }
                else
                {
                    ConjugateSimple(TensePastParticipleFeminine, 0);
                }

                if (result == "-")
                {
                    return;
                }
                if (tense == TenseInfinitivePresent)
                {
                    result = "être " + result;
                }
                if (tense == TenseInfinitivePast)
                {
                    result = "avoir été " + result;
                }
                if (tense == TensePresentParticiple)
                {
                    result = "étant " + result;
                }
                if (tense == TenseCompoundParticiple)
                {
                    result = "ayant été " + result;
                }
                if (tense == TenseGerundPresent)
                {
                    result = "en étant " + result;
                }
                if (tense == TenseGerundPast)
                {
                    result = "en ayant été " + result;
                }
                // For the participle tenses themselves, result is rebuilt without any prefix,
                // overwriting the agreed form computed above.
                if (tense == TensePastParticiple)
                {
                    ConjugateSimple(TensePastParticiple, 0);
                }
                if (tense == TensePastParticipleFeminine)
                {
                    if (invariableParticiple == true)
                    {
                        ConjugateSimple(TensePastParticiple, 0);
                    }
                    else
                    {
                        ConjugateSimple(TensePastParticipleFeminine, 0);
                    }

                }
                if (tense == TensePastParticiplePlural)
                {
                    if (invariableParticiple == true)
                    {
                        ConjugateSimple(TensePastParticiple, 0);
                    }
                    else
                    {
                        ConjugateSimple(TensePastParticiplePlural, 0);
                    }
                }
                if (tense == TensePastParticipleFemininePlural)
                {
                    if (invariableParticiple == true)
                    {
                        ConjugateSimple(TensePastParticiple, 0);
                    }
                    else
                    {
                        ConjugateSimple(TensePastParticipleFemininePlural, 0);
                    }
                }
            }
            else
            {
                #region
                // A simple passive tense uses être in that same tense. Adding 100 turns the simple
                // code into its compound code so that AddAuxiliary, which subtracts 100, lands
                // back on the simple slot. For example, present (0) with tu becomes 100, then slot
                // 1 of être. tense is restored so later steps still see the simple code.
                if (isSimpleTense == true)
                {
                    auxiliaryForms = etreForms;
                    SetParticiple(); //Metre le passé au participe.

                    int savedTense;
                    savedTense = tense;
                    tense = tense + TensePerfect;
                    AddAuxiliary(); //Mettre le t_sup.
                    tense = savedTense;
                }
                else
                {
                    // A compound passive tense is "été" plus the agreed participle, with avoir
                    // supplying the compound auxiliary.
                    auxiliaryForms = etreForms;
                    SetParticiple(); //Metre le passé au participe.
                    result = "été " + result;

                    auxiliaryForms = avoirForms;
                    AddAuxiliary(); //Mettre le t_sup.
                }
                #endregion
            }
        }

        /// <summary>
        /// Compound tenses are the past participle plus the auxiliary chosen by ChooseAuxiliary or
        /// SetAuxiliary. simpleOnly models have no compound forms at all.
        /// </summary>
        private void ConjugateCompound()
        {
            if (simpleOnly == true) //Pour etre seulement.
            {
                result = "-";
                return;
            }

            // TenseGerundPresent is not listed as simple in ClassifyTense, so it arrives here. It
            // is simply the present participle; AddGerund later adds "en".
            if (tense == TenseGerundPresent)
            {
                ConjugateSimple(TensePresentParticiple, 0);
                return;
            }

            if (tense == TenseInfinitivePast || tense == TenseGerundPast || tense == TenseCompoundParticiple)
            {
                string prefix;

                // With avoir, the participle stays masculine singular. With être, it takes the
                // feminine form when gender is 1, but never a plural form, because non-finite
                // forms have no plural subject.
                if (auxiliaryForms == avoirForms)
                {
                    #region
                    ConjugateSimple(TensePastParticiple, 0); //Metre le passé au participe.
                    if (result == "-")
                    {
                        return;
                    }

                    if (tense == TenseInfinitivePast)
                    {
                        prefix = "avoir ";
                    }
                    else
                    {
                        prefix = "ayant ";
                    }

                    result = prefix + result;
                    #endregion
                }
                else
                {
                    #region
                    if (invariableParticiple == true | gender == 0)
                    {
                        ConjugateSimple(TensePastParticiple, 0); //Metre le passé au participe.
                    }
                    else
                    {
                        ConjugateSimple(TensePastParticipleFeminine, 0); //Metre le passé au participe.
                    }

                    if (result == "-")
                    {
                        return;
                    }

                    if (tense == TenseInfinitivePast)
                    {
                        prefix = "être ";
                    }
                    else
                    {
                        prefix = "étant ";
                    }

                    result = prefix + result;
                    #endregion
                }
            }
            else
            {
                SetParticiple(); //Metre le passé au participe.
                AddAuxiliary(); //Mettre le t_sup.
            }
        }

        /// <summary>
        /// Compound tense codes are the simple tense plus 100, so subtracting TensePerfect gives
        /// the auxiliary's simple-tense slot. For example, pluperfect (106) with nous (3) reads
        /// slot 9, the imperfect nous form of the auxiliary. The second form of the past
        /// conditional instead borrows the auxiliary's imperfect subjunctive (30 + person).
        /// </summary>
        private void AddAuxiliary()
        {
            int index;
            if (tense == TenseConditionalPastSecondForm)
            {
                index = TenseSubjunctiveImperfect + person;
            }
            else
            {
                index = tense + person - TensePerfect;
            }


            if (index < 0 | index > TableSize)
            {
                result = "?";
                return;
            }
            // The verb's own ending table decides whether the compound form exists. keepCompound
            // lets the auxiliaries themselves keep compound forms even where their simple slot is
            // "-".
            if (endings[index] == "-" & keepCompound == false)
            {
                result = "-";
                return;
            }

            // The auxiliary tables come from LoadAuxiliaries and use the same slot layout as
            // endings, so the same index selects the matching auxiliary form.
            result = auxiliaryForms[index] + " " + result;
        }

        /// <summary>
        /// Only être-conjugated participles agree with the subject. Avoir and invariable
        /// participles always use the masculine singular. isPlural and gender come from
        /// ResolvePerson and SetGender.
        /// </summary>
        private void SetParticiple()
        {
            if (invariableParticiple == true | auxiliaryForms == avoirForms)
            {
                ConjugateSimple(TensePastParticiple, 0);
            }
            else
            {
                if (gender == 1 & isPlural == false)
                {
                    ConjugateSimple(TensePastParticipleFeminine, 0);
                }
                else
                {
                    if (gender == 1 & isPlural == true)
                    {
                        ConjugateSimple(TensePastParticipleFemininePlural, 0);
                    }
                    else
                    {
                        if (isPlural == true)
                        {
                            ConjugateSimple(TensePastParticiplePlural, 0);
                        }
                        else
                        {

                            ConjugateSimple(TensePastParticiple, 0);

                        }

                    }
                }
            }
        }

        private void ConjugateSimple(int t_spe, int p_spe)
        {
            int savedTense = tense;
            int savedPerson = person;
            tense = t_spe;
            person = p_spe;

            ConjugateSimple();
            tense = savedTense;
            person = savedPerson;
        }

        /// <summary>
        /// The endings table holds one entry per tense slot plus person. Simple tenses start at
        /// multiples of 6 (0, 6, 12, 18, 24, 30, 36), the imperative takes three slots at 42 to 44,
        /// the past participle is 45 and the present participle is 46. TableSize is therefore 47.
        /// For example, future (18) with nous (3) reads endings[21].
        /// </summary>
        private void ConjugateSimple()
        {
            int index;

            // All past participle variants share the masculine singular ending at slot 45.
            // Feminine and plural letters are added at the end of this method instead.
            if (tense == TensePastParticipleFeminine | tense == TensePastParticipleFemininePlural | tense == TensePastParticiplePlural)
            {
                index = TensePastParticiple;
            }
            else
            {
                index = tense + person;
            }

            // The present infinitive is the verb itself. No ending is counted, so GetEndingLength
            // highlights nothing.
            if (tense == TenseInfinitivePresent)
            {
                result = verb;
                endingLength = 0;
                return;
            }

            if (index < 0 | index > TableSize)
            {
                result = "?";
                return;
            }

            // A "-" ending in the model marks a form that does not exist for this verb. It
            // propagates as the whole result, and every later step returns early on "-".
            if (endings[index] == "-")
            {
                result = "-";
                return;
            }

            result = verb;
            int length = verb.Length;

            // accentPosition counts from the end of the infinitive. For example, with a length of
            // 5 and a position of 4, letter 1 is the one rewritten to 'è'.
            int accentIndex = length - accentPosition;

            if (hasMuteE == true)
            {
                // In the present indicative and present subjunctive, the accent shift applies to
                // every person except nous (3) and vous (4).
                if (person != 3 & person != 4)
                {
                    if (tense == 0 | tense == TenseSubjunctivePresent)
                    {
                        char[] letters = new char[length];

                        result.CopyTo(0, letters, 0, length);
                        letters[accentIndex] = 'è';

                        StringBuilder builder;
                        builder = new StringBuilder();
                        builder.Append(letters);
                        result = builder.ToString();

                        builder = null;
                        letters = null;
                    }
                }

                // After ResolvePerson, imperative person 0 is the tu form, so this is the singular
                // imperative.
                if (person == 0 && tense == TenseImperativePresent)
                {
                    char[] letters = new char[length];

                    result.CopyTo(0, letters, 0, length);
                    letters[accentIndex] = 'è';

                    StringBuilder builder;
                    builder = new StringBuilder();
                    builder.Append(letters);
                    result = builder.ToString();

                    builder = null;
                    letters = null;
                }

                // In the future and conditional, the letter is only rewritten when it is still a
                // plain 'e' at that position.
                if (result[accentIndex] == 'e')
                {
                    if (tense == TenseFuture | tense == TenseConditionalPresent)
                    {
                        char[] letters = new char[length];

                        result.CopyTo(0, letters, 0, length);
                        letters[accentIndex] = 'è';

                        StringBuilder builder;
                        builder = new StringBuilder();
                        builder.Append(letters);
                        result = builder.ToString();

                        builder = null;
                        letters = null;
                    }
                }
            }

            // removeCount letters are cut from the end of the infinitive before the ending is
            // added. For example, a 6-letter verb with a removeCount of 2 keeps 4 letters, and the
            // ending "ons" makes 7.
            result = result.Substring(0, length - removeCount);

            result += endings[index];
            // endingLength counts the trailing characters that came from the model ending.
            // Agreement letters added below are counted as well, so the display can mark the whole
            // variable part.
            endingLength = endings[index].Length;

            if (invariableParticiple == false)
            {
                if (SkipsAgreement() == false)
                {
                    // For devoir-type participles, the last letter of the masculine form is
                    // replaced by 'u' before any agreement letter is added.
                    if (devoirParticiple == true)
                    {
                        if (tense == TensePastParticiplePlural | tense == TensePastParticipleFeminine | tense == TensePastParticipleFemininePlural)
                        {
                            result = result.Substring(0, result.Length - 1) + "u";
                        }
                    }
                    // For absoudre-type participles, only the feminine forms have their last
                    // letter replaced by 't' before the 'e' is added.
                    if (absoudreParticiple == true)
                    {
                        if (tense == TensePastParticipleFeminine | tense == TensePastParticipleFemininePlural)
                        {
                            result = result.Substring(0, result.Length - 1) + "t";
                        }
                    }



                    string lastLetter;
                    // lastLetter is taken once, after the devoir and absoudre rewrites, so an
                    // ending that already ends in the agreement letter is not doubled.
                    lastLetter = result.Substring(result.Length - 1, 1);
                    if (tense == TensePastParticiplePlural && lastLetter != "s")
                    {
                        // A verb whose only remaining flag is intransitive gets no agreed
                        // participle, so the agreed form is reported as not existing.
                        if (IsIntransitiveOnly() == true)
                        {
                            result = "-";
                            return;
                        }
                        else
                        {
                            result += "s";
                            endingLength++;
                        }
                    }
                    if (tense == TensePastParticipleFeminine && lastLetter != "e")
                    {
                        if (IsIntransitiveOnly() == true)
                        {
                            result = "-";
                            return;
                        }
                        else
                        {
                            result += "e";
                            endingLength++;
                        }
                    }
                    if (tense == TensePastParticipleFemininePlural && lastLetter != "e")
                    {
                        if (IsIntransitiveOnly() == true)
                        {
                            result = "-";
                            return;
                        }
                        else
                        {
                            result += "es";
                            endingLength += 2;
                        }
                    }

                }
            }
        }

        private void AddGerund()
        {
            if (result == "-")
            {
                return;
            }

            if (isGerund == true)
            {
                result = "en " + result;
            }
        }

        /// <summary>
        /// The reflexive pronoun is chosen from person, which for the imperative has already been
        /// renumbered: case 0 is tu, 1 is nous and 2 is vous there, hence the -toi, -nous and -vous
        /// suffixes. The past imperative of a pronominal verb is reported as not existing.
        /// </summary>
        private void AddReflexivePronoun()
        {
            if (result == "-")
            {
                return;
            }

            if (isPronominal == true)
            {
                if (tense == TenseImperativePast)
                {
                    result = "-";
                    return;
                }
            }

            if (isPastParticiple == true)
            {
                return;
            }

            if (isPronominal == false)
            {
                return;
            }

            if (withoutPronouns == true)
            {
                return;
            }

            char first;
            // Elision is decided on the first letter with its accent removed, so an accented vowel
            // still takes m', t' or s'.
            first = RemoveAccent(result[0]);

            bool vowel;
            vowel = StartsWithVowel(first);
            if (first == '-')
            {
                return;
            }

            int savedPerson = person;
            // Non-finite pronominal forms use the third person pronoun, as in "se" plus the
            // infinitive. person is restored at the end.
            if (isNonFinite == true)
            {
                person = 2;
            }

            if (tense == TenseImperativePresent)
            {
                // Records the length of the bare imperative before the pronoun suffix is added, so
                // the caller can tell the verb apart from the suffix.
                imperativeLength = result.Length;
            }

            if (form == 2)
            {
                switch (person)
                {
                    case 0:
                        {
                            if (tense == TenseImperativePresent)
                            {
                                result += "-toi";
                            }
                            else
                            {
                                if (vowel == true)
                                {
                                    result = "m'" + result;
                                }
                                else
                                {
                                    result = "me " + result;
                                }
                            }



                            break;
                        }
                    case 1:
                        {
                            if (tense == TenseImperativePresent)
                            {
                                result += "-nous";
                            }
                            else
                            {
                                if (vowel == true)
                                {
                                    result = "t'" + result;
                                }
                                else
                                {
                                    result = "te " + result;
                                }

                            }



                            break;
                        }
                    case 2:
                    case 5:
                        {
                            if (tense == TenseImperativePresent)
                            {
                                result += "-vous";
                            }
                            else
                            {
                                if (vowel == true)
                                {
                                    result = "s'" + result;
                                }
                                else
                                {
                                    result = "se " + result;
                                }
                            }

                            break;
                        }
                    case 3:
                        {
                            result = "nous " + result;
                            break;
                        }
                    case 4:
                        {
                            result = "vous " + result;
                            break;
                        }
                }

            }

            // With "en", every non-imperative form is written with an elided pronoun followed by
            // "en", whatever the first letter of the verb.
            if (form == 3)
            {
                switch (person)
                {
                    case 0:
                        {
                            if (tense == TenseImperativePresent)
                            {
                                result += "-t'en";
                            }
                            else
                            {
                                result = "m'en " + result;
                            }
                            break;
                        }
                    case 1:
                        {
                            if (tense == TenseImperativePresent)
                            {
                                result += "-nous-en";
                            }
                            else
                            {
                                result = "t'en " + result;
                            }
                            break;
                        }
                    case 2:
                    case 5:
                        {
                            if (tense == TenseImperativePresent)
                            {
                                result += "-vous-en";
                            }
                            else
                            {
                                result = "s'en " + result;
                            }

                            break;
                        }
                    case 3:
                        {
                            result = "nous en " + result;
                            break;
                        }
                    case 4:
                        {
                            result = "vous en " + result;
                            break;
                        }
                }

            }

            person = savedPerson;
        }

        /// <summary>
        /// A mute h elides like a vowel. A verb flagged with an aspirated H does not.
        /// </summary>
        private bool StartsWithVowel(char c)
        {
            c = RemoveAccent(c);
            if (c == 'e' || c == 'a' || c == 'i' || c == 'o' || c == 'u' || c == 'y' || (HasAspiratedH() == false && c == 'h'))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses pronounPerson, not person, so elle, elles, on and ça print correctly while the
        /// table slot stays on il or ils. Only je elides; subjunctive forms get "que" or "qu'" in
        /// front. A result starting with '-' is left without a pronoun.
        /// </summary>
        private void AddSubjectPronoun()
        {
            #region
            if (hasNoSubject == true)
            {
                return;
            }

            if (withoutPronouns == true)
            {
                return;
            }

            if (result == "-")
            {
                return;
            }
            char first;
            first = result[0];
            bool vowel;
            vowel = StartsWithVowel(first);
            if (first == '-')
            {
                return;
            }

            if (isSubjunctive == true)
            {
                switch (pronounPerson)
                {
                    case 0:
                        {
                            if (vowel == true)
                            {
                                result = "que j'" + result;
                            }
                            else
                            {
                                result = "que je " + result;
                            }
                            break;
                        }
                    case 1:
                        {
                            result = "que tu " + result;
                            break;
                        }
                    case 2:
                        {
                            result = "qu'il " + result;
                            break;
                        }
                    case 6:
                        {
                            result = "qu'" + "elle " + result;
                            break;
                        }
                    case 8:
                        {
                            result = "qu'" + "on " + result;
                            break;
                        }
                    case 9:
                        {
                            result = "que " + "ça " + result;
                            break;
                        }
                    case 3:
                        {
                            result = "que nous " + result;
                            break;
                        }

                    case 4:
                        {
                            result = "que vous " + result;
                            break;
                        }
                    case 5:
                        {
                            result = "qu'" + "ils " + result;
                            break;
                        }
                    case 7:
                        {
                            result = "qu'" + "elles " + result;
                            break;
                        }
                }
            }
            else
            {
                switch (pronounPerson)
                {
                    case 0:
                        {
                            if (vowel == true)
                            {
                                result = "j'" + result;
                            }
                            else
                            {
                                result = "je " + result;
                            }
                            break;
                        }
                    case 1:
                        {
                            result = "tu " + result;
                            break;
                        }
                    case 2:
                        {
                            result = "il " + result;
                            break;
                        }
                    case 6:
                        {
                            result = "elle " + result;
                            break;
                        }
                    case 8:
                        {
                            result = "on " + result;
                            break;
                        }
                    case 9:
                        {
                            result = "ça " + result;
                            break;
                        }
                    case 3:
                        {
                            result = "nous " + result;
                            break;
                        }
                    case 4:
                        {
                            result = "vous " + result;
                            break;
                        }
                    case 5:
                        {
                            result = "ils " + result;
                            break;
                        }
                    case 7:
                        {
                            result = "elles " + result;
                            break;
                        }
                }
            }
            #endregion
        }

        /// <summary>
        /// person selects the table slot and pronounPerson selects the printed pronoun; they differ
        /// for elle, elles, on, ça and the imperative.
        /// </summary>
        private void ResolvePerson()
        {
            pronounPerson = person;

            // Plural is decided from the person the caller asked for, before the imperative
            // renumbering below changes it.
            if (person == 3 | person == 4 | person == 5)
            {
                isPlural = true;
            }
            else
            {
                isPlural = false;
            }

            #region
            // The imperative has only three slots (42 to 44), so tu, nous and vous (1, 3, 4) are
            // renumbered 0, 1, 2. IsValid has already rejected every other person for these
            // tenses.
            if (tense == TenseImperativePresent | tense == TenseImperativePast)
            {
                if (person == 1)
                {
                    person = 0;
                }
                else
                {
                    if (person == 3)
                    {
                        person = 1;
                    }
                    else
                    {
                        if (person == 4)
                        {
                            person = 2;
                        }
                    }

                }
            }
            #endregion

            // Models flagged "on" or "ca" print that pronoun for the third person singular. The
            // early return also skips the elle substitution below.
            if (person == 2 && usesOn == true)
            {
                pronounPerson = 8;
                return;
            }

            if (person == 2 && usesCa == true)
            {
                pronounPerson = 9;
                return;
            }

            // Feminine gender changes only the printed pronoun (il to elle, ils to elles); the
            // table slot stays 2 or 5.
            if (gender != 0)
            {
                if (person == 2)
                {
                    pronounPerson = 6;
                }
                else
                {
                    if (person == 5)
                    {
                        pronounPerson = 7;
                    }
                }
            }

            // The "on" person uses the il slot of the tables.
            if (person == 8)
            {
                person = 2;
                pronounPerson = 8;
            }
        }

        /// <summary>
        /// Near future is a form of aller plus the infinitive, and recent past is a form of venir
        /// plus de plus the infinitive. Both are built directly from the person, with no model
        /// table. The reflexive pronoun goes before the infinitive, and "de" elides before a vowel.
        /// pronounPerson still supplies the subject pronoun at the end.
        /// </summary>
        private void ConjugatePeriphrastic()
        {
            bool vowel;
            // Requires a non-empty verb; Conjugate returns early before this point when verb is
            // "".
            vowel = StartsWithVowel((verb)[0]);
            string pronoun;
            pronoun = "";

            endingLength = 0;

            if (tense == TenseNearFuture)
            {
                switch (person)
                {
                    case 0:
                        {
                            if (vowel == true)
                            {
                                pronoun = "m'";
                            }
                            else
                            {
                                pronoun = "me ";
                            }

                            if (form == 3)
                            {
                                pronoun = "m'en ";
                            }
                            result = "vais ";

                            if (isPronominal == true)
                            {
                                result = result + pronoun + verb;
                            }
                            else
                            {
                                result = result + verb;
                            }
                            break;
                        }
                    case 1:
                        {
                            if (vowel == true)
                            {
                                pronoun = "t'";
                            }
                            else
                            {
                                pronoun = "te ";
                            }

                            if (form == 3)
                            {
                                pronoun = "t'en ";
                            }

                            result = "vas ";

                            if (isPronominal == true)
                            {
                                result = result + pronoun + verb;
                            }
                            else
                            {
                                result = result + verb;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (vowel == true)
                            {
                                pronoun = "s'";
                            }
                            else
                            {
                                pronoun = "se ";
                            }

                            if (form == 3)
                            {
                                pronoun = "s'en ";
                            }
                            result = "va ";

                            if (isPronominal == true)
                            {
                                result = result + pronoun + verb;
                            }
                            else
                            {
                                result = result + verb;
                            }

                            break;
                        }
                    case 3:
                        {
                            if (form != 3)
                            {
                                pronoun = "nous ";
                            }
                            else
                            {
                                pronoun = "nous en ";
                            }


                            result = "allons ";

                            if (isPronominal == true)
                            {
                                result = result + pronoun + verb;
                            }
                            else
                            {
                                result = result + verb;
                            }

                            break;
                        }
                    case 4:
                        {
                            if (form != 3)
                            {
                                pronoun = "vous ";
                            }
                            else
                            {
                                pronoun = "vous en ";
                            }

                            result = "allez ";

                            if (isPronominal == true)
                            {
                                result = result + pronoun + verb;
                            }
                            else
                            {
                                result = result + verb;
                            }

                            break;
                        }
                    case 5:
                        {
                            if (vowel == true)
                            {
                                pronoun = "s'";
                            }
                            else
                            {
                                pronoun = "se ";
                            }
                            if (form == 3)
                            {
                                pronoun = "s'en ";
                            }
                            result = "vont ";

                            if (isPronominal == true)
                            {
                                result = result + pronoun + verb;
                            }
                            else
                            {
                                result = result + verb;
                            }

                            break;
                        }
                }
                AddSubjectPronoun();
                return;
            }

            switch (person)
            {
                case 0:
                    {
                        if (isPronominal == true)
                        {
                            if (vowel == true)
                            {
                                pronoun = "de m'";
                            }
                            else
                            {
                                pronoun = "de me ";
                            }

                            if (form == 3)
                            {
                                pronoun = "de m'en ";
                            }
                        }
                        else
                        {
                            if (vowel == true)
                            {
                                pronoun = "d'";
                            }
                            else
                            {
                                pronoun = "de ";
                            }
                        }

                        result = "viens ";

                        
                            result = result + pronoun + verb;
                        break;
                    }
                case 1:
                    {
                        if (isPronominal == true)
                        {
                            if (vowel == true)
                            {
                                pronoun = "de t'";
                            }
                            else
                            {
                                pronoun = "de te ";
                            }

                            if (form == 3)
                            {
                                pronoun = "de t'en ";
                            }

                        }
                        else
                        {
                            if (vowel == true)
                            {
                                pronoun = "d'";
                            }
                            else
                            {
                                pronoun = "de ";
                            }
                        }
                        result = "viens ";

                        
                            result = result + pronoun + verb;

                        break;
                    }
                case 2:
                    {
                        if (isPronominal == true)
                        {
                            if (vowel == true)
                            {
                                pronoun = "de s'";
                            }
                            else
                            {
                                pronoun = "de se ";
                            }
                            if (form == 3)
                            {
                                pronoun = "de s'en ";
                            }

                        }
                        else
                        {
                            if (vowel == true)
                            {
                                pronoun = "d'";
                            }
                            else
                            {
                                pronoun = "de ";
                            }
                        }
                        result = "vient ";

                        
                            result = result + pronoun + verb;

                        break;
                    }
                case 3:
                    {
                        if (isPronominal == true)
                        {
                            pronoun = "de nous ";
                            if (form == 3)
                            {
                                pronoun = "de nous en ";
                            }

                        }
                        else
                        {
                            if (vowel == true)
                            {
                                pronoun = "d'";
                            }
                            else
                            {
                                pronoun = "de ";
                            }
                        }
                        result = "venons ";

                        
                            result = result + pronoun + verb;

                        break;
                    }
                case 4:
                    {
                        if (isPronominal == true)
                        {
                            pronoun = "de vous ";
                            if (form == 3)
                            {
                                pronoun = "de vous en ";
                            }

                        }
                        else
                        {
                            if (vowel == true)
                            {
                                pronoun = "d'";
                            }
                            else
                            {
                                pronoun = "de ";
                            }
                        }
                        result = "venez ";

                        
                            result = result + pronoun + verb;

                        break;
                    }
                case 5:
                    {
                        if (isPronominal == true)
                        {
                            if (vowel == true)
                            {
                                pronoun = "de s'";
                            }
                            else
                            {
                                pronoun = "de se ";
                            }
                            if (form == 3)
                            {
                                pronoun = "de s'en ";
                            }

                        }
                        else
                        {
                            if (vowel == true)
                            {
                                pronoun = "d'";
                            }
                            else
                            {
                                pronoun = "de ";
                            }
                        }
                        result = "viennent ";

                        
                            result = result + pronoun + verb;
                        break;
                    }
            }

            AddSubjectPronoun();
        }

        /// <summary>
        /// Order matters: the person must be resolved before the tense flags are classified and
        /// before the impersonal check reads pronounPerson. The reflexive pronoun must be added
        /// before "en" and the subject pronoun, so that it ends up between them. An empty verb
        /// returns "", no model returns "?", and a form that does not exist returns "-".
        /// </summary>
        public string Conjugate(int tense, int person)
        {
            if (verb == "")
            {
                return "";
            }
            if (model == "")
            {
                return "?";
            }

            this.tense = tense;
            this.person = person;
            result = "-";

            imperativeLength = 0;

            if (IsValid() == false)
            {
                return "?";
            }

            ResolvePerson();
            ClassifyTense();
            #region
            if (isPeriphrastic == true)
            {
                ConjugatePeriphrastic(); //Conjugaison des "allers" spécifiques.
                return result;
            }

            // Impersonal verbs exist only in the il form, plus the non-finite forms and the plain
            // past participle.
            if (IsImpersonal() == true && isNonFinite == false && pronounPerson != 2 && this.tense != TensePastParticiple)
            {
                result = "-";
                return result;
            }

            // The passive path returns before AddReflexivePronoun and AddGerund; ConjugatePassive
            // builds those words itself.
            if (isPassive == true)
            {
                ConjugatePassive();
                AddSubjectPronoun(); //Mise des formes "Que..."
                return result;
            }

            if (isSimpleTense == true)
            {
                ConjugateSimple();
            }
            else
            {
                ConjugateCompound(); //Temps composés.
            }
            #endregion
            AddReflexivePronoun();
            AddGerund();
            AddSubjectPronoun(); //Mise des formes "Que..."
            return result;
        }

        /// <summary>
        /// Uses person 0, which is what the participle and infinitive forms expect.
        /// </summary>
        public string Conjugate(int tense)
        {
            return Conjugate(tense, 0);
        }

        /// <summary>
        /// Collects verbs with the same model index, most popular first (popularity 5 down to 0).
        /// It keeps the first similarCount of them and then sorts them alphabetically. The returned
        /// array is the engine's own buffer and is refilled on the next call.
        /// </summary>
        public string[] GetSimilarVerbs()
        {
            for (int i = 0; i < similarCount; i++)
            {
                similarVerbs[i] = "";
            }

            if (verb == "")
            {
                return null;
            }

            StringCollection candidates;
            candidates = new StringCollection();

            int level, index, slot;
            int position;
            for (level = 5; level >= 0; level--)
            {
                index = 0;
                foreach (int modelNumber in modelIndices)
                {
                    
                    // The verb itself is excluded; popularity values outside 0 to 5 are never
                    // listed.
                    if (modelNumber == modelIndex && verb != verbs[index] && level == popularity[index])
                    {
                        candidates.Add(verbs[index]);
                    }
                    index++;
                }
            }

            for (position = 0; position < similarCount; position++)
            {
                similarVerbs[position] = "zzz";
            }

            

            StringCollection selected;
            selected = new StringCollection();

            for (int i = 0; i < similarCount; i++)
            {
                if (i < candidates.Count)
                {
                    selected.Add(candidates[i]);
                }
            }
            selected.CopyTo(similarVerbs, 0);
            System.Array.Sort(similarVerbs);
            candidates.Clear();
            selected.Clear();

            for (slot = 0; slot < similarCount; slot++)
            {
                if (similarVerbs[slot] == "zzz")
                {
                    similarVerbs[slot] = "";
                }
            }
            return similarVerbs;
        }

        public ConjugationEngine()
        {
            language = "fr";
            verb = "";
            withoutPronouns = false;
            gender = 0;

            // Both counts must be set before LoadData because the suggestion and similar-verb
            // arrays are sized from them; Reset then clears every per-verb flag before anything
            // reads the model.
            SetSuggestionCount(10);
            SetSimilarCount(16);

            Reset();
            LoadData(); 
        }

        /// <summary>
        /// A new Random is created on each call.
        /// </summary>
        public string GetRandomTip()
        {
            Random random;
            random = new Random();
            return tips[random.Next() % tipCount];
        }

        /// <summary>
        /// Uses the pronominal flags for forms 2 and 3 and the ordinary flags otherwise. A code
        /// that matches no loaded feature is skipped.
        /// </summary>
        public string[] GetFeatures()
        {
            StringCollection descriptions = new StringCollection();
            string codes;
            
            if (form == 2 || form == 3)
            {
                codes = currentPronominalFlags;
            }
            else
            {
                codes = currentFlags;
            }
            for (int i = 0; i < codes.Length; i++)
            {
                for (int j = 0; j < TableSize; j++)
                {
                    if (codes[i] == featureCodes[j])
                    {
                        descriptions.Add(featureDescriptions[j]);
                    }
                }
            }
            string[] list;
            list = new string[descriptions.Count];
            descriptions.CopyTo(list,0);
            return list;
        }

        public bool IsFound()
        {
            return found;
        }

        /// <summary>
        /// The verb is trimmed and lower-cased, and an empty input leaves the previous verb in
        /// place. The steps must run in this order: lookup gives the flags and model index,
        /// FindModel and ReadModel need the final verb, and the auxiliary choice depends on the
        /// pronominal state. With search false, no model is loaded.
        /// </summary>
        public void SetVerb(string vb, bool alternate, bool search)
        {
            vb = vb.Replace("\n", "");
            vb = vb.Replace("\r", "");
            vb = vb.Trim();
            vb = vb.ToLower();

            if (vb == "")
            {
                return;
            }
            Reset();

            vb = StripReflexive(vb);
            verb = vb;

            useAlternateModel = alternate;
            LookUpVerb();
            ApplySuggestion();

            if (search == true)
            {
                FindModel();
                ReadModel();

                isPronominal = ResolvePronominal();
                ChooseAuxiliary();
            }
        }

        public void SetVerb(string vb, bool alternate)
        {
            SetVerb(vb, alternate, true);
        }

        /// <summary>
        /// Unknown mode codes return "?".
        /// </summary>
        public string GetModeName(int mode)
        {
            string name = "?";

            if (mode == ModeIndicative)
            {
                name = modeNames[0];
            }
            else
            {
                if (mode == ModeSubjunctive)
                {
                    name = modeNames[1];
                }
                else
                {
                    if (mode == ModeConditional)
                    {
                        name = modeNames[2];
                    }
                    else
                    {
                        if (mode == ModeImperative)
                        {
                            name = modeNames[3];
                        }
                        else
                        {
                            if (mode == ModeInfinitive)
                            {
                                name = modeNames[4];
                            }
                            else
                            {
                                if (mode == ModeParticiple)
                                {
                                    name = modeNames[5];
                                }
                                else
                                {
                                    if (mode == ModeGerund)
                                    {
                                        name = modeNames[6];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// Codes other than the partial-tense constants fall back to the ordinary tense name.
        /// </summary>
        public string GetPartialTenseName(int tense)
        {
            string name = GetTenseName(tense);

            if (tense == PartialTense0)
            {
                name = partialTenseNames[0];
            }
            else
            {
                if (tense == PartialTense1)
                {
                    name = partialTenseNames[1];
                }
                else
                {
                    if (tense == PartialTense2)
                    {
                        name = partialTenseNames[2];
                    }
                    else
                    {
                        if (tense == PartialTense3)
                        {
                            name = partialTenseNames[3];
                        }
                        else
                        {
                            if (tense == PartialTense4)
                            {
                                name = partialTenseNames[4];
                            }
                            else
                            {
                                if (tense == PartialTense5)
                                {
                                    name = partialTenseNames[5];
                                }
                                else
                                {
                                    if (tense == PartialTense6)
                                    {
                                        name = partialTenseNames[6];
                                    }
                                    else
                                    {
                                        if (tense == PartialTense7)
                                        {
                                            name = partialTenseNames[7];
                                        }
                                        else
                                        {
                                            if (tense == PartialTense8)
                                            {
                                                name = partialTenseNames[8];
                                            }
                                            else
                                            {
                                                if (tense == PartialTense9)
                                                {
                                                    name = partialTenseNames[9];
                                                }
                                                else
                                                {
                                                    if (tense == PartialTense10)
                                                    {
                                                        name = partialTenseNames[10];
                                                    }
                                                    else
                                                    {
                                                        if (tense == PartialTense11)
                                                        {
                                                            name = partialTenseNames[11];
                                                        }
                                                        else
                                                        {
                                                            if (tense == PartialTense12)
                                                            {
                                                                name = partialTenseNames[12];
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// Every past participle variant and TenseParticiple share the name at index 18. Unknown
        /// codes return "?".
        /// </summary>
        public string GetTenseName(int tense)
        {
            string name = "?";
            if (tense == 0)
            {
                name = tenseNames[0];
            }
            else
            {
                if (tense == TensePerfect)
                {
                    name = tenseNames[1];
                }
                else
                {
                    if (tense == 6)
                    {
                        name = tenseNames[2];
                    }
                    else
                    {
                        if (tense == TensePluperfect)
                        {
                            name = tenseNames[3];
                        }
                        else
                        {
                            if (tense == TenseSimplePast)
                            {
                                name = tenseNames[4];
                            }
                            else
                            {
                                if (tense == TensePastAnterior)
                                {
                                    name = tenseNames[5];
                                }
                                else
                                {
                                    if (tense == TenseFuture)
                                    {
                                        name = tenseNames[6];
                                    }
                                    else
                                    {
                                        if (tense == TenseFuturePerfect)
                                        {
                                            name = tenseNames[7];
                                        }
                                        else
                                        {
                                            if (tense == TenseSubjunctivePresent)
                                            {
                                                name = tenseNames[8];
                                            }
                                            else
                                            {
                                                if (tense == TenseSubjunctivePast)
                                                {
                                                    name = tenseNames[9];
                                                }
                                                else
                                                {
                                                    if (tense == TenseSubjunctiveImperfect)
                                                    {
                                                        name = tenseNames[10];
                                                    }
                                                    else
                                                    {
                                                        if (tense == TenseSubjunctivePluperfect)
                                                        {
                                                            name = tenseNames[11];
                                                        }
                                                        else
                                                        {
                                                            if (tense == TenseConditionalPresent)
                                                            {
                                                                name = tenseNames[12];
                                                            }
                                                            else
                                                            {
                                                                if (tense == TenseConditionalPast)
                                                                {
                                                                    name = tenseNames[13];
                                                                }
                                                                else
                                                                {
                                                                    if (tense == TenseConditionalPastSecondForm)
                                                                    {
                                                                        name = tenseNames[14];
                                                                    }
                                                                    else
                                                                    {
                                                                        if (tense == TenseImperativePresent)
                                                                        {
                                                                            name = tenseNames[15];
                                                                        }
                                                                        else
                                                                        {
                                                                            if (tense == TenseImperativePast)
                                                                            {
                                                                                name = tenseNames[16];
                                                                            }
                                                                            else
                                                                            {
                                                                                if (tense == TensePresentParticiple)
                                                                                {
                                                                                    name = tenseNames[17];
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (tense == TensePastParticiple)
                                                                                    {
                                                                                        name = tenseNames[18];
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (tense == TensePastParticiplePlural)
                                                                                        {
                                                                                            name = tenseNames[18];
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (tense == TensePastParticipleFeminine)
                                                                                            {
                                                                                                name = tenseNames[18];
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (tense == TensePastParticipleFemininePlural)
                                                                                                {
                                                                                                    name = tenseNames[18];
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (tense == TenseParticiple)
                                                                                                    {
                                                                                                        name = tenseNames[18];
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (tense == TenseInfinitivePresent)
                                                                                                        {
                                                                                                            name = tenseNames[19];
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (tense == TenseInfinitivePast)
                                                                                                            {
                                                                                                                name = tenseNames[20];
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (tense == TenseGerundPresent)
                                                                                                                {
                                                                                                                    name = tenseNames[21];
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (tense == TenseGerundPast)
                                                                                                                    {
                                                                                                                        name = tenseNames[22];
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (tense == TenseNearFuture)
                                                                                                                        {
                                                                                                                            name = tenseNames[23];
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if (tense == TenseRecentPast)
                                                                                                                            {
                                                                                                                                name = tenseNames[24];
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return name;
        }

        public void HidePronouns()
        {
            withoutPronouns = true;
        }

        public void ShowPronouns()
        {
            withoutPronouns = false;
        }

        public void SetVerb(string vb)
        {
            SetVerb(vb, false);
        }

        public string GetVerb()
        {
            return verb;
        }

        public string GetLanguage()
        {
            return language;
        }

        /// <summary>
        /// Any language other than "fr" or "uk" is ignored. A valid one reloads all data and clears
        /// the current verb's flags.
        /// </summary>
        public void SetLanguage(string newLanguage)
        {
            if (newLanguage == "fr")
            {
                language = "fr";
                Reset();
                LoadData();
                return;
            }
            else
            {
                if (newLanguage == "uk")
                {
                    language = "uk";
                    Reset();
                    LoadData();
                    return;
                }
            }
        }

        public string GetModelName()
        {
            return modelName;
        }

        public int GetGroup()
        {
            return group;
        }

        /// <summary>
        /// Group 4 is shown as the auxiliary group; group 0 means no group was read from the model.
        /// </summary>
        public string GetGroupName()
        {
            if (group == 0)
            {
                return "";
            }
            if (language == "uk")
            {
                if (group == 4)
                {
                    return "Auxiliary";
                }
                else
                {
                    return "Group " + group;
                }
            }
            if (group == 4)
            {
                return "Auxiliaire";
            }
            return "Groupe " + group;
        }

        public void SetGender(int newGender)
        {
            if (newGender == 0 | newGender == 1)
            {
                gender = newGender;
            }
        }

        /// <summary>
        /// Passive is set only when the T flag allows it, and pronominal only when pronominal flags
        /// exist. Voice 0 changes nothing, so it does not undo an earlier passive or pronominal
        /// setting.
        /// </summary>
        public void SetVoice(int voice)
        {
            if (voice == 0 | voice == 1 | voice == 2)
            {
                if (CanBePassive() == true)
                {
                    if (voice == 1)
                    {
                        form = 1;
                    }
                }
                if (CanBePronominal() == true)
                {
                    if (voice == 2)
                    {
                        isPronominal = true;
                        if (UsesEn() == true)
                        {
                            form = 3;
                        }
                        else
                        {
                            form = 2;
                        }
                    }
                }
            }

        }

        public int GetForm()
        {
            return form;
        }

        public bool HasFlags()
        {
            if (currentFlags == "")
            {
                #region
                return false;
                #endregion
            }
            else
            {
                #region
                return true;
                #endregion
            }
        }

        public bool CanBePassive()
        {
            if (currentFlags.IndexOf("T") == -1)
            {
                #region
                return false;
                #endregion
            }
            else
            {
                #region
                return true;
                #endregion
            }
        }

        public bool CanBePronominal()
        {

            if (currentPronominalFlags == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns 0 for no flags, 1 when E is present (checked first) and 2 for A only.
        /// </summary>
        public int GetAuxiliary()
        {
            if (currentFlags == "")
            {
                return 0;
            }

            if (currentFlags.IndexOf("E") != -1)
            {
                return 1;
            }
            if (currentFlags.IndexOf("A") != -1)
            {
                return 2;
            }
            return 0;
        }

        public int GetCurrentAuxiliary()
        {
            if (auxiliaryForms == etreForms)
            {
                #region
                return 1;
                #endregion
            }
            return 0;
        }

        /// <summary>
        /// Être is used only when the verb's flags name an auxiliary at all. A pronominal verb
        /// always ends up with être whatever is asked.
        /// </summary>
        public void SetAuxiliary(int auxiliary)
        {
            if (auxiliary == 1)
            {
                if (GetAuxiliary() != 0)
                {
                    auxiliaryForms = etreForms;
                }
                else
                {
                    auxiliaryForms = avoirForms;
                }

            }

            if (isPronominal == true)
            {
                auxiliaryForms = etreForms;
            }

        }

        public int GetGender()
        {
            return gender;
        }

        public bool HasTwoModels()
        {
            if (isFirst == true || isSecond == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool UsesAlternateModel()
        {
            return useAlternateModel;
        }

        /// <summary>
        /// Values outside 2 to 300 are ignored. A valid value reallocates the suggestion array,
        /// dropping the current suggestions.
        /// </summary>
        public void SetSuggestionCount(int count)
        {
            if (count < 2 || count > 300)
            {
                return;
            }
            suggestionCount = count;
            suggestions = new string[suggestionCount];
        }

        public int GetSuggestionCount() //>= 2
        {
            return suggestionCount;
        }

        /// <summary>
        /// Values outside 2 to 50 are ignored; a valid value reallocates the buffer returned by
        /// GetSimilarVerbs.
        /// </summary>
        public void SetSimilarCount(int count)
        {
            if (count < 2 || count > 50)
            {
                return;
            }
            similarCount = count;
            similarVerbs = new string[similarCount];
        }

        public int GetSimilarCount() //>= 2
        {
            return similarCount;
        }

        public string[] GetSuggestions()
        {
            string[] list;
            list = new string[suggestionCount];

            for (int i = 0; i < suggestionCount; i++)
            {
                list[i] = suggestions[i];
            }
            return list;
        }

        /// <summary>
        /// Nonexistent ("-") and invalid ("?") results report no ending.
        /// </summary>
        public int GetEndingLength()
        {
            if (result == "-" || result == "?")
            {
                return 0;
            }

            else
            {
                return endingLength;
            }
        }

        public string GetLogo()
        {
            return logo;
        }

        /// <summary>
        /// Set only for pronominal present imperatives; Conjugate resets it to 0 on every call.
        /// </summary>
        public int GetImperativeLength()
        {
            return imperativeLength;
        }

        public StringCollection GetVerbList()
        {
            return verbList;
        }

        public int[] GetPopularity()
        {
            return popularity;
        }

        public int[] GetCategories()
        {
            return categories;
        }

        public DateTime GetDataDate()
        {
            return dataDate;
        }


    }
}
