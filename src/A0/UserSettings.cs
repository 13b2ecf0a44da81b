/*
 * Keeps display preferences as key/value text in an M0 and pushes each value to RtfFormatter or
 * PanelLayout when its setter runs. At construction Affecte writes defaults and saves when no file
 * was found, then replays stored values through setters so the targets match the file. Setters
 * change only M0's in-memory lists. Nothing reaches disk until ENREG, _SAVE_lastSize_Position, an
 * OK in Preferences, or Affecte's seeding calls Sauver. Boolean getters treat any text other than
 * "0" as true, including a missing key, which M0 returns as "".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/*
  ICI LA CLASSE PERSO via INI
*/
namespace A0 {
	/// <summary>
	/// User settings, always stored in the PriteNor INI file, since FICHIER_INI is passed
	/// regardless of where S0 keeps its data.
	/// </summary>
	public class UserSettings
	{
		M0 _ini;
		RtfFormatter _formatter;
		PanelLayout _layout;

		// constructeur
		public UserSettings(RtfFormatter ca, PanelLayout cp)
		{
			// source des modifs :
			_formatter = ca;
			// Both targets must be assigned before Affecte runs, because the setters it calls
			// forward straight to them.
			_layout = cp;
	
			// In INI mode M0 reads the name plus ".ini" from the working directory at once, and
			// getResult reports whether that file existed.
			_ini = new M0("PriteNor",M0.FICHIER_INI);   
			// attention que le nom est acceppté par win32 !

			Affecte();
		}


		// le premier fichier de parametre qui demande des paramétres
		void Affecte()
		{
			// This runs only when the file is missing: every default is written and saved once, so
			// later runs read them back instead.
			if (!_ini.getResult())	// si pas de trouvé création
			{
				_ini.EcrireCle("complet","1");
				_ini.EcrireCle("tips","1");
				_ini.EcrireCle("detail","1");
				_ini.EcrireCle("que","1");
				_ini.EcrireCle("tab","1");

				_ini.EcrireCle("elle","0");
				_ini.EcrireCle("pronom","1");
				_ini.EcrireCle("accents","1");

				//color valeur par defaut
				_ini.EcrireCle("colorTerminaison",Color.FromArgb(0,84,227).ToArgb().ToString());
				// Colors are stored as the decimal text of a signed ARGB int. Opaque colors come
				// out negative because alpha 255 sets the sign bit, so black is stored as
				// -16777216.
				_ini.EcrireCle("colorTexte",Color.FromArgb(0,0,0).ToArgb().ToString());
				_ini.EcrireCle("colorPronom",Color.FromArgb(0,0,0).ToArgb().ToString());
				_ini.EcrireCle("colorPronomR",Color.FromArgb(0,0,0).ToArgb().ToString());
				_ini.EcrireCle("colorTemps",Color.FromArgb(0,0,0).ToArgb().ToString());
				_ini.EcrireCle("colorMode",Color.FromArgb(0,84,227).ToArgb().ToString());

				_ini.Sauver();
			}
			// actualiser toutes les modifs_variations
			SetComplet(GetComplet());
			// Replaying each value through its setter is what applies it to the formatter and
			// layout; SetComplet and SetElle only rewrite the same value. Tips, detail and accents
			// are not replayed here, so SetAccents's layout call is not made at startup.
			SetTab(GetTab());
			SetQue(GetQue());
			SetElle(GetElle());
			SetPronom(GetPronom());
			SetColorTerminaison(GetColorTerminaison());
			SetColorTexte(GetColorTexte());
			SetColorPronom(GetColorPronom());
			SetColorPronomR(GetColorPronomR());
			SetColorTemps(GetColorTemps());
			SetColorMode(GetColorMode());
		}

		public int GetDetail()
		{
			// Only "0" and "2" map to themselves. "1", a missing key or any other text gives 1.
			string s = _ini.LireCle("detail");
			if (s == "0")
				return 0;
			if (s == "2")
				return 2; 
			return 1;
		}
		
		public void SetDetail(int d)
		{			
			// An out-of-range value returns without writing, so the stored level stays unchanged.
			switch(d)
			{
				case 0 :
					_ini.EcrireCle("detail","0");
					break;
				case 1 :
					_ini.EcrireCle("detail","1");
					break;
				case 2 :
					_ini.EcrireCle("detail","2");
					break;
				default :
					return;
			}
		}

		public bool GetAccents()
		{
			return (_ini.LireCle("accents") != "0");
		}
		public void SetAccents(bool t)
		{
			if (t)
				_ini.EcrireCle("accents","1");
			else
				_ini.EcrireCle("accents","0");
		
			// appliquer les changements
			_layout.SetAccentsVisible(t);
		}

		public bool GetElle()
		{
			return (_ini.LireCle("elle") != "0");
		}
		
		public void SetElle(bool t)
		{			
			if (t)
				_ini.EcrireCle("elle","1");
			else
				_ini.EcrireCle("elle","0");
		}

		public bool GetComplet()
		{
			return (_ini.LireCle("complet") != "0");
		}
		
		public void SetComplet(bool t)
		{			
			if (t)
				_ini.EcrireCle("complet","1");
			else
				_ini.EcrireCle("complet","0");
		}

		// savoir la methode du TIPS
		public bool GetTips()
		{
			return (_ini.LireCle("tips") != "0");
		}
		
		// changer la methode du TIPS
		public void SetTips(bool t)
		{			
			if (t)
				_ini.EcrireCle("tips","1");
			else
				_ini.EcrireCle("tips","0");
		}

		public bool GetTab()
		{
			return (_ini.LireCle("tab") != "0");
		}
		public void SetTab(bool t)
		{
			if (t)
				_ini.EcrireCle("tab","1");
			else
				_ini.EcrireCle("tab","0");
		
			// appliquer les changements
			_formatter.SetAlignOnTabs(t);
		}

		public bool GetQue()
		{
			return (_ini.LireCle("que") != "0");
		}
		public void SetQue(bool t)
		{
			if (t)
				_ini.EcrireCle("que","1");
			else
				_ini.EcrireCle("que","0");
		
			// appliquer les changements
			_formatter.SetShowQue(t);			// en RtfFormatter
		}

		public bool GetPronom()
		{
			return (_ini.LireCle("pronom") != "0");
		}
		public void SetPronom(bool t)
		{
			if (t)
				_ini.EcrireCle("pronom","1");
			else
				_ini.EcrireCle("pronom","0");
		
			// appliquer les changements
			_formatter.SetShowPronouns(t);			// en RtfFormatter
		}

		public int GetColorTerminaison()
		{
			try
			{
				// int.Parse throws on "" or non-numeric text, and the catch turns that into the
				// same default that Affecte seeds.
				return int.Parse(_ini.LireCle("colorTerminaison"));
			}
			catch(Exception)
			{
				return Color.FromArgb(0,84,227).ToArgb();
			}
		}
		public void SetColorTerminaison(int t)
		{
			_ini.EcrireCle("colorTerminaison",Convert.ToString(t));
			// Color.FromArgb(int) takes alpha from the stored value as well, so the round trip
			// through the file keeps it.
			_formatter.SetEndingColor(Color.FromArgb(t));		// en RtfFormatter
		}

		public int GetColorTexte()
		{
			try
			{
				return int.Parse(_ini.LireCle("colorTexte"));
			}
			catch(Exception)
			{
				return Color.FromArgb(0,0,0).ToArgb();
			}
		}
		public void SetColorTexte(int t)
		{
			_ini.EcrireCle("colorTexte",Convert.ToString(t));
			_formatter.SetStemColor(Color.FromArgb(t));		// en RtfFormatter
		}

		public int GetColorPronom()
		{
			try
			{
				return int.Parse(_ini.LireCle("colorPronom"));
			}
			catch(Exception)
			{
				return Color.FromArgb(0,0,0).ToArgb();
			}
		}
		public void SetColorPronom(int t)
		{
			_ini.EcrireCle("colorPronom",Convert.ToString(t));
			_formatter.SetPronounColor(Color.FromArgb(t));		// en RtfFormatter
		}
		
		public int GetColorPronomR()
		{
			try
			{
				return int.Parse(_ini.LireCle("colorPronomR"));
			}
			catch(Exception)
			{
				return Color.FromArgb(0,0,0).ToArgb();
			}
		}
		public void SetColorPronomR(int t)
		{
			_ini.EcrireCle("colorPronomR",Convert.ToString(t));
			_formatter.SetReflexiveColor(Color.FromArgb(t));		// en RtfFormatter
		}

		public int GetColorTemps()
		{
			try
			{
				return int.Parse(_ini.LireCle("colorTemps"));
			}
			catch(Exception)
			{
				return Color.FromArgb(0,0,0).ToArgb();
			}
		}
		public void SetColorTemps(int t)
		{
			_ini.EcrireCle("colorTemps",Convert.ToString(t));
			_formatter.SetTitleColor(Color.FromArgb(t));		// en RtfFormatter
		}


		public int GetColorMode()
		{
			try
			{
				return int.Parse(_ini.LireCle("colorMode"));
			}
			catch(Exception)
			{
				return Color.FromArgb(0,84,227).ToArgb();
			}
		}
		public void SetColorMode(int t)
		{
			_ini.EcrireCle("colorMode",Convert.ToString(t));
			_layout.SetModeColor(Color.FromArgb(t));
		}

		public void ENREG()
		{
			_ini.Sauver();
		}

		// SAVE les lastes position du programme
		public void _SAVE_lastSize_Position(int x, int y, int sx, int sy)
		{
			_ini.EcrireCle("posX",x.ToString());
			_ini.EcrireCle("posY",y.ToString());
			_ini.EcrireCle("sizeX",sx.ToString());
			_ini.EcrireCle("sizeY",sy.ToString());

			// Sauver rewrites the whole settings file, so any setter changes still held only in
			// memory are saved here as well.
			ENREG();
		}

		// recupérer la taille du programme				 
		public Rectangle _size_position_save()
		{
			// If any of the four values is missing or unparsable, all four become -999. The caller
			// gets either the full saved rectangle or an all-sentinel one; for example, posX saved
			// but sizeY missing gives Rectangle(-999, -999, -999, -999).
			int x = getClefNumber("posX",-999);
			int y = getClefNumber("posY",-999);
			int sx = getClefNumber("sizeX",-999);
			int sy = getClefNumber("sizeY",-999);

			if (x == -999 || y == -999 || sx == -999 || sy == -999)
			{
				x = -999 ;
				y = -999 ;
				sx = -999 ;
				sy = -999 ;
			}

			return new Rectangle(x,y,sx,sy);
		}

		// retrouver une clé passée en paramètre
		public int getClefNumber(string cle, int defaut)
		{
			try
			{
				// Returns defaut when the key is missing, when it holds non-numeric text such as
				// "abc", or when the value is out of int range.
				return int.Parse(_ini.LireCle(cle));
			}
			catch(Exception)
			{
				return defaut;
			}		
		}

		/// <summary>
		/// Transformation en passant par le form des modifs !!!!
		/// </summary>
		public void Preferences()
		{
			ConjConfiguration dialogue=new ConjConfiguration();
			dialogue.setModeAll(GetComplet());
			dialogue.setTips(GetTips());
			dialogue.setTab(GetTab());
			dialogue.setQue(GetQue());
			dialogue.setElle(GetElle());
			dialogue.setPronom(GetPronom());
			dialogue.setDetail(GetDetail());
			dialogue.setAccents(GetAccents());
			dialogue.setTerminaisonColor(GetColorTerminaison());
			dialogue.setTexteColor(GetColorTexte());
			dialogue.setPronomColor(GetColorPronom());
			dialogue.setPronomRColor(GetColorPronomR());
			dialogue.setTempsColor(GetColorTemps());
			dialogue.setModeColor(GetColorMode());

			// Only an OK result pushes all fourteen values through the setters and saves them. Any
			// other result leaves both memory and file unchanged, and the dialog is disposed
			// either way.
			DialogResult dr = dialogue.ShowDialog();
			if (dr == DialogResult.OK)
			{
				SetComplet(dialogue.getModeAll());
				SetTips(dialogue.getTips());
				SetTab(dialogue.getTab());
				SetQue(dialogue.getQue());
				SetElle(dialogue.getElle());
				SetPronom(dialogue.getPronom());
				SetDetail(dialogue.getDetail());
				SetAccents(dialogue.getAccents());
				SetColorTerminaison(dialogue.getTerminaisonColor());
				SetColorTexte(dialogue.getTexteColor());
				SetColorPronom(dialogue.getPronomColor());
				SetColorPronomR(dialogue.getPronomRColor());
				SetColorTemps(dialogue.getTempsColor());
				SetColorMode(dialogue.getModeColor());

				ENREG();
			}
			dialogue.Dispose();
			dialogue=null;
		}

	}
}
