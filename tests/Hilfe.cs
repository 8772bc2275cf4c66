using System;
using System.IO;
using System.Windows.Forms;

using DBAL;
using DAL.Firmendaten;
using DAL.Masterdaten;

// Windows Forms unter Mono verträgt keine Tests in mehreren Threads zugleich.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization=true)]

namespace Tests
{
	/// <summary>
	/// Jeder Test arbeitet auf einer neuen Datenbank aus dem Schema, in einer temporären Datei.
	/// </summary>
	public static class Hilfe
	{
		public static Database NeueDatenbank()
		{
			return new Database(Path.Combine(Path.GetTempPath(),Guid.NewGuid()+".db"),true);
		}

		public static FirmenDaten MusterGmbH(Database db, string Benutzer="Administrator")
		{
			MasterDaten md=new MasterDaten(db);
			FirmaItemView f=md.Firmen[0];
			return new FirmenDaten(db,f,new Tabellennamen(f.TabellenPräfix,f.Adresstabelle,f.Artikeltabelle,f.Konstantentabelle,f.Textbausteintabelle),md,Benutzer);
		}

		/// <summary>
		/// Schließt das nächste modale Fenster (MessageBox, Dialog) nach kurzer Zeit; gibt an, ob
		/// eines erschien. Aufruf vor der Aktion, die es öffnet.
		/// </summary>
		public static Func<string> SchließeModal(Action<Form> Aktion=null)
		{
			string Titel=null;
			Timer t=new Timer();
			t.Interval=300;
			t.Tick+=delegate
			{
				// Mono lässt den verborgenen Statusdialog der Seitenansicht in OpenForms stehen.
				Form f=null;
				foreach (Form o in Application.OpenForms) if (o.Modal && o.Visible) f=o;
				if (f==null) return;
				t.Stop();
				Titel=f.Text;
				if (Aktion!=null) Aktion(f);
				else f.Close();
			};
			t.Start();
			return () => Titel;
		}
	}
}
