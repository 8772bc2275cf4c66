/*
 * Reads the company-independent data: MasterDaten loads every company and all postal codes once,
 * at construction. Anmelden checks a user against the Benutzer table, and PLZViewList groups the
 * towns by postal code. FirmaItemView holds the table names from which Tabellennamen later builds
 * a company's prefixed names.
 */
using System;
using System.Collections;
using System.Data;

using DBAL;
using DAL.Postleitzahlen;

namespace DAL.Masterdaten
{
	public class BenutzerItemView
	{
		public readonly string Benutzername;

		public BenutzerItemView(string Benutzername)
		{
			this.Benutzername=Benutzername;
		}
	}

	/// <summary>
	/// Eine Firma der Datenbank mit ihrem Tabellenpräfix und den Namen ihrer Tabellen.
	/// </summary>
	public class FirmaItemView
	{
		/// <summary>
		/// These are plain public fields that the MasterDaten constructor fills from one Firmen
		/// row.
		/// </summary>
		public string Bezeichnung, TabellenPräfix, Adresstabelle, Artikeltabelle, Konstantentabelle, Textbausteintabelle;
	}

	/// <summary>
	/// Die firmenübergreifenden Daten: Firmen, Benutzer und Postleitzahlen.
	/// </summary>
	public class MasterDaten
	{
		private ServerConnection _ServerConnection;
		public readonly FirmaItemView[] Firmen;
		public readonly PLZViewList Postleitzahlen;

		public MasterDaten(Database Database)
		{
			_ServerConnection=Database.ServerConnection;
			ArrayList Liste=new ArrayList();
			// The rows are read once, so Firmen is a snapshot ordered by Bezeichnung; a company
			// added later is missing until a new MasterDaten is built.
			foreach (DataRow r in _ServerConnection.Abfrage("SELECT * FROM Firmen ORDER BY Bezeichnung").Rows)
			{
				FirmaItemView f=new FirmaItemView();
				f.Bezeichnung=(string)r["Bezeichnung"];
				// The column name is spelled "TabellenPraefix" without the umlaut.
				f.TabellenPräfix=(string)r["TabellenPraefix"];
				f.Adresstabelle=(string)r["Adresstabelle"];
				f.Artikeltabelle=(string)r["Artikeltabelle"];
				f.Konstantentabelle=(string)r["Konstantentabelle"];
				f.Textbausteintabelle=(string)r["Textbausteintabelle"];
				Liste.Add(f);
			}
			Firmen=(FirmaItemView[])Liste.ToArray(typeof(FirmaItemView));
			// The rows are ordered by PLZ and then Ort, so each postal code's list of towns comes
			// out sorted.
			Postleitzahlen=new PLZViewList(_ServerConnection.Abfrage("SELECT PLZ, Ort FROM PLZ ORDER BY PLZ, Ort"));
		}

		/// <summary>
		/// Prüft Benutzername und Passwort; null wenn sie nicht passen.
		/// </summary>
		public BenutzerItemView Anmelden(string Benutzername, string Passwort)
		{
			// Both values are bound as parameters, and any matching row counts as a successful
			// sign-in.
			if (_ServerConnection.Abfrage("SELECT 1 FROM Benutzer WHERE Benutzername=@p0 AND Passwort=@p1",Benutzername,Passwort).Rows.Count==0) return null;
			return new BenutzerItemView(Benutzername);
		}
	}
}

namespace DAL.Postleitzahlen
{
	/// <summary>
	/// Die Orte je Postleitzahl.
	/// </summary>
	public class PLZViewList
	{
		private Hashtable _Orte=new Hashtable();

		public PLZViewList(DataTable dt)
		{
			foreach (DataRow r in dt.Rows)
			{
				string PLZ=(string)r["PLZ"];
				// Hashtable returns null for a missing key, so the first row for a PLZ creates its
				// list; duplicate towns are kept.
				if (_Orte[PLZ]==null) _Orte[PLZ]=new ArrayList();
				((ArrayList)_Orte[PLZ]).Add((string)r["Ort"]);
			}
		}

		public ArrayList this[string PLZ]
		{
			// An unknown PLZ gives null, not an empty list.
			get { return (ArrayList)_Orte[PLZ]; }
		}
	}
}
