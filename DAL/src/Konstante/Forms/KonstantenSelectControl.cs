/*
 * Shows KonstanteItemView entries by Bezeichnung as a checkbox list. The checked set can be read
 * or written either as a list or as a space-separated string of Nummer values. Setting
 * KonstanteViewList rebuilds the rows and reapplies the stored checked list by ID.
 * CheckedItemsText parses numbers into a new checked list and hands it to CheckedItems.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DAL.Konstante.Forms
{
	/// <summary>
	/// Summary description for KonstantenSelectControl.
	/// </summary>
	public class KonstantenSelectControl : System.Windows.Forms.ListView
	{
		/// <summary>
		/// A null assignment is replaced by Empty, so this field stays non-null.
		/// </summary>
		private KonstanteViewList _KonstanteViewList=KonstanteViewList.Empty;
		private KonstanteViewList _CheckedItemsKonstanteViewList=KonstanteViewList.Empty;
		
		public KonstantenSelectControl()
		{	
			View=View.List;
			BackColor=SystemColors.Info;
			CheckBoxes=true;
		}

		public KonstanteViewList KonstanteViewList
		{
			get
			{	return _KonstanteViewList; }
			set
			{
				_KonstanteViewList=value;
				Items.Clear();
				if (_KonstanteViewList==null) _KonstanteViewList=KonstanteViewList.Empty;
				foreach (KonstanteItemView klv in _KonstanteViewList)
				{
					ListViewItem lvi = new ListViewItem(klv.Bezeichnung);
					lvi.Tag=klv;
					Items.Add(lvi);
				}
				CheckedItems=_CheckedItemsKonstanteViewList;
			}
		}

		public KonstanteItemView SelectedKonstante
		{
			get
			{	if (SelectedItems.Count==0) 
				{
					return null;
				}
				return (KonstanteItemView)SelectedItems[0].Tag;
			}
			set
			{
				SelectedItems.Clear();
				foreach (ListViewItem lvi in Items)
				{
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
				// Clears and refills the stored list object, so a list that was earlier passed to
				// the setter is emptied and refilled here as well.
				_CheckedItemsKonstanteViewList.Clear();
				foreach (ListViewItem lvi in Items)
					if (lvi.Checked) 
						_CheckedItemsKonstanteViewList.Add((KonstanteItemView)lvi.Tag);
				return _CheckedItemsKonstanteViewList; 
			}
			set
			{
				_CheckedItemsKonstanteViewList=value;
				if (_CheckedItemsKonstanteViewList==null) _CheckedItemsKonstanteViewList=KonstanteViewList.Empty;
				foreach (ListViewItem lvi in Items) 
				{
					lvi.Checked=false;
					System.Guid testid = ((KonstanteItemView)lvi.Tag).ID;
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
		public string CheckedItemsText
		{
			get
			{	
				string s="";
				foreach (KonstanteItemView ki in CheckedItems)
				{	
					// Each checked Nummer is followed by one space. For example, checked items
					// with Nummer 3 and 7 give "3 7 ".
					s=s+ki.Nummer.ToString()+" ";
				}
				return s;
			}
			set
			{
				// Starts from KonstanteViewList.Empty. Numbers that match no item in the current
				// list add nothing.
				_CheckedItemsKonstanteViewList=KonstanteViewList.Empty;
				string[] snl = value.Split(" ".ToCharArray());
				foreach (string sn in snl)
				{
					// Consecutive spaces produce empty parts, which are skipped. Parts that don't
					// parse as int are skipped too.
					if (sn=="")
					{
						continue;
					}
					int n=0;
					try
					{	
						n=int.Parse(sn);
					}
					catch
					{	
						continue;
					}
					// Every item with that Nummer is added, so duplicate Nummer values check
					// several rows. For example, "3 x 7" checks the items with Nummer 3 and 7.
					foreach (KonstanteItemView ki in _KonstanteViewList)
					{
						if (ki.Nummer==n) _CheckedItemsKonstanteViewList.Add(ki);
					}
				}
				CheckedItems=_CheckedItemsKonstanteViewList;
			}
		}
	}
}
