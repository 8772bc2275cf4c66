/*
 * Bundles the data one company's screens read for the signed-in user. Tabellennamen joins the
 * company prefix to each table name, and FirmenDaten hands those names and the connection to
 * FirmenStammdaten, which builds Konstanten. The FirmenDaten constructor then reads the user's
 * role and own address from the permissions table joined to the address table. Kontakte and
 * Berechtigungen run a fresh query on every read. DatenAnzeigenAb reads and writes a local setting
 * keyed by the company's Bezeichnung.
 */
using System;
using System.Data;

using DBAL;
using DAL.Common;
using DAL.Kontakt;
using DAL.Konstante;
using DAL.Berechtigung;
using DAL.Masterdaten;
using DAL.Stammdaten;

namespace DAL.Stammdaten
{
	public class FirmenStammdaten
	{
		public readonly Konstanten Konstanten;

		public FirmenStammdaten(ServerConnection sc, DAL.Firmendaten.Tabellennamen tn)
		{
			Konstanten=new Konstanten(sc,tn);
		}
	}
}

namespace DAL.Firmendaten
{
	/// <summary>
	/// Die Namen der Tabellen einer Firma, jeweils mit ihrem Präfix.
	/// </summary>
	public class Tabellennamen
	{
		/// <summary>
		/// Each name is the company prefix followed by the base table name, so "F1_" and
		/// "Berechtigungen" give "F1_Berechtigungen".
		/// </summary>
		public readonly string Adressen, Konstanten, Berechtigungen, Kopfzeilen, Aktivitäten;

		public Tabellennamen(string Präfix, string Adresstabelle, string Artikeltabelle, string Konstantentabelle, string Textbausteintabelle)
		{
			Adressen=Präfix+Adresstabelle;
			Konstanten=Präfix+Konstantentabelle;
			// These three base names are fixed here rather than taken from a parameter;
			// Aktivitäten is written "Aktivitaeten" without the umlaut.
			Berechtigungen=Präfix+"Berechtigungen";
			Kopfzeilen=Präfix+"Kopfzeilen";
			Aktivitäten=Präfix+"Aktivitaeten";
		}
	}

	/// <summary>
	/// Alles, was die Bildschirme einer Firma für den angemeldeten Benutzer lesen.
	/// </summary>
	public partial class FirmenDaten : FirmenStammdaten
	{
		public readonly Database Database;
		public readonly MasterDaten MasterDaten;
		public readonly Tabellennamen Tabellennamen;
		public readonly Lizenz Lizenz;
		/// <summary>
		/// Rolle des Benutzers in dieser Firma; "*" wenn er hier keine Berechtigung hat.
		/// </summary>
		public readonly string Benutzerrolle="*";
		/// <summary>
		/// Die eigene Adresse des Benutzers.
		/// </summary>
		public readonly KontaktItemView Benutzer=null;
		public KontaktItemView Benutzerfilter=KontaktItemView.AlleAdressen;
		private FirmaItemView _Firma;

		public FirmenDaten(Database Database, FirmaItemView Firma, Tabellennamen Tabellennamen, MasterDaten MasterDaten, string Benutzername)
			: base(Database.ServerConnection,Tabellennamen)
		{
			this.Database=Database;
			this.MasterDaten=MasterDaten;
			this.Tabellennamen=Tabellennamen;
			_Firma=Firma;
			Lizenz=new Lizenz(Firma.Bezeichnung);
			// The user name is bound as @p0, while the table names are joined into the SQL text.
			DataTable dt=Database.ServerConnection.Abfrage("SELECT b.Benutzerrolle, a.* FROM "+Tabellennamen.Berechtigungen+" b LEFT JOIN "+Tabellennamen.Adressen+" a ON a.ID=b.KontaktID WHERE b.Benutzername=@p0",Benutzername);
			// With no permission row, Benutzerrolle keeps "*" and Benutzer keeps null; readonly
			// fields may still be assigned here despite their initializers.
			if (dt.Rows.Count==0) return;
			Benutzerrolle=(string)dt.Rows[0]["Benutzerrolle"];
			// The LEFT JOIN gives a DBNull ID when KontaktID has no matching address, and in that
			// case Benutzer stays null.
			if (dt.Rows[0]["ID"]!=DBNull.Value) Benutzer=Kontakt(dt.Rows[0]);
		}

		public string Bezeichnung
		{
			get { return _Firma.Bezeichnung; }
		}

		/// <summary>
		/// Lokale Einstellung: Belege werden ab diesem Datum angezeigt.
		/// </summary>
		public DateTime DatenAnzeigenAb
		{
			get
			{
				string s=LokaleEinstellungen.Wert(Bezeichnung,"DatenAnzeigenAb");
				// A missing setting gives DateTime.MinValue, which LocalSettingsDialog treats as
				// unset; parsing with the invariant culture reads back the "yyyy-MM-dd" text the
				// setter writes.
				return s==null ? DateTime.MinValue : DateTime.Parse(s,System.Globalization.CultureInfo.InvariantCulture);
			}
			set { LokaleEinstellungen.Speichern(Bezeichnung,"DatenAnzeigenAb",value.ToString("yyyy-MM-dd")); }
		}

		/// <summary>
		/// Wert der Konstante PROJEKTSCHALTER mit dieser Nummer; "" wenn es sie nicht gibt.
		/// </summary>
		public string Projektschalter(ProjektschalterID ID)
		{
			// This is a linear scan in which the first constant matching both Kennung and Nummer
			// wins.
			foreach (KonstanteItemView k in Konstanten.Alle)
				if (k.Kennung=="PROJEKTSCHALTER" && k.Nummer==(int)ID) return k.Wert;
			return "";
		}

		internal static KontaktItemView Kontakt(DataRow r)
		{
			// ID is stored as text because ServerConnection writes a Guid as its string, so it is
			// parsed back here; ID, Name, PLZ and Ort must all be text, because a DBNull makes the
			// cast throw.
			return new KontaktItemView(new Guid((string)r["ID"]),(string)r["Name"],(string)r["PLZ"],(string)r["Ort"]);
		}

		public KontaktViewList Kontakte
		{
			get
			{
				KontaktViewList kvl=new KontaktViewList();
				// Every read builds a new list of new KontaktItemView objects, sorted by name.
				foreach (DataRow r in Database.ServerConnection.Abfrage("SELECT * FROM "+Tabellennamen.Adressen+" ORDER BY Name").Rows)
					kvl.Add(Kontakt(r));
				return kvl;
			}
		}

		public BerechtigungViewList Berechtigungen
		{
			get
			{
				BerechtigungViewList bvl=new BerechtigungViewList();
				// A permission without an address has a DBNull name, which becomes "".
				foreach (DataRow r in Database.ServerConnection.Abfrage("SELECT b.Benutzername, b.Benutzerrolle, a.Name FROM "+Tabellennamen.Berechtigungen+" b LEFT JOIN "+Tabellennamen.Adressen+" a ON a.ID=b.KontaktID ORDER BY b.Benutzername").Rows)
					bvl.Add(new BerechtigungItemView((string)r["Benutzername"],(string)r["Benutzerrolle"],r["Name"] as string ?? ""));
				return bvl;
			}
		}
	}
}
