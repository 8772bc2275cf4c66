/*
 * Address rows of a company, two fixed entries used as filters, and a list that sorts or searches
 * by name or by place.
 */
using System;

using DAL.Common;

namespace DAL.Kontakt
{
	public enum KontaktViewListSortColumns { Name, KontaktID_Ort }

	/// <summary>
	/// Eine Adresse der Adresstabelle einer Firma.
	/// </summary>
	public class KontaktItemView : DALItemView
	{
		/// <summary>
		/// Kein Adressfilter: Listen zeigen die Einträge aller Adressen.
		/// </summary>
		public static readonly KontaktItemView KeineAdresse=new KontaktItemView(Guid.Empty,"Keine Adresse","","");
		/// <summary>
		/// Der Benutzerfilter für alle Adressen.
		/// </summary>
		public static readonly KontaktItemView AlleAdressen=new KontaktItemView(Guid.Empty,"Alle Adressen","","");

		private Guid _ID;
		private string _Name, _PLZ, _Ort;

		public KontaktItemView(Guid ID, string Name, string PLZ, string Ort)
		{
			_ID=ID;
			_Name=Name;
			_PLZ=PLZ;
			_Ort=Ort;
		}

		/// <summary>
		/// KeineAdresse and AlleAdressen both have Guid.Empty as ID, so code tells them apart by
		/// reference, as Aktivitäten does with ==.
		/// </summary>
		public Guid ID { get { return _ID; } }
		public string Name { get { return _Name; } }
		public string PLZ { get { return _PLZ; } }
		public string Ort { get { return _Ort; } }

		public override string ToString()
		{
			// Empty parts stay in the text. For example, KeineAdresse yields "Keine Adresse,"
			// followed by two spaces.
			return Name+", "+PLZ+" "+Ort;
		}
	}

	public class KontaktViewList : DALItemViewList
	{
		protected override string SortWert(DALItemView v, object SortColumn)
		{
			KontaktItemView k=(KontaktItemView)v;
			// Any column other than Name sorts by place. The ID after a tab separates entries in
			// the same place, and IndexOf with a prefix then matches on Ort.
			if ((KontaktViewListSortColumns)SortColumn==KontaktViewListSortColumns.Name) return k.Name;
			return k.Ort+"\t"+k.ID;
		}
	}
}
