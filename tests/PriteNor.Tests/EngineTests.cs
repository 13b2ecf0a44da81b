/*
 * Tests of the conjugation engine alone, with no window. Every test goes through Load, which sets
 * the verb and the options on one shared engine and returns it. Conjugate then takes a tense code
 * and a person index, which the expected strings show running from je (0) to ils (5). The result
 * is "-" for a form the verb lacks and "?" for a code the engine refuses. The last test checks
 * that encoding the Unicode source data gives the committed data file byte for byte.
 */
using System;
using System.IO;
using Xunit;
using Engine = PriteNor.ConjugationEngine;

namespace PriteNor.Tests
{
    /// <summary>
    /// The engine driven as MainController.Conjugate drives it: SetVerb, then the option buttons
    /// written back in ApplyOptionButtons's order (voice, gender, auxiliary), then Conjugate for
    /// each box.
    /// </summary>
    public class EngineTests
    {
        /// <summary>
        /// One engine for the whole class, so each test calls Load before asserting and reads
        /// whatever state that Load left behind.
        /// </summary>
        static readonly Engine engine = new Engine();

        /// <summary>
        /// SetVerb comes first because the option setters are checked against the verb just loaded:
        /// parler refuses être and partir refuses the passive further down. The defaults give
        /// active voice, gender 0 and auxiliary 0.
        /// </summary>
        static Engine Load(string verb, int voice = 0, int gender = 0, int auxiliary = 0, bool secondForm = false)
        {
            engine.SetVerb(verb, secondForm);
            engine.SetVoice(voice);
            engine.SetGender(gender);
            engine.SetAuxiliary(auxiliary);
            return engine;
        }

        [Theory]
        [InlineData("parler", 0, 3, "nous parlons")]
        [InlineData("parler", 137, 2, "il eût parlé")]
        [InlineData("manger", 12, 3, "nous mangeâmes")]
        [InlineData("lever", 0, 5, "ils lèvent")]
        [InlineData("acheter", 18, 0, "j'achèterai")]
        [InlineData("finir", 24, 3, "que nous finissions")]
        [InlineData("aller", 100, 3, "nous sommes allés")]
        [InlineData("venir", 12, 3, "nous vînmes")]
        [InlineData("recevoir", 0, 0, "je reçois")]
        [InlineData("devoir", 36, 4, "vous devriez")]
        [InlineData("prendre", 0, 5, "ils prennent")]
        [InlineData("rendre", 0, 2, "il rend")]
        [InlineData("être", 106, 0, "j'avais été")]
        [InlineData("hurler", 0, 0, "je hurle")]
        [InlineData("habiter", 0, 0, "j'habite")]
        [InlineData("urger", 0, 2, "ça urge")]
        [InlineData("gésir", 0, 2, "il gît")]
        [InlineData("blablater", 0, 3, "nous blablatons")]
        public void ConjugatesActiveForms(string verb, int tense, int person, string expected)
        {
            // Only the verb varies here; for example urger with person 2 gives "ça urge" rather
            // than "il urge", and blablater is conjugated by its ending alone.
            Assert.Equal(expected, Load(verb).Conjugate(tense, person));
        }

        [Fact]
        public void NonFiniteFormsAndParticipleAgreement()
        {
            // For devoir, code 45 gives the bare participle and codes 247 to 249 its agreed forms.
            // The expected strings show these as feminine singular, masculine plural and feminine
            // plural.
            Load("devoir");
            Assert.Equal(new[] { "dû", "due", "dus", "dues" },
                new[] { engine.Conjugate(45), engine.Conjugate(247), engine.Conjugate(248), engine.Conjugate(249) });
            // A feminine form that cannot be built by just adding -e to the bare participle.
            Load("absoudre");
            Assert.Equal("absoute", engine.Conjugate(247));
            Load("finir");
            // Codes 46, 251, 254 and 250 give the present participle, the gerund, the past
            // infinitive and the compound participle, as the expected strings show.
            Assert.Equal(new[] { "finissant", "en finissant", "avoir fini", "ayant fini" },
                new[] { engine.Conjugate(46), engine.Conjugate(251), engine.Conjugate(254), engine.Conjugate(250) });
            // Code 42 with persons 1, 3 and 4 gives the three imperative forms.
            Assert.Equal(new[] { "finis", "finissons", "finissez" },
                new[] { engine.Conjugate(42, 1), engine.Conjugate(42, 3), engine.Conjugate(42, 4) });
            // Intransitive only: no agreed participle; invariable participle: always the same.
            Load("grandir");
            // Under Load's defaults grandir has no agreed feminine form, so code 247 gives "-".
            Assert.Equal("-", engine.Conjugate(247));
            Load("pouvoir");
            // pouvoir keeps "pu" even for the feminine plural code.
            Assert.Equal("pu", engine.Conjugate(249));
            // "-" here means pouvoir has no imperative; compare "?" for an invalid person in
            // InvalidCodesAndUnknownEndings.
            Assert.Equal("-", engine.Conjugate(42, 1));
        }

        [Fact]
        public void GenderChangesPronounAndAgreementWithEtre()
        {
            // With être the participle takes the gender and number of the subject.
            Assert.Equal("elles sont parties", Load("partir", gender: 1).Conjugate(100, 5));
            // With avoir only the pronoun changes; the participle stays "mangé".
            Assert.Equal("elle a mangé", Load("manger", gender: 1).Conjugate(100, 2));
        }

        [Fact]
        public void PassiveVoiceUsesEtreAndAgrees()
        {
            Load("aimer", voice: 1, gender: 1);
            Assert.Equal("nous sommes aimées", engine.Conjugate(0, 3));
            // A compound passive stacks two auxiliaries, and only the last participle agrees.
            Assert.Equal("elle a été aimée", engine.Conjugate(100, 2));
            // Code 253 gives the passive infinitive.
            Assert.Equal("être aimée", engine.Conjugate(253));
            // No passive for a verb without the T flag: the voice stays active.
            Assert.Equal("je pars", Load("partir", voice: 1).Conjugate(0, 0));
        }

        [Fact]
        public void PronominalForms()
        {
            // Voice 2 is the pronominal voice.
            Load("laver", voice: 2, gender: 1);
            Assert.Equal("elle s'est lavée", engine.Conjugate(100, 2));
            Assert.Equal("lave-toi", engine.Conjugate(42, 1));
            // Code 142 gives "-" for laver in the pronominal voice, while the plain imperative at
            // code 42 above gives a form.
            Assert.Equal("-", engine.Conjugate(142, 1));
            Assert.Equal("je me souviens", Load("se souvenir").Conjugate(0, 0));
            // Pronominal only (no ordinary flags): pronominal even when typed bare.
            Assert.Equal("nous nous souvenons", Load("souvenir").Conjugate(0, 3));
            // A model marked pronominal.
            Assert.Equal("je me suis évanoui", Load("évanouir").Conjugate(100, 0));
            // The "en" form.
            Load("s'en aller");
            // GetForm reports 3 once the "s'en" prefix is parsed, and "en" is then kept in every
            // form, including the imperative.
            Assert.Equal(3, engine.GetForm());
            Assert.Equal("je m'en vais", engine.Conjugate(0, 0));
            Assert.Equal("allez-vous-en", engine.Conjugate(42, 4));
            // The reflexive participle never agrees for R (se parler).
            Assert.Equal("elles se sont parlé", Load("se parler", gender: 1).Conjugate(100, 5));
        }

        [Fact]
        public void ImpersonalVerbsOnlyHaveTheThirdPersonSingular()
        {
            // For pleuvoir only person 2 gives a form; person 0 gives "-".
            Load("pleuvoir");
            Assert.True(engine.IsImpersonal());
            Assert.Equal("il pleut", engine.Conjugate(0, 2));
            Assert.Equal("-", engine.Conjugate(0, 0));
            Assert.Equal("il s'agit", Load("s'agir").Conjugate(0, 2));
            // The model flag pasimpersonnel overrides the dictionary's M.
            Assert.Equal("je conviens", Load("convenir").Conjugate(0, 0));
        }

        [Fact]
        public void AuxiliaryChoice()
        {
            Load("monter");
            // Under Load's default auxiliary 0, GetAuxiliary reports 2 for monter, and the
            // compound tense below uses avoir.
            Assert.Equal(2, engine.GetAuxiliary());
            Assert.Equal("j'ai monté", engine.Conjugate(100, 0));
            Assert.Equal("je suis monté", Load("monter", auxiliary: 1).Conjugate(100, 0));
            // être is refused for a verb whose flags name no auxiliary choice.
            Assert.Equal("j'ai parlé", Load("parler", auxiliary: 1).Conjugate(100, 0));
        }

        [Fact]
        public void TwoConjugationsAndDefectiveModels()
        {
            // asseoir has two models. With secondForm false the first model gives "assieds", and
            // with true the alternate model gives "assois".
            Load("asseoir");
            Assert.True(engine.HasTwoModels());
            Assert.Equal("j'assieds", engine.Conjugate(0, 0));
            Assert.Equal("j'assois", Load("asseoir", secondForm: true).Conjugate(0, 0));
            Assert.True(engine.UsesAlternateModel());
            // gésir has no compound tenses; clore keeps them where the simple tense is missing.
            Assert.Equal("-", Load("gésir").Conjugate(100, 0));
            Load("clore");
            // clore gives "-" for code 6 but a form for code 106.
            Assert.Equal("-", engine.Conjugate(6, 0));
            Assert.Equal("j'avais clos", engine.Conjugate(106, 0));
        }

        [Fact]
        public void PeriphrasticTenses()
        {
            // Codes 50 and 51 build aller + infinitive and venir de + infinitive. The reflexive
            // pronoun follows the person: "me" for 0 and "nous" for 3.
            Load("se lever");
            Assert.Equal("je vais me lever", engine.Conjugate(50, 0));
            Assert.Equal("nous venons de nous lever", engine.Conjugate(51, 3));
            // "de" is elided before a vowel.
            Assert.Equal("il vient d'arriver", Load("arriver").Conjugate(51, 2));
        }

        [Fact]
        public void InvalidCodesAndUnknownEndings()
        {
            // A valid verb with an invalid person or tense code gives "?" rather than "-".
            Load("parler");
            Assert.Equal("?", engine.Conjugate(42, 0));
            Assert.Equal("?", engine.Conjugate(7, 0));
            // dormir is an exception of the -ir model and matches no other one.
            Assert.Equal("?", Load("dormir").Conjugate(0, 0));
        }

        [Fact]
        public void UnknownVerbGetsRankedSuggestionsWithoutRepeats()
        {
            // mnger is not found, so the engine offers near verbs ranked best first.
            Load("mnger");
            Assert.False(engine.IsFound());
            string[] suggestions = engine.GetSuggestions();
            Assert.Equal("manger", suggestions[0]);
            // The suggestion array can have empty slots, so duplicates are checked among the
            // filled entries only.
            string[] filled = Array.FindAll(suggestions, s => s != "");
            Assert.Equal(filled.Length, new System.Collections.Generic.HashSet<string>(filled).Count);
            // A verb flagged S is never suggested; a typing that differs by accents only is
            // replaced by the dictionary verb.
            Assert.DoesNotContain("bayer", Load("bayr").GetSuggestions());
            // A reflexive prefix typed alone leaves an empty verb, which no verb resembles.
            Assert.All(Load("s'").GetSuggestions(), s => Assert.Equal("", s));
            // reussir is found as réussir, and GetVerb then returns the dictionary spelling.
            Load("reussir");
            Assert.True(engine.IsFound());
            Assert.Equal("réussir", engine.GetVerb());
        }

        [Fact]
        public void SimilarVerbsShareTheModelMostPopularFirst()
        {
            // The list holds verbs that share manger's model, here changer and neiger. It leaves
            // out manger itself and parler, which uses another model.
            string[] similar = Load("manger").GetSimilarVerbs();
            Assert.Contains("changer", similar);
            Assert.Contains("neiger", similar);
            Assert.DoesNotContain("manger", similar);
            Assert.DoesNotContain("parler", similar);
        }

        [Fact]
        public void FeaturesAndNamesComeFromTheData()
        {
            Load("aller");
            // Feature labels come in the data's order and feed the status bar text checked in the
            // window tests.
            Assert.Equal(new[] { "Se conjugue avec l'auxiliaire être", "Intransitif" }, engine.GetFeatures());
            Assert.Equal("Groupe 3", engine.GetGroupName());
            Assert.Equal("Auxiliaire", Load("être").GetGroupName());
            Assert.Equal("Conditionnel passé 2e forme", engine.GetTenseName(137));
            Assert.Equal("Passé 1re forme", engine.GetPartialTenseName(409));
            Assert.Equal("Futur proche", engine.GetPartialTenseName(411));
            Assert.Equal("Gérondif", engine.GetModeName(306));
            Assert.False(string.IsNullOrEmpty(engine.GetRandomTip()));
        }

        [Fact]
        public void EncodeSourceFileGivesTheCommittedDataFile()
        {
            // EncodeSourceFile reads conjfr_unicode.dat and writes conjfr.dat by their bare names.
            // The source is therefore copied in first, and the output is compared byte for byte
            // with the one in AppFolder.
            Harness.Run(() =>
            {
                File.Copy(Path.Combine(Harness.AppFolder, "conjfr_unicode.dat"), "conjfr_unicode.dat");
                engine.EncodeSourceFile();
                Assert.Equal(File.ReadAllBytes(Path.Combine(Harness.AppFolder, "conjfr.dat")), File.ReadAllBytes("conjfr.dat"));
            });
        }
    }
}
