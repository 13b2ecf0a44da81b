/*
 * Decides whether the application counts as registered and how many trial days remain. Its data
 * sits in an M0 that uses the INI file when it exists in the working directory and the
 * current-user registry otherwise. ShowRegister first fills in missing data through Register, then
 * passes the stored pair to _check.C21 and, on failure, shows U0 with GetDateJour's count. The
 * other public members only read bOk, over or stored keys, so they reflect the last ShowRegister
 * call.
 */
using System;
using System.Windows.Forms;

namespace A0
{
	public class S0
	{
		M0 _ini;
		V0 _check;
		bool bOk;
		bool over;

		/// <summary>
		/// While this is false, ShowRegister returns true and VerifOver returns false without
		/// reading any setting.
		/// </summary>
		bool released = true;

		public S0()
		{
			string app_name = "PriteNorCode";  // nom a utiliser en mode INI

			if (System.IO.File.Exists( app_name+".ini" ))	// tester en mode INI
				_ini = new M0(app_name,M0.FICHIER_INI);

			else
				try
				{
					// creer un objet M0 pour le parametrage (mode registre) !
					_ini = new M0("PriteNor",M0.REGISTRE);
				}
				catch (Exception)
				{
				}

			bOk = false;
			over = false;
			_check = new V0();
		}

		// connecter le logiciel
		void Register()
		{
			// The empty prefix makes M0 open or create Conjugaison\Register directly under the
			// current-user hive.
			M0 ini = new M0("Conjugaison\\Register",M0.REGISTRE,"");

			string nom = ini.LireCle("Name");
			string mot = ini.LireCle("Id"); 
			bOk = _check.C21(nom,mot);

			if (bOk)
			{
				_ini.EcrireCle("dn",nom);
				_ini.EcrireCle("dc",mot);
			}
			else
			{
				_ini.EcrireCle("dn","5648721");
				_ini.EcrireCle("dc","5874654");
			}

			// date du jour valeur 
			int v = DateTime.Now.Day+1234;
			// Each date part is stored with a fixed offset added, and GetDateJour subtracts the
			// same offsets.
			_ini.EcrireCle("dj",v.ToString());
			v = DateTime.Now.Month+7842;
			_ini.EcrireCle("dm",v.ToString());
			v = DateTime.Now.Year+3035;
			_ini.EcrireCle("da",v.ToString());

			_ini.Sauver();
		}

		// nb jour restant
		int GetDateJour()
		{
			int x;
			try
			{
				int j1,j2;

				int j = int.Parse(_ini.LireCle("dj"))-1234;
				int m = int.Parse(_ini.LireCle("dm"))-7842;
				int a = int.Parse(_ini.LireCle("da"))-3035;


				// Dates are approximated with 365-day years and 30-day months, and Abs counts a
				// stored date in either direction. For example, stored 10 March and today 25 March
				// give 30 - 15 = 15 days. Unparsable or missing parts give 5.
				j2 = a*365+m*30+j;
				j1 = DateTime.Now.Year*365+DateTime.Now.Month*30+DateTime.Now.Day;

				x = 30 - System.Math.Abs(j1 - j2);
			}
			catch (Exception)
			{
				x = 5;
			}

			if (x <= 0)
			{
				x = 0;
				over = true;
			}
			return x;
		}

		public bool ShowRegister()
		{
			if (!released)
			{
				// interdire la diffusion d'une version d'évaluation !
				return true;
			}

			string nom = _ini.LireCle("dn");
			string mot = _ini.LireCle("dc");
			if (nom == "" || _ini.LireCle("dj") == "" 
				|| _ini.LireCle("dm") == "" || _ini.LireCle("da") == "") 
			{
				Register();

				if (bOk)
					return true;
				
				nom = "4" ; 
				mot = "3" ;// rendre faux
			}
			bOk = _check.C21(nom,mot);

			if (!bOk)
			{
				U0 test = new U0();
				test._dir_link = System.Windows.Forms.Application.StartupPath;
				test.AfficheJours(GetDateJour());
				test.ShowDialog();
				test.Dispose();
			}
			return bOk;
		}

		public bool IsRegister()
		{
			return bOk;
		}
	
		public string GetID()
		{
			if (bOk)
				return _ini.LireCle("dn");
			return "N/A";
		}

		public string GetKey()
		{
			if (bOk)
				return _ini.LireCle("dc");
			return "N/A";
		}

		public bool VerifOver(bool msg)
		{
			if (!released)
			{
				// interdire la diffusion d'une version d'évaluation !
				return false;
			}

			if (!over)
				return false;

			// periode depassée
			if (msg)
			{
				MessageBox.Show("La période d'essai est expirée."
				, "Attention"
				, MessageBoxButtons.OK
				, MessageBoxIcon.Warning);
			}
			return true;
		
		}
	}
}
