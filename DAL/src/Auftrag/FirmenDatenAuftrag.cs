/*
 * Adds the offer-list query to FirmenDaten: it reads head rows of kind Angebot with their contact
 * name and turns each row into a KopfzeileItemView, ordered by number.
 */
using System;
using System.Data;

using DAL.Auftrag;
using DAL.Common;
using DAL.Kontakt;

namespace DAL.Firmendaten
{
	public partial class FirmenDaten
	{
		/// <summary>
		/// Die offenen oder archivierten Angebote ab Datenbegrenzung.Datum.Ab; bei KeineAdresse die
		/// aller Adressen, sonst die dieser Adresse.
		/// </summary>
		public KopfzeileViewList AngebotViewList(KontaktItemView Kontakt, bool bArchiviert)
		{
			string Sql="SELECT k.ID, k.Nummer, k.Datum, a.Name FROM "+Tabellennamen.Kopfzeilen+" k LEFT JOIN "+Tabellennamen.Adressen+" a ON a.ID=k.KontaktID WHERE k.Art=@p0 AND k.Archiviert=@p1 AND k.Datum>=@p2";
			if (Kontakt!=KontaktItemView.KeineAdresse) Sql+=" AND k.KontaktID=@p3";
			KopfzeileViewList kvl=new KopfzeileViewList();
			foreach (DataRow r in Database.ServerConnection.Abfrage(Sql+" ORDER BY k.Nummer",(int)Kopfzeilenart.Angebot,bArchiviert,Datenbegrenzung.Datum.Ab,Kontakt.ID).Rows)
				kvl.Add(new KopfzeileItemView(new Guid((string)r["ID"]),Convert.ToInt32(r["Nummer"]),DateTime.Parse((string)r["Datum"]),r["Name"] as string ?? ""));
			return kvl;
		}
	}
}
