/*
 * Holds the list row of a document head and the loaded document itself. A Kopfzeile is bound to
 * one kind and archive state; Refresh must run before AuftragErstellen, since it stores the
 * constants used to find the number counter and the row that supplies contact and ID.
 * AuftragErstellen raises the order counter, inserts the new order head and archives the source
 * row.
 */
using System;
using System.Data;

using DAL.Common;
using DAL.Firmendaten;
using DAL.Konstante;

namespace DAL.Auftrag
{
	/// <summary>
	/// Ein Beleg (Angebot, Auftrag, ...) in einer Liste.
	/// </summary>
	public class KopfzeileItemView : DALItemView
	{
		private Guid _ID;
		private int _Nummer;
		private DateTime _Datum;
		private string _Kontakt;

		public KopfzeileItemView(Guid ID, int Nummer, DateTime Datum, string Kontakt)
		{
			_ID=ID;
			_Nummer=Nummer;
			_Datum=Datum;
			_Kontakt=Kontakt;
		}

		public Guid ID { get { return _ID; } }
		public int Nummer { get { return _Nummer; } }
		public DateTime Datum { get { return _Datum; } }
		public string Kontakt { get { return _Kontakt; } }
	}

	public class KopfzeileViewList : DALItemViewList
	{
	}

	/// <summary>
	/// Ein per ID geladener Beleg einer Art; offen oder archiviert.
	/// </summary>
	public class Kopfzeile : DALStateItem
	{
		private FirmenDaten _FirmenDaten;
		private Kopfzeilenart _Art;
		private bool _bArchiviert;
		private Konstanten _Konstanten;
		private DataRow _Zeile;

		/// <summary>
		/// Protected so that a subclass fixes the kind, as AngebotKopfzeile does.
		/// </summary>
		protected Kopfzeile(FirmenDaten fd, Kopfzeilenart Art, bool bArchiviert)
		{
			_FirmenDaten=fd;
			_Art=Art;
			_bArchiviert=bArchiviert;
		}

		public void Refresh(KopfzeileItemView kziv, Konstanten Konstanten)
		{
			_Konstanten=Konstanten;
			DataTable dt=_FirmenDaten.Database.ServerConnection.Abfrage("SELECT * FROM "+_FirmenDaten.Tabellennamen.Kopfzeilen+" WHERE ID=@p0 AND Art=@p1 AND Archiviert=@p2",kziv.ID,(int)_Art,_bArchiviert);
			// The row must match ID, kind and archive state together; otherwise _Zeile is null.
			_Zeile=dt.Rows.Count==0 ? null : dt.Rows[0];
		}

		/// <summary>
		/// Erstellt aus dem Beleg einen Auftrag für dieselbe Adresse mit heutigem Datum; seine Nummer
		/// ist die um eins erhöhte Konstante BELEGNR der Auftragsnummern. Der Beleg wird archiviert.
		/// </summary>
		public int AuftragErstellen()
		{
			Konstante.Konstante Belegnummer=new Konstante.Konstante(_FirmenDaten.Database.ServerConnection,_FirmenDaten.Tabellennamen);
			// Loads the BELEGNR constant whose number is Belegart.Auftrag (2); its value is the
			// last order number.
			foreach (KonstanteItemView k in _Konstanten.Alle)
				if (k.Kennung=="BELEGNR" && k.Nummer==(int)Belegart.Auftrag) Belegnummer.Refresh(k.ID);
			KonstanteItem ki=(KonstanteItem)Belegnummer;
			// Example: a stored value of "41" gives 42 for the new order, which is written back as
			// the new counter.
			int Nummer=int.Parse(ki.Wert)+1;
			ki.Wert=Nummer.ToString();
			Belegnummer.Update();
			string Tabelle=_FirmenDaten.Tabellennamen.Kopfzeilen;
			_FirmenDaten.Database.ServerConnection.Ausführen("INSERT INTO "+Tabelle+" (ID, Art, Nummer, KontaktID, Datum, Archiviert) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
				Guid.NewGuid(),(int)Kopfzeilenart.Auftrag,Nummer,_Zeile["KontaktID"],DateTime.Today,false);
			// Archiving by ID drops the source from lists that ask for Archiviert=false.
			_FirmenDaten.Database.ServerConnection.Ausführen("UPDATE "+Tabelle+" SET Archiviert=1 WHERE ID=@p0",_Zeile["ID"]);
			return Nummer;
		}
	}

	/// <summary>
	/// An offer head: Refresh finds only rows of kind Angebot.
	/// </summary>
	public class AngebotKopfzeile : Kopfzeile
	{
		public AngebotKopfzeile(FirmenDaten fd, bool bArchiviert)
			: base(fd,Kopfzeilenart.Angebot,bArchiviert)
		{
		}
	}
}
