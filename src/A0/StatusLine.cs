using System;
using System.Windows.Forms;

namespace A0
{
	public class StatusLine
	{

		private PriteNor.ConjugationEngine conjugueur;

		private StatusBar statusBar;

		public StatusLine(PriteNor.ConjugationEngine conj, StatusBar sb)
		{
			this.conjugueur = conj;
			this.statusBar = sb;
		}

		/// <summary>
		/// Builds the status text by following every GetFeatures entry with " - " and ending with
		/// GetGroupName, e.g. "a - b - c".
		/// </summary>
		public void ShowFeatures()
		{
			string texte = "";
			foreach (string caracteristique in this.conjugueur.GetFeatures())
			{
				texte = texte + caracteristique + " - ";
			}
			texte += this.conjugueur.GetGroupName();
			this.statusBar.Text = texte;
		}

		public void ShowMessage(string t)
		{
			this.statusBar.Text = t;
		}

		public void Clear()
		{
			this.statusBar.Text = "";
		}
	}
}
