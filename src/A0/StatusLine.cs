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
