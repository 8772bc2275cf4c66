using System;
using System.Collections;

namespace DAL.Common
{
	/// <summary>
	/// Basis aller ItemViews: eine Zeile einer Liste, wie sie die Steuerelemente anzeigen.
	/// </summary>
	public abstract class DALItemView
	{
	}

	/// <summary>
	/// Basis der Zustandsobjekte, die ein Bildschirm bearbeitet (z.B. Konstante).
	/// </summary>
	public abstract class DALStateItem
	{
	}

	/// <summary>
	/// Liste von DALItemViews; die abgeleitete Liste sagt, welchen Wert eine Zeile in einer
	/// Sortierspalte hat.
	/// </summary>
	public class DALItemViewList : CollectionBase
	{
		private object _SortColumn=null;

		public DALItemView this[int index]
		{
			get { return (DALItemView)InnerList[index]; }
		}

		public int Add(DALItemView v)
		{
			return InnerList.Add(v);
		}

		protected virtual string SortWert(DALItemView v, object SortColumn)
		{
			return v.ToString();
		}

		public object SortColumn
		{
			get { return _SortColumn; }
			set
			{
				_SortColumn=value;
				InnerList.Sort(new SortVergleich(this,value));
			}
		}

		/// <summary>
		/// Erste Zeile, deren Wert in der Spalte gleich Wert ist (bExakt) bzw. mit Wert beginnt;
		/// Groß-/Kleinschreibung zählt nicht. -1 wenn keine passt.
		/// </summary>
		public int IndexOf(object SortColumn, string Wert, bool bExakt)
		{
			for (int i=0; i<Count; i++)
			{
				string s=SortWert(this[i],SortColumn) ?? "";
				if (bExakt ? string.Compare(s,Wert,true)==0 : s.StartsWith(Wert,StringComparison.OrdinalIgnoreCase)) return i;
			}
			return -1;
		}

		private class SortVergleich : IComparer
		{
			private DALItemViewList _Liste;
			private object _Spalte;

			public SortVergleich(DALItemViewList Liste, object Spalte)
			{
				_Liste=Liste;
				_Spalte=Spalte;
			}

			public int Compare(object a, object b)
			{
				return string.Compare(_Liste.SortWert((DALItemView)a,_Spalte),_Liste.SortWert((DALItemView)b,_Spalte),StringComparison.CurrentCultureIgnoreCase);
			}
		}
	}
}
