/*
 * Shows KonstanteItemView entries in a ListView, either as one Bezeichnung column or as four
 * columns (Kennung, Nummer, Bezeichnung, Wert), and each row keeps its item in Tag. Setting
 * ShowBezeichnungOnly rebuilds the columns and then reassigns KonstanteViewList, so the rows are
 * rebuilt to match. OnCreateControl runs that step once, so the columns exist when the control is
 * created. Checked state survives rebuilds because it is reapplied by item ID from a stored
 * checked list.
 */
using System;
using System.Windows.Forms;

namespace DAL.Konstante.Forms
{
	/// <summary>
	/// Summary description for KonstanteListView.
	/// </summary>
	public class KonstanteListView : System.Windows.Forms.ListView
	{
		private bool _bShowBezeichnungOnly=false;
		private KonstanteViewList _KonstanteViewList=null;
		/// <summary>
		/// Starts as KonstanteViewList.Empty so the first rebuild has a non-null list to apply. The
		/// CheckedItems getter clears and refills this same object.
		/// </summary>
		private KonstanteViewList _CheckedItemsKonstanteViewList=KonstanteViewList.Empty;

		public KonstanteListView()
			: base()
		{
		}

		public KonstanteViewList KonstanteViewList
		{
			get
			{	return _KonstanteViewList; }
			set
			{
				_KonstanteViewList=value;
				Items.Clear();

				// A null list leaves the view empty, and checked state isn't reapplied in that
				// case.
				if (_KonstanteViewList==null) return;
				foreach (KonstanteItemView klv in _KonstanteViewList)
				{	
					ListViewItem lvi = new ListViewItem();
					// In Bezeichnung-only mode the row text is the Bezeichnung and no subitems are
					// added, which matches the single column.
					lvi.Text=_bShowBezeichnungOnly ? klv.Bezeichnung : klv.Kennung;
					if (!_bShowBezeichnungOnly)
					{
						lvi.SubItems.Add(klv.Nummer.ToString());	
						lvi.SubItems.Add(klv.Bezeichnung);
						lvi.SubItems.Add(klv.Wert);
					}
					lvi.Tag=klv;
					Items.Add(lvi);
				}
				// Reapplies the last stored checked items to the new rows, matched by ID.
				CheckedItems=_CheckedItemsKonstanteViewList;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			ShowBezeichnungOnly = _bShowBezeichnungOnly;
		}

		public bool ShowBezeichnungOnly
		{
			get
			{	return _bShowBezeichnungOnly; }
			set
			{
				_bShowBezeichnungOnly=value;
				Columns.Clear();
				if (_bShowBezeichnungOnly)
				{	
					Columns.Add("Bezeichnung",260,HorizontalAlignment.Left);
				}
				else
				{
					Columns.Add("Kennung",120,HorizontalAlignment.Left);
					Columns.Add("Nummer",60,HorizontalAlignment.Left);
					Columns.Add("Bezeichnung",260,HorizontalAlignment.Left);
					Columns.Add("Wert",260,System.Windows.Forms.HorizontalAlignment.Left);
				}
				// Assigning the field back through the property rebuilds the rows for the new
				// column layout.
				this.KonstanteViewList=_KonstanteViewList;
			}
		}

		public KonstanteItemView SelectedKonstante
		{
			get
			{	if (_KonstanteViewList==null) return null;
				// When several rows are selected, only the first one counts.
				if (SelectedItems.Count==0) return null;
				return (KonstanteItemView)SelectedItems[0].Tag;
			}
			set
			{
				SelectedItems.Clear();
				foreach (ListViewItem lvi in Items)
				{
					// Selects and scrolls to the first row whose item ID matches. Other rows stay
					// unselected because the selection was cleared first.
					if (((KonstanteItemView)lvi.Tag).ID!=value.ID) continue;
					lvi.Selected=true;
					EnsureVisible(lvi.Index);
					break;
				}
			}
		}

		public KonstanteViewList CheckedItems
		{
			get 
			{	
				// The getter reuses and refills the stored list.
				_CheckedItemsKonstanteViewList.Clear();
				foreach (ListViewItem lvi in Items)
					if (lvi.Checked) 
						_CheckedItemsKonstanteViewList.Add((KonstanteItemView)lvi.Tag);
				return _CheckedItemsKonstanteViewList; 
			}
			set
			{
				// Replaces the stored list so that later rebuilds reapply this set. A null value
				// becomes Empty.
				_CheckedItemsKonstanteViewList=value;
				if (_CheckedItemsKonstanteViewList==null) _CheckedItemsKonstanteViewList=KonstanteViewList.Empty;
				foreach (ListViewItem lvi in Items) 
				{
					lvi.Checked=false;
					System.Guid testid = ((KonstanteItemView)lvi.Tag).ID;
					// Each row is first unchecked, then checked again if any item in the list has
					// its ID. The cost grows with the number of rows times the list length.
					foreach (KonstanteItemView ki in _CheckedItemsKonstanteViewList)
						if (ki.ID==testid)
						{
							lvi.Checked=true;
							break;
						}
				}
				this.Invalidate();
			}
		}
	}
}
