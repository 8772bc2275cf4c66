using System;
using System.Data;

using DAL.Common;
using DAL.Kontakt;

namespace DAL.Aktivität
{
	/// <summary>
	/// Eine Aktivität: was mit welcher Adresse wann geschah.
	/// </summary>
	public class AktivitätItemView : DALItemView
	{
		private Guid _KontaktID;
		private string _Datum, _Kontakt, _Betreff;

		public AktivitätItemView(Guid KontaktID, string Datum, string Kontakt, string Betreff)
		{
			_KontaktID=KontaktID;
			_Datum=Datum;
			_Kontakt=Kontakt;
			_Betreff=Betreff;
		}

		public Guid KontaktID { get { return _KontaktID; } }
		/// <summary>
		/// Das Datum, wie es angezeigt wird (TT.MM.JJJJ).
		/// </summary>
		public string Datum { get { return _Datum; } }
		/// <summary>
		/// Name der Adresse.
		/// </summary>
		public string Kontakt { get { return _Kontakt; } }
		public string Betreff { get { return _Betreff; } }

		public override string ToString()
		{
			return Betreff;
		}
	}

	public class AktivitätViewList : DALItemViewList
	{
	}
}

namespace DAL.Firmendaten
{
	public partial class FirmenDaten
	{
		/// <summary>
		/// Die Aktivitäten nach Datum, gefiltert nach dem Benutzerfilter: alle bei AlleAdressen,
		/// sonst die des Filterkontakts (BenutzerKontaktID); ohne Filterkontakt (ein Benutzer ohne
		/// eigene Adresse) keine.
		/// </summary>
		public DAL.Aktivität.AktivitätViewList Aktivitäten
		{
			get
			{
				DAL.Aktivität.AktivitätViewList avl=new DAL.Aktivität.AktivitätViewList();
				foreach (DataRow r in Database.ServerConnection.Abfrage("SELECT k.*, a.Name FROM "+Tabellennamen.Aktivitäten+" k LEFT JOIN "+Tabellennamen.Adressen+" a ON a.ID=k.KontaktID WHERE @p0=1 OR k.BenutzerKontaktID=@p1 ORDER BY k.Datum",
					Benutzerfilter==KontaktItemView.AlleAdressen,Benutzerfilter==null ? null : (object)Benutzerfilter.ID).Rows)
					avl.Add(new DAL.Aktivität.AktivitätItemView(new Guid((string)r["KontaktID"]),
						DateTime.ParseExact((string)r["Datum"],"yyyy-MM-dd",null).ToString("dd.MM.yyyy"),r["Name"] as string ?? "",(string)r["Betreff"]));
				return avl;
			}
		}
	}
}
