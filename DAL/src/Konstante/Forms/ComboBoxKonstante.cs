/*
 * Wraps a combo box of KonstanteItemView entries so callers can read or set the selection as a
 * typed item, by its Wert string or by its Nummer integer. The list and the selected item pass
 * straight through to the base class's DALItemViewList and SelectedDALItemView.
 */
using System;
using System.Windows.Forms;

using DAL.Common;
using DAL.Common.Forms;


namespace DAL.Konstante.Forms
{
	/// <summary>
	/// Summary description for ComboBoxKonstante.
	/// </summary>
	public class ComboBoxKonstante : ComboBoxDALItemView
	{
		public KonstanteViewList Konstanten
		{
			get
			{
				return (KonstanteViewList)DALItemViewList;
			}
			set
			{
				DALItemViewList=value;
			}
		}

		public KonstanteItemView SelectedKonstante
		{
			get
			{
				return SelectedDALItemView as KonstanteItemView;
			}
			set
			{
				SelectedDALItemView=value;
			}
		}


		public string SelectedKonstanteWert
		{
			get
			{
				// With nothing selected, the getter returns an empty string rather than null.
				if (this.SelectedIndex==-1) return "";
				return ((KonstanteItemView)Items[this.SelectedIndex]).Wert;
			}
			set
			{
				try
				{
					// Selects the first item whose Wert equals the value. If no item matches, or a
					// cast to KonstanteItemView throws, the selection falls through to -1.
					for(int i=0; i<Items.Count; i++)
						if (((KonstanteItemView)Items[i]).Wert==value)
						{
							this.SelectedIndex=i; 
							return;
						}
				}
				catch(Exception)
				{}
				this.SelectedIndex=-1;
			} 
		} 
		
		public int SelectedKonstanteNummer
		{
			get
			{
				// Returns -1 when nothing is selected.
				if (this.SelectedIndex==-1) return -1;
				return ((KonstanteItemView)Items[this.SelectedIndex]).Nummer;
			}
			set
			{
				try
				{
					// Works the same way as the Wert setter: the first matching Nummer wins, and
					// otherwise the selection is cleared.
					for(int i=0; i<Items.Count; i++)
						if (((KonstanteItemView)Items[i]).Nummer==value)
						{
							this.SelectedIndex=i; 
							return;
						}
				}
				catch(Exception)
				{}
				this.SelectedIndex=-1;
			} 
		} 
	}
}
