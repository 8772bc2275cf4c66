using System;
using System.Collections.Specialized;
using System.IO;

namespace DAL.Common
{
	/// <summary>
	/// Nummern der Konstanten mit der Kennung PROJEKTSCHALTER.
	/// </summary>
	public enum ProjektschalterID { Zusatzoptionen = 1, Kundenanpassungen = 47 }

	public enum Kopfzeilenart { Angebot, Auftrag, Materialscheine, Bestellung }

	/// <summary>
	/// Die Nummer ist die Nummer der Konstante BELEGNR, die den letzten Beleg dieser Art zählt.
	/// </summary>
	public enum Belegart { Angebot = 1, Auftrag = 2, Bestellung = 3 }

	/// <summary>
	/// Ab welchem Datum Belege angezeigt werden; gilt für die aktuelle Firma.
	/// </summary>
	public class Datenbegrenzung
	{
		public class Datum
		{
			public static DateTime Ab=DateTime.MinValue;
		}
	}

	/// <summary>
	/// Lokale Einstellungen je Benutzer und Firma, als Datei unter den lokalen Anwendungsdaten.
	/// </summary>
	public class LokaleEinstellungen
	{
		private static string Datei(string Firma)
		{
			string Ordner=Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),"GalleLin");
			Directory.CreateDirectory(Ordner);
			return Path.Combine(Ordner,Firma+".txt");
		}

		private static NameValueCollection Lesen(string Firma)
		{
			NameValueCollection nvc=new NameValueCollection();
			if (File.Exists(Datei(Firma)))
				foreach (string Zeile in File.ReadAllLines(Datei(Firma)))
				{
					int i=Zeile.IndexOf('=');
					if (i>0) nvc[Zeile.Substring(0,i)]=Zeile.Substring(i+1);
				}
			return nvc;
		}

		public static string Wert(string Firma, string Name)
		{
			return Lesen(Firma)[Name];
		}

		public static void Speichern(string Firma, string Name, string Wert)
		{
			NameValueCollection nvc=Lesen(Firma);
			nvc[Name]=Wert;
			using (StreamWriter sw=new StreamWriter(Datei(Firma)))
				foreach (string n in nvc) sw.WriteLine(n+"="+nvc[n]);
		}
	}
}
