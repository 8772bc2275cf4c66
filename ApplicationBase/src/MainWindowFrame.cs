using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

using DBAL;
using DAL.Common.Forms;
using DAL.Masterdaten;
using Teslab.Controls;
using Teslab.Outlookbar;

namespace ApplicationBase
{
	/// <summary>
	/// Die Bildschirme eines Bereichs (einer Firma oder des ganzen Programms) unter ihrem Schlüssel.
	/// </summary>
	public class ApplicationControls
	{
		private Dictionary<object,ControlBase> _Controls=new Dictionary<object,ControlBase>();
		public object CurrentActiveControlKey;

		public ControlBase this[object Key]
		{
			get { return _Controls[Key]; }
			set { _Controls[Key]=value; }
		}

		public ControlBase CurrentActiveControl { get { return this[CurrentActiveControlKey]; } }
		public ICollection<ControlBase> AllControls { get { return _Controls.Values; } }
	}

	/// <summary>
	/// Rahmen der Hauptfenster: Menü und Werkzeugleiste aus MenuXML, Navigationsleiste, der
	/// Arbeitsbereich mit dem aktiven Bildschirm und die Statuszeile. Menü- und Baumeinträge
	/// gehen mit ihrer ID an MenuItem_Click.
	/// </summary>
	public class MainWindowFrame : Form
	{
		protected Database _Database;
		protected MasterDaten _MasterDaten;
		protected BenutzerItemView _BenutzerItemView;
		protected ApplicationControls _AktuelleControls;
		protected Dictionary<string,ApplicationControls> FirmenControls=new Dictionary<string,ApplicationControls>();
		protected XmlDocument MenuXML=new XmlDocument(), OutlookBarXML=new XmlDocument();
		protected ResourceManager IconResourceManager;
		protected MainMenuToolBar MainMenuToolBar;
		protected OutlookBar OutlookBar=new OutlookBar();
		private Panel _Arbeitsbereich=new Panel();
		private StatusBar _Statuszeile=new StatusBar();
		private ControlBase _Gezeigt;

		public MainWindowFrame()
		{
			Size=new Size(1000,700);
			StartPosition=FormStartPosition.CenterScreen;
			_Arbeitsbereich.Dock=DockStyle.Fill;
			OutlookBar.Dock=DockStyle.Left;
			OutlookBar.Width=200;
			OutlookBar.BandChanged+=delegate { OutlookbarChanged(OutlookBar.Bands[OutlookBar.CurrentBand].Name); };
			Controls.AddRange(new Control[] {_Arbeitsbereich,OutlookBar,_Statuszeile});
		}

		public MainWindowFrame(Database Database, MasterDaten MasterDaten, BenutzerItemView BenutzerItemView) : this()
		{
			_Database=Database;
			_MasterDaten=MasterDaten;
			_BenutzerItemView=BenutzerItemView;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			MainMenuToolBar=new MainMenuToolBar(MenuXML.DocumentElement,IconResourceManager,new EventHandler(MenuItem_Click));
			Menu=MainMenuToolBar.MainMenu;
			Controls.Add(MainMenuToolBar.ToolBar);
			foreach (FirmaItemView f in _MasterDaten.Firmen) InitializeApplicationControls(f);
			InitializeCommonApplicationControls();
			InitializeOutlookbar();
			OutlookBar.Visible=OutlookBar.Bands.Count>0;
			if (OutlookBar.Bands.Count>0) OutlookbarChanged(OutlookBar.Bands[0].Name);
			MainMenuToolBar.ApplySecurity(GetSecurity(_AktuelleControls));
			MenuItem_Click("MainWindow.Load",e);
		}

		/// <summary>
		/// Die Rolle, nach der Menü und Navigationsbaum gefiltert werden.
		/// </summary>
		protected virtual string GetSecurity(ApplicationControls ac)
		{
			return "";
		}

		protected virtual string GetHeaderText(ControlBase c)
		{
			return c.HeaderText;
		}

		protected virtual void InitializeApplicationControls(FirmaItemView FirmaItemView)
		{
		}

		protected virtual void InitializeCommonApplicationControls()
		{
		}

		protected virtual void InitializeOutlookbar()
		{
		}

		protected virtual void OutlookbarChanged(string BandName)
		{
		}

		protected virtual void UpdateMenuBarView(ControlBase CurrentActiveControl)
		{
		}

		/// <summary>
		/// Statuszeile: Programmkennung und Überschrift des aktiven Bildschirms.
		/// </summary>
		protected virtual void UpdateStatusToolBar(object sender, EventArgs e)
		{
			_Statuszeile.Text=(_Gezeigt.ProgID+" "+_Gezeigt.HeaderText).Trim();
		}

		protected virtual void MenuItem_Click(string ID, EventArgs e)
		{
			switch (ID)
			{
				case "Datei.Beenden": Close(); break;
				case "Datei.Neuanmeldung": DialogResult=DialogResult.Retry; break;
			}
		}

		protected void MenuItem_Click(object sender, EventArgs e)
		{
			MenuItem_Click(((MenuItem)sender).Name,e);
		}

		protected void TreeViewAfterSelectHandler(object sender, TreeViewEventArgs e)
		{
			MenuItem_Click(e.Node.Name,e);
		}

		/// <summary>
		/// Ein Klick auf den schon gewählten Knoten navigiert ebenfalls; einen anderen Knoten
		/// übernimmt AfterSelect (unter Mono kommt Click vorher, SelectedNode ist dann noch der alte).
		/// </summary>
		protected void TreeViewClickHandler(object sender, EventArgs e)
		{
			TreeView tv=(TreeView)sender;
			TreeNode n=tv.SelectedNode;
			if (n!=null && n==tv.GetNodeAt(tv.PointToClient(Control.MousePosition))) MenuItem_Click(n.Name,e);
		}

		/// <summary>
		/// Nimmt den Bildschirm (zunächst verborgen) in den Arbeitsbereich auf.
		/// </summary>
		protected void SetupControl(ControlBase cb)
		{
			cb.Dock=DockStyle.Fill;
			cb.Visible=false;
			cb.Enter+=new EventHandler(UpdateStatusToolBar);
			_Arbeitsbereich.Controls.Add(cb);
		}

		/// <summary>
		/// Zeigt den Bildschirm key von ac an Stelle des bisherigen.
		/// </summary>
		protected void SwitchTo(ApplicationControls ac, object key, EventArgs e)
		{
			ControlBase c=ac[key];
			if (_Gezeigt!=null) _Gezeigt.Visible=false;
			_Gezeigt=c;
			c.Visible=true;
			ac.CurrentActiveControlKey=key;
			c.ActivateControl(e);
			Text=GetHeaderText(c);
			UpdateMenuBarView(c);
			UpdateStatusToolBar(c,e);
		}
	}
}
