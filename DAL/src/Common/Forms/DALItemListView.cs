/*
 * WinForms lists that show DALItemViewList rows. DALItemListView builds one detail column per
 * DALItemListViewColumn and fills each cell by reading the column's property from the row through
 * reflection; a header click sets the list's SortColumn, which sorts it, and then refills the
 * view. ComboBoxDALItemView holds the rows themselves as entries, and SortedContextMenu merges a
 * parent menu with its own items sorted by text.
 */
using System;
using System.Windows.Forms;

using DAL.Common;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Eine Spalte einer DALItemListView: sie zeigt die Eigenschaft Property der Zeile und sortiert
	/// nach SortColumn.
	/// </summary>
	public class DALItemListViewColumn
	{
		public readonly string Text;
		public readonly int Width;
		/// <summary>
		/// Handed to DALItemViewList.SortColumn on a header click; its meaning depends on that
		/// list's SortWert.
		/// </summary>
		public readonly object SortColumn;
		public readonly Type ItemType;
		public readonly string Property;

		public DALItemListViewColumn(string Text, int Width, object SortColumn, Type ItemType, string Property)
		{
			this.Text=Text;
			this.Width=Width;
			this.SortColumn=SortColumn;
			this.ItemType=ItemType;
			this.Property=Property;
		}
	}

	public class DALItemListView : ListView
	{
		private DALItemListViewColumn[] _Spalten;
		private DALItemViewList _DALItemViewList=null;

		public DALItemListView(DALItemListViewColumn[] Spalten)
		{
			_Spalten=Spalten;
			View=View.Details;
			FullRowSelect=true;
			foreach (DALItemListViewColumn c in Spalten) Columns.Add(c.Text,c.Width,HorizontalAlignment.Left);
		}

		public DALItemViewList DALItemViewList
		{
			get { return _DALItemViewList; }
			set
			{
				_DALItemViewList=value;
				BeginUpdate();
				Items.Clear();
				if (value!=null)
					foreach (DALItemView v in value)
					{
						// The first column becomes the item text and the others subitems, matching
						// the column order built in the constructor.
						ListViewItem lvi=new ListViewItem(Wert(v,_Spalten[0]));
						for (int i=1; i<_Spalten.Length; i++) lvi.SubItems.Add(Wert(v,_Spalten[i]));
						// Tag keeps the row so SelectedDALItemView returns it without a lookup.
						lvi.Tag=v;
						Items.Add(lvi);
					}
				EndUpdate();
			}
		}

		private static string Wert(DALItemView v, DALItemListViewColumn c)
		{
			// Reads the property by name on ItemType; DateTime values become short dates in the
			// current culture, null becomes empty.
			object o=c.ItemType.GetProperty(c.Property).GetValue(v,null);
			if (o is DateTime) return ((DateTime)o).ToShortDateString();
			return o==null ? "" : o.ToString();
		}

		public DALItemView SelectedDALItemView
		{
			get { return SelectedItems.Count==0 ? null : (DALItemView)SelectedItems[0].Tag; }
		}

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			base.OnColumnClick(e);
			if (_DALItemViewList==null) return;
			// Setting SortColumn reorders the list in place; assigning it again refills all rows
			// in the new order.
			_DALItemViewList.SortColumn=_Spalten[e.Column].SortColumn;
			DALItemViewList=_DALItemViewList;
		}
	}

	/// <summary>
	/// Auswahlliste, deren Einträge die ItemViews einer DALItemViewList sind.
	/// </summary>
	public class ComboBoxDALItemView : ComboBox
	{
		private DALItemViewList _DALItemViewList=null;

		public ComboBoxDALItemView()
		{
			DropDownStyle=ComboBoxStyle.DropDownList;
		}

		public DALItemViewList DALItemViewList
		{
			get { return _DALItemViewList; }
			set
			{
				_DALItemViewList=value;
				Items.Clear();
				if (value!=null) foreach (DALItemView v in value) Items.Add(v);
			}
		}

		public DALItemView SelectedDALItemView
		{
			get { return SelectedItem as DALItemView; }
			set { SelectedItem=value; }
		}
	}

	/// <summary>
	/// Baut ein Kontextmenü aus den Einträgen eines übergeordneten Menüs und eigenen Einträgen,
	/// nach Text sortiert.
	/// </summary>
	public class SortedContextMenu
	{
		private ContextMenu _Parent;
		private System.Collections.ArrayList _Items=new System.Collections.ArrayList();

		public SortedContextMenu(ContextMenu Parent)
		{
			_Parent=Parent;
		}

		public void AddMenuItem(MenuItem Item)
		{
			_Items.Add(Item);
		}

		public ContextMenu CreateContextMenu()
		{
			System.Collections.SortedList Liste=new System.Collections.SortedList();
			if (_Parent!=null)
				foreach (MenuItem mi in _Parent.MenuItems) Liste[mi.Text]=mi.CloneMenu();
			foreach (MenuItem mi in _Items) Liste[mi.Text]=mi;
			ContextMenu cm=new ContextMenu();
			foreach (MenuItem mi in Liste.Values) cm.MenuItems.Add(mi);
			return cm;
		}
	}
}
