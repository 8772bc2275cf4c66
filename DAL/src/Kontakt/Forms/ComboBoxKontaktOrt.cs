/*
 * A combo box for Ort values that fills its items from Postleitzahlen for a given PLZ and shows a
 * contact's Ort with a tooltip. On focus it adds an F10 "Übersicht" item to a menu built from the
 * parent's context menu. Choosing that item opens KontaktSelectDialog on KontaktViewList, stores
 * the chosen contact and raises KontaktChanged. Postleitzahlen and KontaktViewList are public
 * fields, and those paths do nothing until the caller sets them.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using DAL;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Postleitzahlen;

namespace DAL.Kontakt.Forms
{
	/// <summary>
	/// Summary description for ComboBoxKontaktOrt.
	/// </summary>
	public class ComboBoxKontaktOrt : System.Windows.Forms.ComboBox
	{
		private MenuItem MenuItemSearch=null;
		private KontaktItemView _KontaktView=null;
		
		public PLZViewList Postleitzahlen=null;
		private string _AktuellePLZ=null;
		public KontaktViewList KontaktViewList=null;
		private System.Windows.Forms.ToolTip toolTip1;

		public ComboBoxKontaktOrt()
		{
			toolTip1 =new System.Windows.Forms.ToolTip();
			MenuItemSearch=new MenuItem("Übersicht",new System.EventHandler(SearchContact_Click),Shortcut.F10);
			KontaktView=null;
			MaxLength=35;
			Sorted=true;
		}
		
		public void UpdateComboBoxOrtItems(string PLZ)
		{
			// Repeated calls with the same PLZ do nothing, so the items and typed text survive.
			// The PLZ is recorded before the null checks, so a later call with the same PLZ won't
			// retry after Postleitzahlen is set.
			if (_AktuellePLZ==PLZ) return;
			_AktuellePLZ=PLZ;
			Items.Clear();
			if (PLZ==null) return;
			if (Postleitzahlen==null) return;
			// Each entry of the lookup result is cast to string. A null result leaves the list
			// empty.
			ArrayList PlzViewListe=Postleitzahlen[PLZ];
			if (PlzViewListe==null) return;
			foreach (string s in PlzViewListe) Items.Add(s);
			// Preselects the first entry, and because Sorted is set, that is the first entry in
			// sort order.
			if (Items.Count>0)
			{
				Text=(string)Items[0];
				SelectedIndex=0;      
			}
			else
			{
				Text="";
				SelectedIndex=-1;
			}
			Refresh();
		}

		#region Events
		public event System.EventHandler KontaktChanged;
		#endregion

		#region Properties
		public  KontaktItemView KontaktView
		{
			get
			{ 
				return _KontaktView; 
			}
			set
			{	
				_KontaktView=value;
				// Only Text changes, not Items, so the shown Ort need not be one of the entries.
				Text=_KontaktView==null ? "" : _KontaktView.Ort;
				toolTip1.AutoPopDelay = 5000;
				toolTip1.InitialDelay = 500;
				toolTip1.ReshowDelay = 500;
				toolTip1.ShowAlways = true;
				toolTip1.SetToolTip(this, _KontaktView==null ? "" : _KontaktView.ToString());
			}
		}
		#endregion
		
		#region Event Handlers
		private void SearchContact_Click(object sender, System.EventArgs e)
		{
			if (KontaktViewList==null) return;
			// Sorts by KontaktID_Ort before IndexOf looks up the current Text under that same
			// column, and the dialog gets the index it finds as its starting row.
			KontaktViewList.SortColumn=KontaktViewListSortColumns.KontaktID_Ort;
			using (KontaktSelectDialog dia=new KontaktSelectDialog())
			{
				dia.KontaktViewList=KontaktViewList;
				dia.SelectedRow=KontaktViewList.IndexOf(KontaktViewListSortColumns.KontaktID_Ort,this.Text,false);
				// If the dialog isn't confirmed with OK, KontaktView stays unchanged and no event
				// is raised.
				if (dia.ShowDialog()!=DialogResult.OK) return;
				KontaktView=dia.SelectedKontaktView;
				if (KontaktChanged!=null) KontaktChanged(this,new DAL.Kontakt.Forms.KontaktChangedEventArgs(dia.SelectedKontaktView));
			}
		}
		#endregion


		protected override void OnGotFocus(EventArgs e)
		{
			// Builds a new context menu on every focus from the parent's menu plus the search
			// item.
			SortedContextMenu cm=new SortedContextMenu(Parent.ContextMenu);
			cm.AddMenuItem(MenuItemSearch);
			ContextMenu=cm.CreateContextMenu();
			base.OnGotFocus (e);
		}
	}
}
