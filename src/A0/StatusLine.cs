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
		/// Builds the status text by following every w1 entry with " - " and ending with a67b1,
		/// e.g. "a - b - c".
		/// </summary>
		public void A11()
		{
			string str = "";
			foreach (string str1 in this.conjugueur.GetFeatures())
			{
				string str2 = str;
				string[] strArrays = new string[] { str2, str1, " - " };
				str = String.Concat(strArrays);
			}
			str += this.conjugueur.GetGroupName();
			this.statusBar.Text = str;
		}

		public void B11(string t)
		{
			this.statusBar.Text = t;
		}

		public void C11()
		{
			this.statusBar.Text = "";
		}
	}
}
