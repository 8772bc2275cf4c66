using System;
using System.Configuration;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace DBAL
{
	/// <summary>
	/// Der Datenbankserver ist hier eine SQLite-Datei; ihr Pfad steht in der Einstellung "Datenbank".
	/// </summary>
	public class Server
	{
		public readonly Database CurrentDatabase;

		public Server(bool DatenbankAnlegen)
		{
			CurrentDatabase=new Database(ConfigurationManager.AppSettings["Datenbank"],DatenbankAnlegen);
		}
	}

	public class Database
	{
		public readonly ServerConnection ServerConnection;

		/// <summary>
		/// Öffnet die Datenbankdatei; nur mit Anlegen wird eine fehlende Datei aus dem Schema erzeugt.
		/// </summary>
		public Database(string Datei, bool Anlegen)
		{
			bool bNeu=!File.Exists(Datei);
			if (bNeu && !Anlegen) throw new FileNotFoundException("Die Datenbank "+Datei+" existiert nicht",Datei);
			ServerConnection=new ServerConnection(Datei);
			if (!bNeu) return;
			using (StreamReader sr=new StreamReader(typeof(Database).Assembly.GetManifestResourceStream("DBAL.Datenbank.sql")))
				ServerConnection.Ausführen(sr.ReadToEnd());
		}
	}

	/// <summary>
	/// Die offene Verbindung; Werte gehen immer als Parameter @p0, @p1, ... in die Befehle.
	/// </summary>
	public class ServerConnection
	{
		private SqliteConnection _Connection;

		public ServerConnection(string Datei)
		{
			_Connection=new SqliteConnection("Data Source="+Datei);
			_Connection.Open();
		}

		private SqliteCommand Befehl(string Sql, object[] Werte)
		{
			SqliteCommand cmd=new SqliteCommand(Sql,_Connection);
			for (int i=0; i<Werte.Length; i++)
			{
				object w=Werte[i];
				// Guids und Datumswerte werden als Text gespeichert, bool als 0/1.
				if (w is Guid) w=w.ToString();
				else if (w is DateTime) w=((DateTime)w).ToString("yyyy-MM-dd");
				else if (w is bool) w=(bool)w ? 1 : 0;
				cmd.Parameters.Add(new SqliteParameter("@p"+i,w ?? DBNull.Value));
			}
			return cmd;
		}

		public DataTable Abfrage(string Sql, params object[] Werte)
		{
			DataTable dt=new DataTable();
			using (SqliteCommand cmd=Befehl(Sql,Werte))
			using (IDataReader r=cmd.ExecuteReader())
			{
				for (int i=0; i<r.FieldCount; i++) dt.Columns.Add(r.GetName(i),typeof(object));
				while (r.Read())
				{
					object[] Zeile=new object[r.FieldCount];
					r.GetValues(Zeile);
					dt.Rows.Add(Zeile);
				}
			}
			return dt;
		}

		public int Ausführen(string Sql, params object[] Werte)
		{
			using (SqliteCommand cmd=Befehl(Sql,Werte))
				return cmd.ExecuteNonQuery();
		}
	}
}
