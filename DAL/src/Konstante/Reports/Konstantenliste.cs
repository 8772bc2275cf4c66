/*
 * Prints one line per constant in the order of the list it was given, using MLReport's page
 * layout.
 */
using System;
using System.Collections;

using DAL.Common.Reports;

namespace DAL.Konstante.Reports
{
	/// <summary>
	/// Eine Zeile je Konstante.
	/// </summary>
	public class Konstantenliste : MLReport
	{
		private KonstanteViewList _Konstanten;

		public Konstantenliste(KonstanteViewList Konstanten)
		{
			_Konstanten=Konstanten;
			DocumentName="Konstantenliste";
		}

		protected override string[] Zeilen
		{
			get
			{
				ArrayList z=new ArrayList();
				foreach (KonstanteItemView k in _Konstanten)
					z.Add(k.Kennung+"  "+k.Nummer+"  "+k.Bezeichnung+"  "+k.Wert);
				return (string[])z.ToArray(typeof(string));
			}
		}
	}
}
