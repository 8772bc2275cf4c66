/*
 * Runs the setup program's login and main window end to end. A fresh database path goes into the
 * cached configuration, and chained modal handlers answer each window that StartUpLogin opens in
 * turn. The return value and the database file are checked per case. The last test checks role
 * filtering of the tree and menu built from menu XML.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using DAL.Common.Forms;
using ML_Setup;
using Teslab.Controls;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Tests in this collection change the Datenbank setting.
	/// </summary>
	[Collection("Datenbankeinstellung")]
	public class MLSetupTest
	{
		/// <summary>
		/// Setzt die Einstellung "Datenbank" auf eine neue (noch fehlende) Datei; unter Mono ist
		/// AppSettings schreibgeschützt, geändert wird daher die zwischengespeicherte Konfiguration.
		/// </summary>
		internal static string Datenbank()
		{
			string Pfad=Path.Combine(Path.GetTempPath(),Guid.NewGuid()+".db");
			// Reads the private static configSystem through reflection to reach the configuration
			// object it caches.
			object cs=typeof(ConfigurationManager).GetField("configSystem",BindingFlags.NonPublic|BindingFlags.Static).GetValue(null);
			var c=(Configuration)cs.GetType().GetProperty("Configuration",BindingFlags.NonPublic|BindingFlags.Instance).GetValue(cs);
			c.AppSettings.Settings.Remove("Datenbank");
			c.AppSettings.Settings.Add("Datenbank",Pfad);
			return Pfad;
		}

		/// <summary>
		/// Je ein Schritt auf dem nächsten modalen Fenster.
		/// </summary>
		static void Folge(params Action<Form>[] Schritte)
		{
			// The handler for the next window is armed before the current step runs, because the
			// step may open that window and block.
			Hilfe.SchließeModal(f =>
			{
				if (Schritte.Length>1) Folge(Schritte.Skip(1).ToArray());
				Schritte[0](f);
			});
		}

		static Action<Form> Anmelden(string Name, string Passwort)
		{
			return f =>
			{
				// The first two text boxes in control order take the name and the password.
				TextBox[] tb=f.Controls.OfType<TextBox>().ToArray();
				tb[0].Text=Name;
				tb[1].Text=Passwort;
				((Button)f.AcceptButton).PerformClick();
			};
		}

		static Control[] Alle(Control c)
		{
			// Flattens the control tree, placing each parent before its descendants.
			return c.Controls.Cast<Control>().SelectMany(k => Alle(k).Prepend(k)).ToArray();
		}

		[Fact]
		public void AdministratorRichtetEin()
		{
			string Pfad=Datenbank(), Meldung="", Ablauf="";
			// The wrong password gives the failure message, which is closed. The correct login
			// then opens the window, whose screens are recorded before a new login.
			Folge(Anmelden("Administrator","falsch"),m => { Meldung=m.Text; m.Close(); },Anmelden("Administrator","admin"),w =>
			{
				// MainWindow.Load is not a menu ID; it records the screen shown right after
				// loading.
				foreach (string ID in new[] {"MainWindow.Load","Tabellen","Firmen","Benutzer","Lizensierung","Backup","Uebersicht"})
				{
					if (ID!="MainWindow.Load") w.Menu.MenuItems.Find(ID,true)[0].PerformClick();
					Ablauf+=w.Text+":"+Alle(w).OfType<ControlBase>().Single(c => c.Visible).GetType().Name+" ";
				}
				w.Menu.MenuItems.Find("Datei.Neuanmeldung",true)[0].PerformClick();
			});
			// True lets a missing database be created. After the new login this run returns 1, the
			// non-administrator run returns 0, and a cancelled login without true returns 2 and
			// creates no file.
			Assert.Equal(1,new ML_SetupApp().StartUpLogin(true));
			Assert.True(File.Exists(Pfad));
			Assert.Equal("Anmeldung fehlgeschlagen",Meldung);
			Assert.Equal("Übersicht:UebersichtControl Tabellen:TabellenControl Firmen:FirmaControl Benutzer:BenutzerControl Lizensierung:LizensierungControl Sicherung:SicherungControl Übersicht:UebersichtControl ",Ablauf);
		}

		[Fact]
		public void NurAdministratorBekommtFenster()
		{
			Datenbank();
			Folge(Anmelden("Verkauf","verkauf"));
			Assert.Equal(0,new ML_SetupApp().StartUpLogin(true));
		}

		[Fact]
		public void FehlendeDatenbankOhneAnlegen()
		{
			string Pfad=Datenbank();
			Func<string> Titel=Hilfe.SchließeModal();
			Assert.Equal(2,new ML_SetupApp().StartUpLogin());
			Assert.Equal("Anmeldung",Titel());
			Assert.False(File.Exists(Pfad));
		}

		[Fact]
		public void RollenVonMenüUndBaum()
		{
			XmlDocument x=new XmlDocument();
			x.LoadXml("<M><Item ID='a' Text='A' Rollen='A,V'><Item ID='b' Text='B' Rollen='A'/></Item><Item ID='c' Text='C'/></M>");
			// With role V, a is kept (A,V), b is dropped (A only) and c is kept because it has no
			// Rollen, giving "a0 c0".
			TreeNode r=MenuReader.CreateTreeViewItems(new TreeNode(),x.DocumentElement,"V")[0];
			Assert.Equal("a0 c0",string.Join(" ",r.Nodes.Cast<TreeNode>().Select(n => n.Name+n.Nodes.Count)));
			MainMenuToolBar m=new MainMenuToolBar(x.DocumentElement,null,null);
			m.ApplySecurity("V");
			// ApplySecurity hides b in the menu the same way. With null Icons, no toolbar buttons
			// are made.
			Assert.Equal("True False True",string.Join(" ",new[] {"a","b","c"}.Select(ID => m.FindItem(ID).Visible)));
		}
	}
}
