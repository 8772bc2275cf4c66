/*
 * Reads and edits the rows of one company's constants table, whose name comes from
 * Tabellennamen.Konstanten. Konstanten.Alle turns every row into a KonstanteItem wrapped in a
 * read-only KonstanteItemView for lists. Konstante holds the single item being edited. New, Copy
 * or Refresh sets that item, the screen's fields bind to it through the explicit cast, and Update
 * writes it back. Delete removes the row. The _bNeu flag, set by New and Copy and cleared by
 * Refresh and Update, decides whether Update inserts or updates.
 */
using System;
using System.Data;

using DBAL;
using DAL.Common;
using DAL.Firmendaten;

namespace DAL.Konstante
{
	/// <summary>
	/// Eine Zeile der Konstantentabelle; die Felder des Konstanten-Bildschirms sind an sie gebunden.
	/// </summary>
	public class KonstanteItem
	{
		private Guid _ID;
		private string _Kennung, _Bezeichnung, _Wert;
		private int _Nummer;
		private bool _Steuerkonstante;

		public Guid ID { get { return _ID; } set { _ID=value; } }
		public string Kennung { get { return _Kennung; } set { _Kennung=value; } }
		public int Nummer { get { return _Nummer; } set { _Nummer=value; } }
		public string Bezeichnung { get { return _Bezeichnung; } set { _Bezeichnung=value; } }
		public string Wert { get { return _Wert; } set { _Wert=value; } }
		public bool Steuerkonstante { get { return _Steuerkonstante; } set { _Steuerkonstante=value; } }

		/// <summary>
		/// IDs are stored as text, because ServerConnection writes a Guid as a string, so the ID is
		/// parsed back here. Convert.ToInt32 accepts whichever integer type the reader returns, and
		/// Steuerkonstante is stored as 0 or 1. A NULL in a text column makes its string cast
		/// throw.
		/// </summary>
		internal KonstanteItem(DataRow r)
		{
			ID=new Guid((string)r["ID"]);
			Kennung=(string)r["Kennung"];
			Nummer=Convert.ToInt32(r["Nummer"]);
			Bezeichnung=(string)r["Bezeichnung"];
			Wert=(string)r["Wert"];
			Steuerkonstante=Convert.ToInt32(r["Steuerkonstante"])!=0;
		}

		/// <summary>
		/// Defaults for a new row: a fresh ID and empty strings rather than null for bound fields.
		/// Nummer is 0 and Steuerkonstante is false.
		/// </summary>
		internal KonstanteItem()
		{
			ID=Guid.NewGuid();
			Kennung="";
			Bezeichnung="";
			Wert="";
		}
	}

	public class KonstanteItemView : DALItemView
	{
		private KonstanteItem _Item;

		public KonstanteItemView(KonstanteItem Item)
		{
			_Item=Item;
		}

		public Guid ID { get { return _Item.ID; } }
		public string Kennung { get { return _Item.Kennung; } }
		public int Nummer { get { return _Item.Nummer; } }
		public string Bezeichnung { get { return _Item.Bezeichnung; } }
		public string Wert { get { return _Item.Wert; } }

		public override string ToString()
		{
			return Bezeichnung;
		}
	}

	public class KonstanteViewList : DALItemViewList
	{
		/// <summary>
		/// Bei jedem Lesen eine neue leere Liste, die der Aufrufer füllt.
		/// </summary>
		public static KonstanteViewList Empty
		{
			get { return new KonstanteViewList(); }
		}
	}

	/// <summary>
	/// Die Konstanten einer Firma.
	/// </summary>
	public class Konstanten
	{
		private ServerConnection _ServerConnection;
		private string _Tabelle;

		public Konstanten(ServerConnection sc, Tabellennamen tn)
		{
			_ServerConnection=sc;
			_Tabelle=tn.Konstanten;
		}

		/// <summary>
		/// Wird bei jedem Aufruf neu gelesen, damit ein Speichern sofort sichtbar ist.
		/// </summary>
		public KonstanteViewList Alle
		{
			get
			{
				KonstanteViewList kvl=new KonstanteViewList();
				// Rows are grouped by Kennung and then numbered. For example, (BELEGNR,1) comes
				// before (BELEGNR,2), which comes before (PROJEKTSCHALTER,1).
				foreach (DataRow r in _ServerConnection.Abfrage("SELECT * FROM "+_Tabelle+" ORDER BY Kennung, Nummer").Rows)
					kvl.Add(new KonstanteItemView(new KonstanteItem(r)));
				return kvl;
			}
		}
	}

	/// <summary>
	/// Die bearbeitete Konstante: neu, kopiert oder per ID geladen.
	/// </summary>
	public class Konstante : DALStateItem
	{
		private ServerConnection _ServerConnection;
		private string _Tabelle;
		private KonstanteItem _Item=null;
		/// <summary>
		/// True between New or Copy and the next Update, so that the first Update inserts the row.
		/// </summary>
		private bool _bNeu=false;

		public Konstante(ServerConnection sc, Tabellennamen tn)
		{
			_ServerConnection=sc;
			_Tabelle=tn.Konstanten;
		}

		public bool Empty
		{
			get { return _Item==null; }
		}

		/// <summary>
		/// Hands out the edited item itself, which is null when Empty, so bindings change the
		/// object that Update saves.
		/// </summary>
		public static explicit operator KonstanteItem(Konstante k)
		{
			return k._Item;
		}

		public void New()
		{
			_Item=new KonstanteItem();
			_bNeu=true;
		}

		/// <summary>
		/// Eine Kopie mit neuer ID; sie ist keine Steuerkonstante.
		/// </summary>
		public void Copy()
		{
			if (Empty) return;
			KonstanteItem k=new KonstanteItem();
			k.Kennung=_Item.Kennung;
			k.Nummer=_Item.Nummer;
			k.Bezeichnung=_Item.Bezeichnung;
			k.Wert=_Item.Wert;
			_Item=k;
			_bNeu=true;
		}

		public void Refresh(Guid ID)
		{
			DataTable dt=_ServerConnection.Abfrage("SELECT * FROM "+_Tabelle+" WHERE ID=@p0",ID);
			// An unknown ID leaves the Konstante Empty, so a later Update or Delete does nothing.
			_Item=dt.Rows.Count==0 ? null : new KonstanteItem(dt.Rows[0]);
			_bNeu=false;
		}

		public void Update()
		{
			if (Empty) return;
			// For example, New, then Update, then Update again: the first call inserts, and the
			// second updates the same ID because _bNeu was cleared.
			if (_bNeu)
				_ServerConnection.Ausführen("INSERT INTO "+_Tabelle+" (ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
					_Item.ID,_Item.Kennung,_Item.Nummer,_Item.Bezeichnung,_Item.Wert,_Item.Steuerkonstante);
			else
				_ServerConnection.Ausführen("UPDATE "+_Tabelle+" SET Kennung=@p1, Nummer=@p2, Bezeichnung=@p3, Wert=@p4, Steuerkonstante=@p5 WHERE ID=@p0",
					_Item.ID,_Item.Kennung,_Item.Nummer,_Item.Bezeichnung,_Item.Wert,_Item.Steuerkonstante);
			_bNeu=false;
		}

		/// <summary>
		/// Löscht die Konstante; eine Steuerkonstante bleibt stehen.
		/// </summary>
		public void Delete()
		{
			Delete(false);
		}

		/// <summary>
		/// Mit bSteuerkonstante wird auch eine Steuerkonstante gelöscht.
		/// </summary>
		public void Delete(bool bSteuerkonstante)
		{
			if (Empty) return;
			if (_Item.Steuerkonstante && !bSteuerkonstante) return;
			_ServerConnection.Ausführen("DELETE FROM "+_Tabelle+" WHERE ID=@p0",_Item.ID);
			// Clearing the item makes a repeated Delete or Update a no-op instead of touching a
			// missing row.
			_Item=null;
		}
	}
}
