// Platzhalter (stand-in) der Teslab-Steuerelementbibliothek: Hauptmenü, Werkzeugleiste und
// Navigationsbaum aus einer Menü-XML (<Item ID=".." Text=".."/>, verschachtelt; wahlweise Rollen,
// Shortcut, Icon, Checked).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace Teslab.Controls
{
	public static class MenuReader
	{
		/// <summary>
		/// Hängt die Einträge, die die Rolle sehen darf, als Knoten (Name = ID) unter root.
		/// </summary>
		public static TreeNode[] CreateTreeViewItems(TreeNode root, XmlElement Xml, string Rolle)
		{
			foreach (XmlElement e in Xml.SelectNodes("Item"))
			{
				if (!Sichtbar(e.GetAttribute("Rollen"),Rolle)) continue;
				TreeNode n=new TreeNode(e.GetAttribute("Text"));
				n.Name=e.GetAttribute("ID");
				root.Nodes.Add(n);
				CreateTreeViewItems(n,e,Rolle);
			}
			return new TreeNode[] {root};
		}

		/// <summary>
		/// Rollen: die Rollen (durch Komma getrennt), die den Eintrag sehen; keine = alle.
		/// </summary>
		internal static bool Sichtbar(string Rollen, string Rolle)
		{
			return Rollen=="" || Array.IndexOf(Rollen.Split(','),Rolle)>=0;
		}
	}

	/// <summary>
	/// Das Hauptmenü und eine Werkzeugleiste mit einem Knopf je Eintrag mit Icon; Menüeinträge
	/// (Name = ID) und Knöpfe rufen Klick mit dem Menüeintrag als Sender.
	/// </summary>
	public class MainMenuToolBar
	{
		public readonly MainMenu MainMenu=new MainMenu();
		public readonly ToolBar ToolBar=new ToolBar();
		private Dictionary<string,MenuItem> _Einträge=new Dictionary<string,MenuItem>();
		private Dictionary<MenuItem,string> _Rollen=new Dictionary<MenuItem,string>();

		public MainMenuToolBar(XmlElement Xml, ResourceManager Icons, EventHandler Klick)
		{
			ToolBar.ImageList=new ImageList();
			ToolBar.ButtonClick+=delegate(object s, ToolBarButtonClickEventArgs e) { ((MenuItem)e.Button.Tag).PerformClick(); };
			Einlesen(MainMenu.MenuItems,Xml,Icons,Klick);
			ToolBar.Visible=ToolBar.Buttons.Count>0;
		}

		private void Einlesen(Menu.MenuItemCollection Menü, XmlElement Xml, ResourceManager Icons, EventHandler Klick)
		{
			foreach (XmlElement e in Xml.SelectNodes("Item"))
			{
				MenuItem mi=new MenuItem(e.GetAttribute("Text"));
				mi.Name=e.GetAttribute("ID");
				mi.Checked=e.GetAttribute("Checked")=="true";
				if (e.HasAttribute("Shortcut")) mi.Shortcut=(Shortcut)Enum.Parse(typeof(Shortcut),e.GetAttribute("Shortcut"));
				Menü.Add(mi);
				_Einträge[mi.Name]=mi;
				_Rollen[mi]=e.GetAttribute("Rollen");
				Einlesen(mi.MenuItems,e,Icons,Klick);
				if (mi.MenuItems.Count==0) mi.Click+=Klick;
				if (Icons==null || !e.HasAttribute("Icon")) continue;
				ToolBar.ImageList.Images.Add((Image)Icons.GetObject(e.GetAttribute("Icon")));
				ToolBarButton b=new ToolBarButton();
				b.ImageIndex=ToolBar.ImageList.Images.Count-1;
				b.ToolTipText=mi.Text;
				b.Tag=mi;
				ToolBar.Buttons.Add(b);
			}
		}

		public MenuItem FindItem(string ID)
		{
			return _Einträge[ID];
		}

		/// <summary>
		/// Zeigt nur die Einträge (und ihre Knöpfe), die die Rolle sehen darf.
		/// </summary>
		public void ApplySecurity(string Rolle)
		{
			foreach (KeyValuePair<MenuItem,string> kv in _Rollen) kv.Key.Visible=MenuReader.Sichtbar(kv.Value,Rolle);
			foreach (ToolBarButton b in ToolBar.Buttons) b.Visible=((MenuItem)b.Tag).Visible;
		}
	}
}
