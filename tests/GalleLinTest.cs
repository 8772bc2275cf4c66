/*
 * Opens the main window as it appears after login and drives it through its menu, its navigation
 * tree and the band buttons. Öffnen swaps in an icon resource manager and waits for the license
 * message. Menü, Sichtbar and Leiste find a menu entry by ID, the visible screen and the
 * navigation bar. The checks cover titles per screen, tree and menu parity, menu state and context
 * menu, and switching between companies with per-company settings.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

using ApplicationBase;
using DBAL;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Masterdaten;
using GalleLin;
using Teslab.Outlookbar;
using Xunit;

namespace Tests
{
	public class GalleLinTest
	{
		/// <summary>
		/// Das Hauptfenster, wie GalleLin es nach der Anmeldung öffnet; die Lizenzmeldung wird geschlossen.
		/// </summary>
		static MainWindow Öffnen(Database db, string Benutzer="Administrator")
		{
			MainWindow w=new MainWindow(db,new MasterDaten(db),new BenutzerItemView(Benutzer));
			// Die Icons liegen in GalleLin.exe, dem Startprogramm; im Test startet der Testhost.
			typeof(MainWindowFrame).GetField("IconResourceManager",BindingFlags.NonPublic|BindingFlags.Instance).SetValue(w,new ResourceManager("GalleLin.MenuIcons",typeof(MainWindow).Assembly));
			// The closer is armed before Show because the license message opens during startup.
			// The loop pumps messages until the timer has seen and closed it.
			Func<string> Titel=Hilfe.SchließeModal();
			w.Show();
			while (Titel()==null) Application.DoEvents();
			Assert.Equal("Lizenzinformation",Titel());
			return w;
		}

		static MenuItem Menü(Form w, string ID)
		{
			// Find with true also searches submenus. The [0] throws on an unknown ID, so a renamed
			// entry fails here.
			return w.Menu.MenuItems.Find(ID,true)[0];
		}

		static ControlBase Sichtbar(Control c)
		{
			// Depth-first search that returns the first visible ControlBase. A visible match is
			// returned without searching its children, and an invisible ControlBase is still
			// searched into.
			foreach (Control k in c.Controls)
			{
				if (k is ControlBase && k.Visible) return (ControlBase)k;
				ControlBase t=Sichtbar(k);
				if (t!=null) return t;
			}
			return null;
		}

		static OutlookBar Leiste(Form w)
		{
			// Single throws unless exactly one OutlookBar is a direct child of the window.
			return w.Controls.OfType<OutlookBar>().Single();
		}

		[Fact]
		public void StartUndNavigation()
		{
			Database db=Hilfe.NeueDatenbank();
			MainWindow w=Öffnen(db);
			// The title is the active screen's HeaderText, then " - ", then the company's title.
			// The first screen shown is Adressen.
			Assert.Equal("Adressen - Muster GmbH Demo",w.Text);
			Assert.Equal("Muster GmbH",Leiste(w).Bands[0].Name);
			XmlDocument x=new XmlDocument();
			x.Load(typeof(MainWindow).Assembly.GetManifestResourceStream("GalleLin.MainMenu.xml"));
			// The XPath selects only leaf items. The Datei and Ansicht entries are skipped;
			// Datei.Neuanmeldung, for one, ends the window's dialog, as the last step here shows.
			foreach (XmlElement e in x.SelectNodes("//Item[not(Item)]"))
			{
				string ID=e.GetAttribute("ID");
				if (ID.StartsWith("Datei.") || ID.StartsWith("Ansicht.")) continue;
				Menü(w,ID).PerformClick();
				// Each remaining leaf must switch to a screen whose HeaderText becomes the title.
				Assert.Equal(Sichtbar(w).HeaderText+" - Muster GmbH Demo",w.Text);
			}
			foreach (string[] a in new[] {new[] {"Angebote","Angebot"},new[] {"Aufträge","Auftrag"},new[] {"Bestellwesen","Bestellung"}})
			{
				// The three Wiederholungsdruck entries each add their Belegart to the header: for
				// example, Aufträge gives "Wiederholungsdruck Auftrag".
				Menü(w,a[0]+".Wiederholungsdruck").PerformClick();
				Assert.Equal("Wiederholungsdruck "+a[1]+" - Muster GmbH Demo",w.Text);
			}
			// Der Baum des Bandes navigiert wie das Menü.
			TreeView tv=(TreeView)Leiste(w).Bands[0].ChildControl;
			// Selecting a node found by its menu ID switches screens just as the menu does.
			tv.SelectedNode=tv.Nodes[0].Nodes.Find("Angebote.Auftragserstellung",true)[0];
			Assert.Equal("Auftragserstellung - Muster GmbH Demo",w.Text);
			Menü(w,"Datei.Neuanmeldung").PerformClick();
			// A new login closes the window with DialogResult.Retry.
			Assert.Equal(DialogResult.Retry,w.DialogResult);
		}

		/// <summary>
		/// Unter Mono kommt Click vor AfterSelect: der Klick auf einen anderen Knoten öffnet nicht
		/// erst den bisherigen Bildschirm wieder, die gewählte Aktivität bleibt (G9 über den Baum).
		/// </summary>
		[Fact]
		public void BaumklickÖffnetNurDenAngeklicktenBildschirm()
		{
			MainWindow w=Öffnen(Hilfe.NeueDatenbank());
			TreeView tv=(TreeView)Leiste(w).Bands[0].ChildControl;
			TreeNode Adressen=tv.Nodes[0].Nodes["Stammdaten.Adressen"];
			tv.SelectedNode=tv.Nodes[0].Nodes["Aktivitätenverwaltung"];
			// Picks the second activity on the activity screen before leaving it.
			Sichtbar(w).Controls.OfType<ListView>().Single().Items[1].Selected=true;
			Application.DoEvents();
			// The cursor is placed over the Adressen node and OnClick is invoked through
			// reflection. The tree thus gets the click before the selection changes, which is the
			// order the summary describes.
			Cursor.Position=tv.PointToScreen(new System.Drawing.Point(Adressen.Bounds.X+5,Adressen.Bounds.Y+5));
			typeof(Control).GetMethod("OnClick",BindingFlags.NonPublic|BindingFlags.Instance).Invoke(tv,new object[] {EventArgs.Empty});
			tv.SelectedNode=Adressen;
			DAL.Kontakt.Forms.KontakteControl kc=(DAL.Kontakt.Forms.KontakteControl)Sichtbar(w);
			// One step forward from the chosen activity must reach the next one. This holds only
			// if the selection survived the switch.
			kc.AktivitätenControl.Controls.OfType<Button>().First(b => b.Text==">").PerformClick();
			Assert.Contains("Besuch geplant",kc.AktivitätenControl.Controls.OfType<Label>().First().Text);
		}

		[Fact]
		public void MenüzustandUndKontextmenü()
		{
			Database db=Hilfe.NeueDatenbank();
			MainWindow w=Öffnen(db);
			// On the first screen, print is disabled and the scanner export entry is hidden.
			Assert.False(Menü(w,"Datei.Drucken").Enabled);
			Assert.False(Menü(w,"Daten.ExportScannerArtikeldatei").Visible);
			// After the first PROJEKTSCHALTER constant gets the scanner value, the scanner entries
			// show up at the next screen switch.
			db.ServerConnection.Ausführen("UPDATE M_Konstanten SET Wert=@p0 WHERE Kennung='PROJEKTSCHALTER' AND Nummer=1","SCANNER CS1504");
			Menü(w,"Stammdaten.Konfiguration.Konstanten").PerformClick();
			Assert.True(Menü(w,"Datei.Drucken").Enabled && Menü(w,"Datei.Seitenansicht").Enabled);
			Assert.True(Menü(w,"Daten.ExportScannerArtikeldatei").Visible && Menü(w,"Datenservice.BarcodeCS1504Einlesen").Visible);
			Assert.False(Menü(w,"Datenservice.ValdarelExcelVerarbeitung").Visible);
			// The tree's context menu carries the active screen's entries, such as "Neue
			// Konstante" from the constants screen.
			Assert.Contains("Neue Konstante",Leiste(w).Bands[0].ChildControl.ContextMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
			// Seitenansicht öffnet die Vorschau des aktiven Bildschirms (der Druck: KonstanteTest).
			Func<string> Vorschau=Hilfe.SchließeModal();
			Menü(w,"Datei.Seitenansicht").PerformClick();
			Assert.NotNull(Vorschau());
			// Ansicht: Aktivitätenfilter und Navigationsleiste.
			Menü(w,"Ansicht.Aktivitäten").PerformClick();
			Menü(w,"Aktivitätenverwaltung").PerformClick();
			// With the activity filter toggled, two of the three sample activities remain.
			Assert.Equal(2,Sichtbar(w).Controls.OfType<ListView>().Single().Items.Count);
			Menü(w,"Ansicht.Navigationsleiste").PerformClick();
			Assert.False(Leiste(w).Visible);
		}

		[Fact]
		public void Firmenwechsel()
		{
			Database db=Hilfe.NeueDatenbank();
			// Zweite KG: gleiche Tabellen, der Administrator hat dort Rolle V; Leer AG: keine Rolle.
			foreach (string t in new[] {"Adressen","Konstanten","Berechtigungen","Kopfzeilen","Aktivitaeten"})
			{
				// Z_ tables copy every row of the M_ tables. L_ tables copy only the structure,
				// because WHERE 0 matches no row.
				db.ServerConnection.Ausführen("CREATE TABLE Z_"+t+" AS SELECT * FROM M_"+t);
				db.ServerConnection.Ausführen("CREATE TABLE L_"+t+" AS SELECT * FROM M_"+t+" WHERE 0");
			}
			db.ServerConnection.Ausführen("UPDATE Z_Berechtigungen SET Benutzerrolle=@p0","V");
			// Registers the two companies with their prefixes; the other columns hold the
			// unprefixed table names.
			foreach (string[] f in new[] {new[] {"Zweite KG","Z_"},new[] {"Leer AG","L_"}})
				db.ServerConnection.Ausführen("INSERT INTO Firmen VALUES (@p0, @p1, 'Adressen', 'Artikel', 'Konstanten', 'Textbausteine')",f[0],f[1]);
			MainWindow w=Öffnen(db);
			OutlookBar o=Leiste(w);
			// There are two bands, not three: the company without a role for the user gets none.
			Assert.Equal(2,o.Bands.Count);
			// The user has role A in the first company and sees the configuration menu there; with
			// role V in the second company, it is hidden.
			Assert.True(Menü(w,"Stammdaten.Konfiguration").Visible);
			// Drucker und Datum der Zweiten KG werden gewählt, bevor sie aktiv wird.
			Hilfe.SchließeModal(d => { ((ComboBox)d.Controls[0].Controls[0]).SelectedItem="PDF"; d.DialogResult=DialogResult.OK; });
			// The printer chosen in the dialog is stored in the local settings under the company
			// name.
			Menü(w,"Datei.Drucker").PerformClick();
			Assert.Equal("PDF",LokaleEinstellungen.Wert("Muster GmbH","Drucker"));
			Func<string> Lizenz=Hilfe.SchließeModal();
			// Switching company shows the license message again, retitles the window and sets the
			// company name that reports use.
			o.Controls.OfType<Button>().Single(b => b.Text=="Zweite KG").PerformClick();
			Assert.Equal("Lizenzinformation",Lizenz());
			Assert.Equal("Adressen - Zweite KG Demo",w.Text);
			Assert.Equal("Zweite KG",MLReport.Firmenbezeichnung);
			Assert.False(Menü(w,"Stammdaten.Konfiguration").Visible);
			Hilfe.SchließeModal(d => { d.Controls[0].Controls.OfType<DateTimePicker>().Single().Value=new DateTime(2026,4,1); d.DialogResult=DialogResult.OK; });
			Menü(w,"Datei.Lokal").PerformClick();
			// Each company switch opens the license message, and these calls close it.
			Hilfe.SchließeModal();
			o.Controls.OfType<Button>().Single(b => b.Text=="Muster GmbH").PerformClick();
			Hilfe.SchließeModal();
			o.Controls.OfType<Button>().Single(b => b.Text=="Zweite KG").PerformClick();
			// The date bound chosen in the second company is restored after switching away and
			// back.
			Assert.Equal(new DateTime(2026,4,1),Datenbegrenzung.Datum.Ab);
		}
	}
}
