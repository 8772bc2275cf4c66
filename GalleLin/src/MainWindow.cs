/*
 * Main window of a warehouse and order management application that runs several companies side by
 * side. For each company the base class passes in, InitializeApplicationControls builds one
 * FirmaControls set holding every working control, wires a few of them together, and stores the
 * set under the company's name. InitializeOutlookbar then gives each stored company its own
 * Outlookbar band with a menu tree. Menu IDs from the main menu and the trees arrive in
 * MenuItem_Click and select a control of whichever company is current. ChangeFirma makes a company
 * current and keeps the report header, the date limit, the menu rights and the selected band in
 * step with it.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using Teslab.Outlookbar;

using ApplicationBase;

using DAL;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Masterdaten;
using Teslab.Controls;

using GalleLin;
using DAL.Stammdaten;
using DAL.Firmendaten;
using DAL.Konfiguration;
using DAL.Konfiguration.Forms;
using DAL.Konstante;

namespace GalleLin
{
	/// <summary>
	/// Stellt die Frame-Window (Mainwindow) der Lagerbestandverwaltung dar
	/// Fängt auf MDI-Ebene Ereignise ab und leitet diese dann an die jeweiligen VCs weiter.
	/// </summary>
	public class MainWindow : MainWindowFrame {

		#region Konstruktoren

		/// <summary>
		/// Does no setup of its own, so the icon resources and the menu and Outlookbar XML below
		/// are loaded only by the other constructor.
		/// </summary>
		public MainWindow() 
		{
		}

		/// <summary>
		/// The base constructor runs first with the database, the master data and the logged-in
		/// user; only after that are the icon resources and the two XML layouts loaded into the
		/// base members.
		/// </summary>
		public MainWindow(DBAL.Database Database, MasterDaten MasterDaten, BenutzerItemView BenutzerItemView) :
			base (Database, MasterDaten, BenutzerItemView)
		{
			// Icons are looked up by the name GalleLin.MenuIcons in the entry assembly, not in the
			// assembly running this code.
			IconResourceManager = new ResourceManager("GalleLin.MenuIcons", Assembly.GetEntryAssembly());

			// The menu and Outlookbar layouts are read from resources embedded in this assembly
			// under these exact names; renaming a resource makes GetManifestResourceStream return
			// null and the load fails.
			MenuXML.Load(Assembly.GetExecutingAssembly().GetManifestResourceStream("GalleLin.MainMenu.xml"));
			OutlookBarXML.Load(Assembly.GetExecutingAssembly().GetManifestResourceStream("GalleLin.Outlookbar.xml"));

		}

		#endregion

		#region	SecurityMethods

		/// <summary>
		/// The role string returned here is used twice below: to build each company's Outlookbar
		/// tree and to apply rights to the main menu in ChangeFirma. The cast throws
		/// InvalidCastException if the argument is not a FirmaControls.
		/// </summary>
		protected override string GetSecurity (ApplicationControls ac)
		{
			return ((FirmaControls)ac).FirmenDaten.Benutzerrolle;
		}

		#endregion

		/// <summary>
		/// Uses the current company rather than the control passed in. For example, a base text
		/// "Kontakte", the company name "Firma A" and the licence text "Demo" give "Kontakte -
		/// Firma A Demo"; an empty licence text leaves a trailing space. This needs
		/// _AktuelleControls to be set, which ChangeFirma does.
		/// </summary>
		protected override string GetHeaderText(ControlBase c) 
		{
			FirmenDaten Firmendaten = ((FirmaControls)_AktuelleControls).FirmenDaten;
			return base.GetHeaderText(c) + " - " + Firmendaten.Bezeichnung + " " + Firmendaten.Lizenz.LizenzText;
		}


		#region	InitializeMethods

		/// <summary>
		/// Builds the full control set for one company. Every control shares the single FirmenDaten
		/// object created here, so they all see the same table names, master data and user.
		/// </summary>
		protected override void InitializeApplicationControls(FirmaItemView FirmaItemView)
		{
			// Each control is stored in fc under its FirmaControl key. The casts further down and
			// every SwitchTo in MenuItem_Click rely on those key-to-type pairs.
			FirmaControls fc = new FirmaControls();
			// The table names come from the company view, a prefix plus the address, article,
			// constant and text block tables, so two companies can keep their data in different
			// tables of one database.
			Tabellennamen Tabellennamen = new Tabellennamen(FirmaItemView.TabellenPräfix, FirmaItemView.Adresstabelle, FirmaItemView.Artikeltabelle, FirmaItemView.Konstantentabelle, FirmaItemView.Textbausteintabelle);
			fc.FirmenDaten = new DAL.Firmendaten.FirmenDaten(_Database, FirmaItemView, Tabellennamen, _MasterDaten, _BenutzerItemView.Benutzername);
			// For the role "*" the method returns before any control is built and before the set
			// is stored at the end. Such a company gets no entry in FirmenControls, so it has no
			// Outlookbar band and ChangeFirma cannot select it.
			if (fc.FirmenDaten.Benutzerrolle == "*")
			{return;}

			DatenbankBereinigen(fc.FirmenDaten);

									// Stammdaten-Controls
			fc[FirmaControl.Kontakte]						= new DAL.Kontakt.Forms.KontakteControl							 (fc.FirmenDaten);
			fc[FirmaControl.Konstanten]						= new DAL.Konstante.Forms.KonstanteControl						 (fc.FirmenDaten);
			fc[FirmaControl.Konstantenliste]				= new DAL.Konstante.Forms.KonstanteDruckControl					 (fc.FirmenDaten);
			fc[FirmaControl.ArtikelVerkaufspreisliste]		= new DAL.Artikel.Forms.Verkaufspreisliste						 (fc.FirmenDaten);
			fc[FirmaControl.ArtikelEtiketten]				= new DAL.Artikel.Forms.Etikettendrucken						 (fc.FirmenDaten);
			fc[FirmaControl.Berechtigungen]					= new DAL.Berechtigung.Forms.BerechtigungenControl				 (fc.FirmenDaten);
			fc[FirmaControl.Textbausteine]					= new DAL.Textbaustein.Forms.TextbausteinControl				 (fc.FirmenDaten);
			fc[FirmaControl.Artikel]						= new DAL.Artikel.Forms.ArtikelControl							 (fc.FirmenDaten);					
			fc[FirmaControl.Aktivitäten]					= new DAL.Aktivität.Forms.AktivitätenControl					 (fc.FirmenDaten);	
			fc[FirmaControl.Einkaufskonditionen]			= new DAL.Einkaufskondition.Forms.EinkaufskonditionControl		 (fc.FirmenDaten);
			fc[FirmaControl.Verkaufskonditionen]			= new DAL.Verkaufskondition.Forms.VerkaufskonditionControl		 (fc.FirmenDaten);
			fc[FirmaControl.Vertreterprovisionen]			= new DAL.Vertreterprovision.Forms.VertreterprovisionControl	 (fc.FirmenDaten);
			fc[FirmaControl.Rechnungsanschriften]			= new DAL.Rechnungsanschrift.Forms.RechnungsanschriftControl	 (fc.FirmenDaten);
									// Aufträge - Controls
			fc[FirmaControl.Angebotsbearbeitung]			= new DAL.Auftrag.Forms.AuftragControl							 (fc.FirmenDaten, Kopfzeilenart.Angebot);
			fc[FirmaControl.RESchnellerfassung]				= new DAL.Auftrag.Forms.RESchnellerfassungControl				 (fc.FirmenDaten);
			fc[FirmaControl.Angebot_Schnellerfassung]		= new DAL.Auftrag.Forms.AngebotSchnellerfassungControl			 (fc.FirmenDaten);
			// Copy and archive controls come in pairs too: one with Angebot and one with Auftrag.
			fc[FirmaControl.Angebotkopieren]				= new DAL.Auftrag.Forms.KopfzeileKopierenControl				 (fc.FirmenDaten, Kopfzeilenart.Angebot);
			fc[FirmaControl.AngebotArchivieren]				= new DAL.Auftrag.Forms.KopfzeileArchivierenControl				 (fc.FirmenDaten, Kopfzeilenart.Angebot);
			fc[FirmaControl.Angebotslisten]					= new DAL.Auftrag.Forms.AngebotsListenControl					 (fc.FirmenDaten);
			fc[FirmaControl.Auftragserstellung]				= new DAL.Auftrag.Forms.AngebotAuftragserstellungControl		 (fc.FirmenDaten);
			fc[FirmaControl.Auftragsbearbeitung]			= new DAL.Auftrag.Forms.AuftragControl							 (fc.FirmenDaten, Kopfzeilenart.Auftrag);
			fc[FirmaControl.Auftragkopieren]				= new DAL.Auftrag.Forms.KopfzeileKopierenControl				 (fc.FirmenDaten, Kopfzeilenart.Auftrag);
			fc[FirmaControl.AuftragArchivieren]				= new DAL.Auftrag.Forms.KopfzeileArchivierenControl				 (fc.FirmenDaten, Kopfzeilenart.Auftrag);
			fc[FirmaControl.Fakturierungsfreigabe]			= new DAL.Auftrag.Forms.FakturierungsfreigabeControl			 (fc.FirmenDaten);
			fc[FirmaControl.Materialerfassung_Bearbeiten]	= new DAL.Auftrag.Forms.AuftragControl							 (fc.FirmenDaten, Kopfzeilenart.Materialscheine);
			fc[FirmaControl.Materialerfassung_PreiseAktualisieren]= new DAL.Auftrag.Forms.MaterialPreiseAktualisierenControl (fc.FirmenDaten);
			fc[FirmaControl.Materialerfassung_Auftragserstellung]= new DAL.Auftrag.Forms.MaterialscheinAuftragserstellungControl(fc.FirmenDaten);
			fc[FirmaControl.Materialerfassung_Drucken]		= new DAL.Auftrag.Forms.MaterialListenControl					 (fc.FirmenDaten);
									// Bestellwesen-Controls
			fc[FirmaControl.Bestellinformationen]			= new DAL.Artikel.Forms.ArtikelinfoControl						 (fc.FirmenDaten);
			fc[FirmaControl.Bestelllisten]					= new DAL.Bestellwesen.Forms.BestellListenControl				 (fc.FirmenDaten);
			fc[FirmaControl.Bestellvorschlag]				= new DAL.Bestellwesen.Forms.BestellvorschlagControl			 (fc.FirmenDaten);
			fc[FirmaControl.Bestellbearbeitung]				= new DAL.Auftrag.Forms.AuftragControl							 (fc.FirmenDaten, Kopfzeilenart.Bestellung);
									// Auftragsbearbeitung-Controls
			fc[FirmaControl.Rechnungsjournal]				= new DAL.Rechnungsjournal.Forms.RechnungsjournalControl		 (fc.FirmenDaten);
			fc[FirmaControl.OffenePosten]					= new DAL.Auftragsbearbeitung.OffenePostenControl				 (fc.FirmenDaten);
			fc[FirmaControl.Mahnungsdruck]					= new DAL.Auftragsbearbeitung.MahnungDruckControl				 (fc.FirmenDaten);
			fc[FirmaControl.Auftragslisten]					= new DAL.Auftrag.Forms.AuftragsListenControl					 (fc.FirmenDaten);
			fc[FirmaControl.Tagesabschluss]					= new DAL.Auftrag.Forms.TagesabschlussControl					 (fc.FirmenDaten);
			fc[FirmaControl.Fibu]							= new DAL.Auftrag.Forms.FibuControl								 (fc.FirmenDaten);

								// Daten-Controls
			fc[FirmaControl.Export]							= new DAL.ImportExport.Forms.ExportControl						 (fc.FirmenDaten);
			fc[FirmaControl.ExportSerienbriefdatei]			= new DAL.ImportExport.Forms.ExportSerienbriefControl			 (fc.FirmenDaten);
			fc[FirmaControl.ExportAdressendatei]			= new DAL.ImportExport.Forms.ExportAdressendateiControl			 (fc.FirmenDaten);
			fc[FirmaControl.ExportScannerArtikeldatei]		= new DAL.ImportExport.Forms.ExportScannerArtikelstammControl	 (fc.FirmenDaten);
			fc[FirmaControl.Import]							= new DAL.ImportExport.Forms.ImportControl						 (fc.FirmenDaten);
			// Unlike the others, this control takes only the database and the master data from the
			// company object and does not get the whole FirmenDaten.
			fc[FirmaControl.Sicherung]						= new DAL.Masterdaten.Forms.SicherungControl					 (fc.FirmenDaten.Database, fc.FirmenDaten.MasterDaten);
			fc[FirmaControl.Wiederholungsdruck]				= new DAL.Auftrag.Forms.WiederholungsdruckControl				 (fc.FirmenDaten);
			fc[FirmaControl.Stapeldruck]					= new DAL.Auftrag.Forms.StapeldruckControl						 (fc.FirmenDaten);
			fc[FirmaControl.ZusammenfassendeRechnungDrucken]= new DAL.Auftragsbearbeitung.ZusammenfassendeRechnungDruckControl(fc.FirmenDaten);
								// Lagerbuchhaltung-Controls
			fc[FirmaControl.Lagerbewegungen]				= new DAL.Lagerbuchhaltung.Forms.LagerbewegungsControl			 (fc.FirmenDaten);
			fc[FirmaControl.Stücklängen]					= new DAL.Lagerbuchhaltung.Forms.StücklängenControl				 (fc.FirmenDaten);
								// Inventur-Controls
			fc[FirmaControl.Inventur_Artikelbestand]		= new DAL.Inventur.Forms.ArtikelbestandControl					 (fc.FirmenDaten);
			fc[FirmaControl.Inventur_Erfassung]				= new DAL.Inventur.Forms.InventurControl						 (fc.FirmenDaten);
			fc[FirmaControl.Inventur_NegativBestandNull]	= new DAL.Inventur.Forms.NegativBestandNullControl				 (fc.FirmenDaten);
			fc[FirmaControl.Inventur_Artikelbestandliste]	= new DAL.Inventur.Forms.ArtikelbestandlisteControl				 (fc.FirmenDaten);
			fc[FirmaControl.Inventur_Inventurliste]			= new DAL.Inventur.Forms.InventurlisteControl					 (fc.FirmenDaten);
			fc[FirmaControl.Inventur_Abwertung]				= new DAL.Inventur.Forms.InventurAbwertungControl				 (fc.FirmenDaten);
			fc[FirmaControl.Inventur_Löschen]				= new DAL.Inventur.Forms.InventurLöschenControl					 (fc.FirmenDaten);
								// Konfiguration - Controls
			fc[FirmaControl.BelegnummernEinstellungen]			= new Belegnummern									(fc.FirmenDaten);
			fc[FirmaControl.BelegdruckEinstellungen]			= new Belegdruck									(fc.FirmenDaten);
			fc[FirmaControl.AuftragsbearbeitungEinstellungen]	= new Auftragsbearbeitung							(fc.FirmenDaten);
			fc[FirmaControl.FormulartexteEinstellungen]			= new FormulartexteControl							(fc.FirmenDaten);
			fc[FirmaControl.FremdsprachenFormulartexteEinstellungen]= new FremdSprachenFormularTexteControl			(fc.FirmenDaten);
			fc[FirmaControl.TagesabschlussEinstellungen]		= new TagesabschlussControl							(fc.FirmenDaten);
								//Übersichten - Controls
			fc[FirmaControl.ÜbersichtRechnungsjournal]		= new DAL.Rechnungsjournal.Forms.RechnungsjournalÜbersichtControl(fc.FirmenDaten);
			fc[FirmaControl.ÜbersichtKundenkonten]			= new DAL.Rechnungsjournal.Forms.KundenkontenÜbersichtControl	 (fc.FirmenDaten);
			fc[FirmaControl.ÜbersichtOffenePosten]			= new DAL.Rechnungsjournal.Forms.OffenePostenÜbersichtControl	 (fc.FirmenDaten);
			fc[FirmaControl.ÜbersichtProvisionen]			= new DAL.Rechnungsjournal.Forms.ProvisionenÜbersichtControl	 (fc.FirmenDaten);
			fc[FirmaControl.ÜbersichtLagerbewegungen]		= new DAL.Lagerbuchhaltung.Forms.LagerbewegungenÜbersichtControl (fc.FirmenDaten);
			fc[FirmaControl.ÜbersichtInventur]				= new DAL.Inventur.Forms.InventurÜbersichtControl				 (fc.FirmenDaten);
								// Statistik - Controls
			fc[FirmaControl.Provisionsabrechnung]			= new DAL.Statistik.Forms.ProvisionsabrechnungControl			 (fc.FirmenDaten);
			fc[FirmaControl.Verwaltung_CheckDatabase]		= new DAL.Verwaltung.Forms.CheckDatabaseControl					 (fc.FirmenDaten);
			fc[FirmaControl.Statistik_Export]				= new DAL.Statistik.Forms.CSVExportControl						 (fc.FirmenDaten);
			fc[FirmaControl.Kundenstatistik]				= new DAL.Statistik.Forms.Kundenstatistik						 (fc.FirmenDaten);
			fc[FirmaControl.Artikelstatistik]				= new DAL.Statistik.Forms.Artikelstatistik						 (fc.FirmenDaten);
			fc[FirmaControl.Lagerliste]						= new DAL.Statistik.Forms.LagerlisteControl						 (fc.FirmenDaten);
			fc[FirmaControl.Lagerbewegungsliste]			= new DAL.Statistik.Forms.Lagerbewegungsliste					 (fc.FirmenDaten);
			fc[FirmaControl.Datenservice_PreisListenAenderung]= new DAL.Verwaltung.Forms.PreisListenAenderung				 (fc.FirmenDaten);
			fc[FirmaControl.Datenservice_ValdarelExcelVerarbeitung]= new DAL.Verwaltung.Forms.ValdarelExcelVerarbeitung	 (fc.FirmenDaten);
			fc[FirmaControl.Datenservice_BarcodeCS1504lesen]= new DAL.Verwaltung.Forms.BarcodeCS1504Einlesen				 (fc.FirmenDaten);
			fc[FirmaControl.CocaColaStatistik]				= new DAL.Statistik.Forms.CocaColaStatistik						 (fc.FirmenDaten);
			
			// This sets the control that is shown when the company first becomes current, because
			// ChangeFirma switches to CurrentActiveControlKey.
			fc.CurrentActiveControlKey = FirmaControl.Kontakte;

			// SetupControl runs only after every key is filled, so it sees the complete set. The
			// event wiring below runs after setup.
			foreach (ControlBase control in fc.AllControls)
				SetupControl(control);

					//Controls verbinden
			DAL.Aktivität.Forms.AktivitätenControl AC = (DAL.Aktivität.Forms.AktivitätenControl)fc[FirmaControl.Aktivitäten];
			DAL.Kontakt.Forms.KontakteControl KC = (DAL.Kontakt.Forms.KontakteControl)fc[FirmaControl.Kontakte];
			// The two controls are linked both ways. A selection in the activity control is
			// reported to the contact control, and the forward and backward buttons of the
			// activity list inside the contact control move through the activity control.
			AC.AktivitätSelected += new EventHandler(KC.AktivitätSelected);
			KC.AktivitätenControl.ForwardActivity += new EventHandler(AC.ExternForwardActivity_Click);
			KC.AktivitätenControl.BackwardActivity += new EventHandler(AC.ExternBackwardActivity_Click);

			// Stored under the company name. ChangeFirma and OutlookbarChanged later find the
			// company by this same name.
			FirmenControls[FirmaItemView.Bezeichnung] = fc;
		}

		private void DatenbankBereinigen(DAL.Firmendaten.FirmenDaten fd)
		{
		}

		/// <summary>
		/// The base setup runs first. After that each stored company gets one band, so companies
		/// skipped for the role "*" get none.
		/// </summary>
		protected override void InitializeOutlookbar()
		{
			base.InitializeOutlookbar();

			EventHandler MenuItem_ClickHandler = new EventHandler(MenuItem_Click);

			foreach	(FirmaControls firmencontrols in FirmenControls.Values)
			{	
				// Each company gets its own TreeView. Because it is docked to Fill, the size set
				// below only matters until the control is laid out.
				TreeView tv = new TreeView();
				
				tv.BorderStyle = System.Windows.Forms.BorderStyle.None;
				tv.Dock = System.Windows.Forms.DockStyle.Fill;
				tv.ImageIndex = -1;
				tv.Name = "TreeView";
				tv.SelectedImageIndex = -1;
				tv.Size = new System.Drawing.Size(292, 266);
				tv.TabIndex = 0;
				
				// A root node is passed in along with the Outlookbar XML root and the company's
				// role, so the tree is built separately for each company's role.
				TreeNode rootNode = new TreeNode("GALLELIN");
				rootNode.ImageIndex = 0;
				rootNode.SelectedImageIndex = 0;
				string BenutzerRolle = GetSecurity(firmencontrols);
				TreeNode[] treenode = MenuReader.CreateTreeViewItems (rootNode, OutlookBarXML.DocumentElement, BenutzerRolle);
				tv.Nodes.AddRange(treenode);

				// Selecting or clicking a node goes to the base handlers, which turn the node into
				// a menu ID for MenuItem_Click.
				tv.AfterSelect += new TreeViewEventHandler(TreeViewAfterSelectHandler);
				tv.Click +=  new EventHandler(TreeViewClickHandler);
				
				// The tree starts fully collapsed.
				tv.CollapseAll();

				// The band carries the company name and role. ChangeFirma later finds a band by
				// comparing its Name with the company name.
				OutlookBarBand band = new OutlookBarBand(firmencontrols.FirmenDaten.Bezeichnung, BenutzerRolle ,tv);
				OutlookBar.Bands.Add(band);
			}

		}

		#endregion
		
		/// <summary>
		/// Turns a menu ID into an action on the current company's controls. Most IDs only select a
		/// control through SwitchTo; a few open dialogs or toggle menu items. IDs not listed here
		/// go to the base class.
		/// </summary>
		protected override void MenuItem_Click(string ID, EventArgs e)
		{
			switch (ID)
			{	
				#region		Definitionen der Subcontrols
				case "Datei.Drucker":
					// The printer dialog is given only the current company's name.
					PrinterSelectDialog PrinterSelectDialog = new PrinterSelectDialog(((FirmaControls)_AktuelleControls).FirmenDaten.Bezeichnung);
					PrinterSelectDialog.ShowDialog();
					break;

				case "Datei.Seitenansicht":
					// The Printable check comes before the cast, so the cast to ControlPrint is
					// reached only for controls that report themselves as printable.
					// UpdateMenuBarView disables these menu items by the same rule.
					if (_AktuelleControls.CurrentActiveControl.Printable)
						((ControlPrint)_AktuelleControls.CurrentActiveControl).PrintPreview(this, null);
					break;

				case "Datei.Drucken":
					if (_AktuelleControls.CurrentActiveControl.Printable)
						((ControlPrint)_AktuelleControls.CurrentActiveControl).Print(this, null);
					break;

				case "Datei.Lokal":
					LocalSettingsDialog LSD = new LocalSettingsDialog(((FirmaControls)_AktuelleControls).FirmenDaten);
					LSD.ShowDialog();
					break;

				// Toggles the check mark and then sets the company's user filter from the new
				// state: checked shows activities for all addresses, unchecked limits them to the
				// logged-in user's contact.
				case "Ansicht.Aktivitäten":
					MenuItem AktivitätenItem = (MenuItem)MainMenuToolBar.FindItem(ID);
					AktivitätenItem.Checked = !AktivitätenItem.Checked;
					FirmenDaten fd = ((FirmaControls)_AktuelleControls).FirmenDaten;
					DAL.Kontakt.KontaktItemView Filter;
					if (AktivitätenItem.Checked)
					{
						Filter = DAL.Kontakt.KontaktItemView.AlleAdressen;
					}
					else
					{
						Filter = fd.Benutzer;
					}
					fd.Benutzerfilter = Filter;
					break;

				// The check mark decides whether the Outlookbar is visible, so the menu state and
				// the bar stay in step.
				case "Ansicht.Navigationsleiste":
					MenuItem NavigationsleisteItem = (MenuItem)MainMenuToolBar.FindItem(ID);
					NavigationsleisteItem.Checked = !NavigationsleisteItem.Checked;

					OutlookBar.Visible = NavigationsleisteItem.Checked;
					break;
						
				case "Stammdaten.Adressen":
				// The window's load event uses the same ID path as the address menu, so startup
				// shows the contacts control.
				case "MainWindow.Load":
					SwitchTo(_AktuelleControls, FirmaControl.Kontakte, e);
					break;
				
				case "Stammdaten.Artikel":
					SwitchTo(_AktuelleControls, FirmaControl.Artikel, e);
					break;
				
				case "Stammdaten.Textbausteine":
					SwitchTo(_AktuelleControls, FirmaControl.Textbausteine, e);
					break;
				
				case "Stammdaten.Konfiguration.Konstanten":
					SwitchTo(_AktuelleControls, FirmaControl.Konstanten, e);
					break;
				
				case "Stammdaten.Konfiguration.Berechtigungen":
					SwitchTo(_AktuelleControls, FirmaControl.Berechtigungen, e);
					break;
				
				case "Stammdaten.Konfiguration.Programmeinstellungen.Belegnummern":
					SwitchTo(_AktuelleControls, FirmaControl.BelegnummernEinstellungen, e);
					break;
				
				case "Stammdaten.Konfiguration.Programmeinstellungen.Belegdruck":
					SwitchTo(_AktuelleControls, FirmaControl.BelegdruckEinstellungen, e);
					break;
				
				case "Stammdaten.Konfiguration.Programmeinstellungen.Auftragsbearbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.AuftragsbearbeitungEinstellungen, e);
					break;
				
				case "Stammdaten.Konfiguration.Programmeinstellungen.Formulartexte":
					SwitchTo(_AktuelleControls, FirmaControl.FormulartexteEinstellungen, e);
					break;
				
				case "Stammdaten.Konfiguration.Programmeinstellungen.FremdSprachenFormulartexte":
					SwitchTo(_AktuelleControls, FirmaControl.FremdsprachenFormulartexteEinstellungen, e);
					break;
				
				case "Stammdaten.Konfiguration.Programmeinstellungen.Tagesabschluss":
					SwitchTo(_AktuelleControls, FirmaControl.TagesabschlussEinstellungen, e);
					break;
				
				case "Stammdaten.Druck.Konstantenliste":
					SwitchTo(_AktuelleControls, FirmaControl.Konstantenliste, e);
					break;
				
				case "Stammdaten.Druck.Verkaufspreisliste":
					SwitchTo(_AktuelleControls, FirmaControl.ArtikelVerkaufspreisliste, e);
					break;
				
				case "Stammdaten.Druck.ArtikelEtiketten":
					SwitchTo(_AktuelleControls, FirmaControl.ArtikelEtiketten, e);
					break;
				
				case "Stammdaten.Einkaufskonditionen":
					SwitchTo(_AktuelleControls, FirmaControl.Einkaufskonditionen, e);
					break;
				
				case "Stammdaten.Verkaufskonditionen":
					SwitchTo(_AktuelleControls, FirmaControl.Verkaufskonditionen, e);
					break;
				
				case "Stammdaten.Vertreterprovisionen":
					SwitchTo(_AktuelleControls, FirmaControl.Vertreterprovisionen, e);
					break;
				
				case "Stammdaten.Rechnungsanschriften":
					SwitchTo(_AktuelleControls, FirmaControl.Rechnungsanschriften, e);
					break;
				
				case "Aktivitätenverwaltung":
					SwitchTo(_AktuelleControls, FirmaControl.Aktivitäten, e);
					break;
				
// Aufträge/Angebote
				case "Angebote":
				// The group node "Angebote" and its entry "Bearbeitung" both open the quote
				// editor. "Aufträge" below works the same way.
				case "Angebote.Bearbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.Angebotsbearbeitung, e);
					break;

				case "Angebote.Schnellerfassung":
					SwitchTo(_AktuelleControls, FirmaControl.Angebot_Schnellerfassung, e);
					break;

				case "Angebote.Kopieren":
					SwitchTo(_AktuelleControls, FirmaControl.Angebotkopieren, e);
					break;

				case "Angebote.Archivieren":
					SwitchTo(_AktuelleControls, FirmaControl.AngebotArchivieren, e);
					break;

				case "Angebote.Listendruck":
					SwitchTo(_AktuelleControls, FirmaControl.Angebotslisten, e);
					break;

				case "Angebote.Auftragserstellung":
					SwitchTo(_AktuelleControls, FirmaControl.Auftragserstellung, e);
					break;

				case "Angebote.Stapeldruck":
					// The batch print control is shared by quotes and orders, and both pass the
					// unchanged event args.
					SwitchTo(_AktuelleControls, FirmaControl.Stapeldruck, e);
					break;

				case "Angebote.Wiederholungsdruck":
					// The repeat print control is also shared. Instead of the incoming args it
					// gets a WiederholungsdruckEventArg naming the document type: Angebot here,
					// Auftrag and Bestellung in the cases further down.
					SwitchTo(_AktuelleControls, FirmaControl.Wiederholungsdruck, new DAL.Auftrag.Forms.WiederholungsdruckEventArg(Belegart.Angebot));
					break;

// Aufträge/Mahnungen
				case "Aufträge":
				case "Aufträge.Bearbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.Auftragsbearbeitung, e);
					break;

				case "Aufträge.Schnellerfassung.Rechnung":
					SwitchTo(_AktuelleControls, FirmaControl.RESchnellerfassung, e);
					break;

				case "Aufträge.Kopieren":
					SwitchTo(_AktuelleControls, FirmaControl.Auftragkopieren, e);
					break;

				case "Aufträge.Archivieren":
					SwitchTo(_AktuelleControls, FirmaControl.AuftragArchivieren, e);
					break;

				case "Aufträge.Fakturierungsfreigabe":
					SwitchTo(_AktuelleControls, FirmaControl.Fakturierungsfreigabe, e);
					break;
				
				
				case "Aufträge.Listendruck":
					SwitchTo(_AktuelleControls, FirmaControl.Auftragslisten, e);
					break;

				case "Aufträge.Stapeldruck":
					SwitchTo(_AktuelleControls, FirmaControl.Stapeldruck, e);
					break;

				case "Aufträge.Wiederholungsdruck":
					SwitchTo(_AktuelleControls, FirmaControl.Wiederholungsdruck, new DAL.Auftrag.Forms.WiederholungsdruckEventArg(Belegart.Auftrag));
					break;

				case "Aufträge.ZusammenfassendeRechnungdruck":
					SwitchTo(_AktuelleControls, FirmaControl.ZusammenfassendeRechnungDrucken, e);
					break;

				case "Aufträge.Mahnungsdruck":
					SwitchTo(_AktuelleControls, FirmaControl.Mahnungsdruck, e);
					break;
				
				
				case "Aufträge.Tagesabschluss":
					SwitchTo(_AktuelleControls, FirmaControl.Tagesabschluss, e);
					break;

				case "Aufträge.Fibu":
					SwitchTo(_AktuelleControls, FirmaControl.Fibu, e);
					break;

// Aufträge/Übersichten
				case "Aufträge.Rechnungsjournal":
					SwitchTo(_AktuelleControls, FirmaControl.Rechnungsjournal, e);
					break;

				case "Aufträge.OffenePosten":
					SwitchTo(_AktuelleControls, FirmaControl.OffenePosten, e);
					break;

// Materialscheine
				case "Materialerfassung.Bearbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.Materialerfassung_Bearbeiten, e);
					break;

				case "Materialerfassung.PreiseAktualisieren":
					SwitchTo(_AktuelleControls, FirmaControl.Materialerfassung_PreiseAktualisieren, e);
					break;

				case "Materialerfassung.Auftragserstellung":
					SwitchTo(_AktuelleControls, FirmaControl.Materialerfassung_Auftragserstellung, e);
					break;

				case "Materialerfassung.Listendruck":
					SwitchTo(_AktuelleControls, FirmaControl.Materialerfassung_Drucken, e);
					break;
				
// Bestellwesen
				case "Bestellwesen.Artikelinfo":
					SwitchTo(_AktuelleControls, FirmaControl.Bestellinformationen, e);
					break;
				
				case "Bestellwesen.Bearbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.Bestellbearbeitung, e);
					break;
				
				case "Bestellwesen.Listendruck":
					SwitchTo(_AktuelleControls, FirmaControl.Bestelllisten, e);
					break;
				
				case "Bestellwesen.Bestellvorschlag":
					SwitchTo(_AktuelleControls, FirmaControl.Bestellvorschlag, e);
					break;
				
				case "Bestellwesen.Wiederholungsdruck":
					SwitchTo(_AktuelleControls, FirmaControl.Wiederholungsdruck, new DAL.Auftrag.Forms.WiederholungsdruckEventArg(Belegart.Bestellung));
					break;
				
// Lagerbuchhaltung
				case "Lagerbuchhaltung.Erfassen":
					SwitchTo(_AktuelleControls, FirmaControl.Lagerbewegungen, e);
					break;
					
				case "Stücklängen.Bearbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.Stücklängen, e);
					break;
					
//Datenübertragung
				case "Daten.Export":
					SwitchTo(_AktuelleControls, FirmaControl.Export, e);
					break;
				
				case "Daten.ExportSerienbriefdatei":
					SwitchTo(_AktuelleControls, FirmaControl.ExportSerienbriefdatei, e);
					break;

				case "Daten.ExportAdressendatei":
					SwitchTo(_AktuelleControls, FirmaControl.ExportAdressendatei, e);
					break;

				case "Daten.ExportScannerArtikeldatei":
					SwitchTo(_AktuelleControls, FirmaControl.ExportScannerArtikeldatei, e);
					break;

				case "Daten.ExportCocaCola":
					// This data menu ID opens a control that was stored among the statistics
					// controls.
					SwitchTo(_AktuelleControls, FirmaControl.CocaColaStatistik, e);
					break;

				case "Daten.Import":
					SwitchTo(_AktuelleControls, FirmaControl.Import, e);
					break;
				
				case "Daten.Sicherung":
					SwitchTo(_AktuelleControls, FirmaControl.Sicherung, e);
					break;
				
//Übersichten
				case "Übersicht.Rechnungsjournal":
					SwitchTo(_AktuelleControls, FirmaControl.ÜbersichtRechnungsjournal, e);
					break;
					
				case "Übersicht.Kundenkonten":
					SwitchTo(_AktuelleControls, FirmaControl.ÜbersichtKundenkonten, e);
					break;
					
				case "Übersicht.OffenePosten":
					SwitchTo(_AktuelleControls, FirmaControl.ÜbersichtOffenePosten, e);
					break;
					
				case "Übersicht.Provisionen":
					SwitchTo(_AktuelleControls, FirmaControl.ÜbersichtProvisionen, e);
					break;
					
				case "Übersicht.Lagerbewegungen":
					SwitchTo(_AktuelleControls, FirmaControl.ÜbersichtLagerbewegungen, e);
					break;
					
				case "Übersicht.Inventur":
					SwitchTo(_AktuelleControls, FirmaControl.ÜbersichtInventur, e);
					break;
					
// Inventur
				case "Inventur.Artikelbestand":
					SwitchTo(_AktuelleControls, FirmaControl.Inventur_Artikelbestand, e);
					break;
				
				case "Inventur.Erfassung":
					SwitchTo(_AktuelleControls, FirmaControl.Inventur_Erfassung, e);
					break;
				
				case "Inventur.NegativBestandNull":
					SwitchTo(_AktuelleControls, FirmaControl.Inventur_NegativBestandNull, e);
					break;
				
				case "Inventur.Druck.Artikelbestand":
					SwitchTo(_AktuelleControls, FirmaControl.Inventur_Artikelbestandliste, e);
					break;
				
				case "Inventur.Druck.Inventurliste":
					SwitchTo(_AktuelleControls, FirmaControl.Inventur_Inventurliste, e);
					break;
				
				case "Inventur.Abwertung":
					SwitchTo(_AktuelleControls, FirmaControl.Inventur_Abwertung, e);
					break;
				
				case "Inventur.Löschen":
					SwitchTo(_AktuelleControls, FirmaControl.Inventur_Löschen, e);
					break;
					
// Statistiken
				case "Statistik.Provisionsabrechnung":
					SwitchTo(_AktuelleControls, FirmaControl.Provisionsabrechnung, e);
					break;
				
				case "Statistik.Export":
					SwitchTo(_AktuelleControls, FirmaControl.Statistik_Export, e);
					break;
				
				case "Statistik.KundenStatistik":
					SwitchTo(_AktuelleControls, FirmaControl.Kundenstatistik, e);
					break;

				case "Statistik.ArtikelStatistik":
					SwitchTo(_AktuelleControls, FirmaControl.Artikelstatistik, e);
					break;

				case "Statistik.Lagerliste":
					SwitchTo(_AktuelleControls, FirmaControl.Lagerliste, e);
					break;

				case "Statistik.Lagerbewegungsliste":
					SwitchTo(_AktuelleControls, FirmaControl.Lagerbewegungsliste, e);
					break;

// Datenservice
				case "Verwaltung.CheckDatabase":
					// This ID has the prefix "Verwaltung" but is listed with the data service
					// entries and opens the database check control.
					SwitchTo(_AktuelleControls, FirmaControl.Verwaltung_CheckDatabase, e);
					break;

				case "Datenservice.PreisListenAenderung":
					SwitchTo(_AktuelleControls, FirmaControl.Datenservice_PreisListenAenderung, e);
					break;

				case "Datenservice.ValdarelExcelVerarbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.Datenservice_ValdarelExcelVerarbeitung, e);
					break;

				case "Datenservice.BarcodeCS1504Einlesen":
					SwitchTo(_AktuelleControls, FirmaControl.Datenservice_BarcodeCS1504lesen, e);
					break;
				#endregion

				default :
					// Every ID with no case above, including any that reach here from the
					// Outlookbar trees, is handled by the base class.
					base.MenuItem_Click(ID, e);
					break;
			}
		}

		/// <summary>
		/// The name of the newly selected band is taken to be a company name.
		/// </summary>
		protected override void OutlookbarChanged (string BandName)
		{
			ChangeFirma(BandName);
		}
		
		/// <summary>
		/// Handles a ComboBox of company names. Any other sender is ignored, and the text of the
		/// selected item is used as the company name.
		/// </summary>
		private void ChangeFirma(object sender, EventArgs e)
		{
			ComboBox cb = sender as ComboBox;
			if (cb == null)
			{
				return;
			}
			ChangeFirma(cb.SelectedItem.ToString());
		}

		/// <summary>
		/// Makes the company with this name current. If no stored company has this name, nothing
		/// changes. The order of steps matters: _AktuelleControls is set before GetSecurity and
		/// SwitchTo read it.
		/// </summary>
		public void ChangeFirma(string Bezeichnung)
		{
			foreach (FirmaControls Firma in FirmenControls.Values)
			{
				// Companies are matched by exact, case-sensitive string comparison with their
				// FirmenDaten name.
				if (Firma.FirmenDaten.Bezeichnung != Bezeichnung){continue;}

				// The report header values are replaced on every switch, so later printouts carry
				// the new company's name and licence data.
				MLReport.Firmenbezeichnung		= Firma.FirmenDaten.Bezeichnung;
				MLReport.Lizenznehmer			= Firma.FirmenDaten.Lizenz.Lizenznehmer;
				MLReport.Lizensiert				= Firma.FirmenDaten.Lizenz.Lizensiert;
				// Sets the earliest date from which data is shown, using the value stored for this
				// company.
				Datenbegrenzung.Datum.Ab		= Firma.FirmenDaten.DatenAnzeigenAb;
				_AktuelleControls				= Firma;
				
				Lizenz Lizenz = Firma.FirmenDaten.Lizenz;
				// The licence notice is shown only when there is licence text, and it is shown on
				// every switch to this company, not just the first.
				if (Lizenz.LizenzText != "")
				{
					string LizenzBetrachterString = Lizenz.Firmenbezeichnung + "\n" + Lizenz.LizenzText;
					MessageBox.Show(LizenzBetrachterString, "Lizenzinformation", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				// Menu rights are applied again for the new company's role, because roles can
				// differ between companies.
				MainMenuToolBar.ApplySecurity(GetSecurity(_AktuelleControls));
				// Returns to the control that was last active in this company, which is Kontakte
				// the first time.
				SwitchTo(_AktuelleControls, _AktuelleControls.CurrentActiveControlKey, null);

				// If the current band already has this name, as when the call came through
				// OutlookbarChanged, the band is left as it is. Otherwise the first band with a
				// matching Name is selected.
				if (OutlookBar.Bands[OutlookBar.GetCurrentBand()].Name == Bezeichnung){break;}
				for (int i = 0; i < OutlookBar.Bands.Count; i++)
				{
					if (OutlookBar.Bands[i].Name != Bezeichnung){continue;}

					OutlookBar.SetCurrentBand(i);
					break;
				}
				// The loop stops after the first company with a matching name.
				break;
			}
		}
		
		/// <summary>
		/// Refreshes the main menu for the control that has just become active. Print and print
		/// preview follow the control's Printable flag, and some data menu entries are shown only
		/// when the company's extra options contain a keyword.
		/// </summary>
		protected override void UpdateMenuBarView(ControlBase CurrentActiveControl)
		{
			MenuItem Item = ((MenuItem)MainMenuToolBar.FindItem("Datei.Drucken"));
			Item.Enabled = CurrentActiveControl.Printable;

			((MenuItem)MainMenuToolBar.FindItem("Datei.Seitenansicht")).Enabled = CurrentActiveControl.Printable;
			
			FirmenDaten Firma = ((FirmaControls)_AktuelleControls).FirmenDaten;
			// This is a plain substring test, case-sensitive, so the keyword may appear anywhere
			// in the option text. For example, an option text "SCANNER;XYZ" shows the scanner
			// article export and hides the entries for the other two keywords.
			if (Firma.Projektschalter(ProjektschalterID.Zusatzoptionen).IndexOf("SCANNER") != -1)
			{
				((MenuItem)MainMenuToolBar.FindItem("Daten.ExportScannerArtikeldatei")).Visible = true;
			}
			else
			{
				((MenuItem)MainMenuToolBar.FindItem("Daten.ExportScannerArtikeldatei")).Visible = false;
			}

			if (Firma.Projektschalter(ProjektschalterID.Zusatzoptionen).IndexOf("VALDAREL") != -1)
			{
				((MenuItem)MainMenuToolBar.FindItem("Datenservice.ValdarelExcelVerarbeitung")).Visible = true;
			}
			else
			{
				((MenuItem)MainMenuToolBar.FindItem("Datenservice.ValdarelExcelVerarbeitung")).Visible = false;
			}

			if (Firma.Projektschalter(ProjektschalterID.Zusatzoptionen).IndexOf("CS1504") != -1)
			{
				((MenuItem)MainMenuToolBar.FindItem("Datenservice.BarcodeCS1504Einlesen")).Visible = true;
			}
			else
			{
				((MenuItem)MainMenuToolBar.FindItem("Datenservice.BarcodeCS1504Einlesen")).Visible = false;
			}
		}

		/// <summary>
		/// Walks from the sender up through its parent controls and takes the first context menu it
		/// finds. That menu is then put on the tree of the current band. If no ancestor has one,
		/// menu stays null and the tree's context menu is cleared. The base handler runs
		/// afterwards.
		/// </summary>
		protected override void UpdateStatusToolBar (object sender, EventArgs e)
		{
			Control ctrl = sender as Control;
			ContextMenu menu = null;
			for (; (menu == null) && (ctrl != null); ctrl = ctrl.Parent)
			{
				menu = ctrl.ContextMenu;
			}
			OutlookBar.Bands[OutlookBar.CurrentBand].ChildControl.ContextMenu = menu;
			
			base.UpdateStatusToolBar(sender, e);
		}

		
	}
}
