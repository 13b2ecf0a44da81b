using System;
using System.IO;
using Microsoft.Win32;

// recherche dans les chaines
using System.Text.RegularExpressions;

// utiliser le StringCollection
using System.Collections.Specialized;
namespace A0
{
	// class de gestion des fichiers INI qu'ils soientt sur le disque ou en mode REGISTRE
	
	public class M0
	{
		// constantes  0 : registre / 1 : fichier

		public const int REGISTRE = 0 ;
		public const int FICHIER_INI = 1 ;

		string fichier	;		// nom du fichier
		string completeFichier ;	// Le fichier Ini mais complet
		string cheminRechreg ;	// chemin de recherche dans la registre
		int typeIni	;			// registre = 0, INI = 1
		StringCollection listeCle ;	// liste des clés
		string[] listeVal ;			// liste des donnees
		bool trouve ;				// positionnee a VRAI si on a pu ouvrir la clé !

		// clé racine de la registre
		RegistryKey baseR ;

		//*** constructeur ***//
		public M0(string n,int m)
		{
			listeCle = new StringCollection();

			// This is the default prefix under HKEY_CURRENT_USER. The second constructor replaces
			// it entirely, so the name is appended to it directly.
			cheminRechreg = "Software\\" ;	// valeur par defaut qui convient dans la plupart des cas

			changerType(m);
			changerNomIni(n);
		}

		// constructeur avec un chemin en plus

		public M0(string n,int m, string s)
		{
			listeCle = new StringCollection();

			// en cas de clef étrangere au programme faire

			cheminRechreg = s;	
				
			changerType(m);
			changerNomIni(n);
		}

		// changer de type à chaud ?

		public void changerType(int m)
		{
			// Any other value leaves typeIni unchanged, and it starts at 0, which is registry
			// mode.
			if (m == 0)	
				typeIni = 0 ;
			else if (m == 1)
				typeIni = 1 ;
		}

		// connaitre le type

		public int getType()
		{
			return typeIni ;
		}

		public bool getResult() 
		{
			return trouve ;
		}

		// connaitre le nom de l'application
		public string getNomFichier()
		{
			return fichier ;
		}

		// changer le nom du fichier
		public void changerNomIni(string n)
		{
			fichier = n ;
			completeFichier = fichier + ".ini" ;
				
			switch (typeIni)
			{
				case REGISTRE :
					OuvrirRegistre();
					break;
				case FICHIER_INI :
					OuvrirINI();
					break;
			}
		}
	

		// ****************************** MODE INI *********************** //
	
		// ouvrir le fichier ini
		void OuvrirINI()
		{
			// le fichier existe ?
			if (System.IO.File.Exists(completeFichier))
			{
				// toujours le probleme d'acces....
				StreamReader SR;
				SR = File.OpenText(completeFichier) ;
				string tempST  ;
				tempST = SR.ReadToEnd() ;
			
				// supp commentaires et groupe . reste valeurs et clés
				tempST = Regex.Replace(tempST, @"<!(.*?)>", "");
				tempST = Regex.Replace(tempST, @"\[(.*?)\]", "");

				SR.Close() ;
				AjouteCleINI(tempST);

				// on positionne a VRAI trouve car on a bien trouvé le fichier !
				trouve = true ;
			}
			else
			{
				trouve = false ;
			}
		}

		// methode privee qui recupere les elements du fichier ini pour stocker les cles, les relire, les enregistre..
		private void AjouteCleINI(string tempsT)
		{
			// on élimine d'abord les \r\n , ainsi que les \n 

			string [] motCle = Regex.Split(tempsT, @"[^\[\]\w#&= -]", RegexOptions.Singleline);
			StringCollection tempSC = new StringCollection();


			// on met en forme les variables dans un tableau
			string [] listeMot ;

			foreach (string mot in motCle)
			{
				if (mot != "")
				{
					// Only the text before the first "=" is the key and the text up to the second
					// is the value. An entry with no "=" gets an empty value.
					listeMot = Regex.Split(mot, "=", RegexOptions.Singleline);
					try{listeCle.Add(listeMot[0]);}
					catch(Exception){listeCle.Add("");}
					try{tempSC.Add(listeMot[1]);}
					catch(Exception){tempSC.Add("");}
				}
			}
			// listeVal[i] is the value of listeCle[i]. Every method relies on this pairing by
			// index.
			listeVal = new string[tempSC.Count];
			tempSC.CopyTo(listeVal,0);
			tempSC.Clear();
		}

//------------//

		// INI :: lit la cle elle même
		public string LireCle(string clef)
		{
			int indice;
			// Lookup is an exact, case-sensitive match, and the first duplicate wins. A missing
			// key returns an empty string.
			indice = listeCle.IndexOf(clef);
			if (indice==-1)
				return "" ;
			else
				return listeVal[indice];
		}

		// INI :: ENREG une clé pas d'initialisation
		public void EcrireCle(string clef, string val)
		{
			int indice = listeCle.IndexOf(clef);

			// Changes stay in memory until Sauver is called.
			if (indice != -1)
				listeVal[indice] = val ;
			else
			{
				listeCle.Add(clef);
				StringCollection tempSC = new StringCollection();
				if (listeVal != null) 
					tempSC.AddRange(listeVal);
				tempSC.Add(val);
				listeVal = new string[tempSC.Count];
				
				tempSC.CopyTo(listeVal,0);
				tempSC.Clear();
			}

		}

		// ENREG :: enregistrer selon le type (registre ou fichier INI)
		public void Sauver()
		{
			switch (typeIni)
			{
				case REGISTRE :
					SauverReg();
					break;
				case FICHIER_INI :
					SauverINI();
					break;
			}
		}

//----- les méthodes de gestion du INI njouvelle version (méthodes de gestion du fichier) -----// 

		// ENREG :: enregistrer le fichier INI ou un nouveau fichier
		void SauverINI()
		{
			int f = 0 ;
			StreamWriter SW;
			// Rewrites the whole file from the in-memory list.
			SW = File.CreateText(completeFichier);
			SW.WriteLine("["+fichier+"]");
			foreach (string nom in listeCle)
			{
				SW.WriteLine(nom+"="+listeVal[f++]);
			}
			SW.Close();
		}

		// ENREG :: API spéciale pour l'enregistrement dans la registre
		void WriteReg(string key, string val)
		{
			try
			{
				RegistryKey mRegistry1 = Registry.CurrentUser;
				// The key is reopened for each value. Any failure silently skips that value.
				RegistryKey mRegistry2 = mRegistry1.OpenSubKey(cheminRechreg+fichier,true);
				mRegistry2.SetValue(key,val);
	
			}
			catch(Exception)
			{
			}
		}


		// Enregistrer clé dans la registre
		void SauverReg()
		{
			int f = 0 ;
			foreach (string nom in listeCle)
			{
				WriteReg(nom,listeVal[f++]);
			}
		}

		// ***** les méthodes de gestion de la registre ***** //

		// *** LIRE *** //
		string LireReg(string key)
		{
			try
			{
				// A missing value makes ToString throw, so it reads as an empty string.
				return baseR.GetValue(key).ToString() ;
			}
			catch(Exception )
			{
				return ("");
			}
		}

		// initialiser la registre ***** * * * *
		void OuvrirRegistre()
		{
			try
			{
				RegistryKey mRegistry1 = Registry.CurrentUser;
				this.baseR = mRegistry1.OpenSubKey(cheminRechreg+fichier,true);
				// The key is created when absent, so a first save has somewhere to write.
				if (baseR == null )
				{
					this.baseR = mRegistry1.CreateSubKey(cheminRechreg+fichier);
				}
				// on recupere l'integralité des clés, on peut mettre en place la liste : chargerCle()
				StringCollection tempSC = new StringCollection();
				foreach (string nom in baseR.GetValueNames())
				{
					listeCle.Add(nom);
					tempSC.Add(LireReg(nom));
				}
				listeVal = new string[tempSC.Count];
				tempSC.CopyTo(listeVal,0);
				tempSC.Clear();
				
			}
			catch(Exception)
			{
			}

		}


	}

}
