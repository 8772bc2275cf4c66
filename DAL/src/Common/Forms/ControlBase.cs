using System;
using System.Windows.Forms;

using DAL.Common;
using DAL.Firmendaten;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Ein druckbarer Bildschirm.
	/// </summary>
	public interface ControlPrint
	{
		void Print(object sender, EventArgs e);
		void PrintPreview(object sender, EventArgs e);
	}

	/// <summary>
	/// Basis aller Bildschirme des Hauptfensters: Überschrift, Programmkennung, Kontextmenü und
	/// Datenbindung an das bearbeitete Zustandsobjekt.
	/// </summary>
	public class ControlBase : UserControl
	{
		public string HeaderText="";
		public string ProgID="";
		protected DALStateItem _AktuellesDALStateItem=null;

		public bool Printable
		{
			get { return this is ControlPrint; }
		}

		/// <summary>
		/// Fügt dem Kontextmenü des Bildschirms einen Eintrag hinzu; sein Tastenkürzel gilt, solange
		/// der Fokus im Bildschirm steht.
		/// </summary>
		public void AddMenuItem(string Text, EventHandler Handler, Shortcut Shortcut)
		{
			if (ContextMenu==null) ContextMenu=new ContextMenu();
			ContextMenu.MenuItems.Add(new MenuItem(Text,Handler,Shortcut));
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (ContextMenu!=null)
				foreach (MenuItem mi in ContextMenu.MenuItems)
					if (mi.Enabled && (Keys)mi.Shortcut==keyData)
					{
						mi.PerformClick();
						return true;
					}
			return base.ProcessCmdKey(ref msg,keyData);
		}

		public virtual void InitViewLists()
		{
		}

		public virtual bool BindToData()
		{
			return false;
		}

		public virtual void UpdateView()
		{
		}

		/// <summary>
		/// Wird bei jedem Anzeigen gerufen, damit die Listen den aktuellen Stand zeigen.
		/// </summary>
		public virtual void ActivateControl(EventArgs e)
		{
			if (Created) InitViewLists();
		}

		public void SetupDataBindings()
		{
			BindToData();
		}

		private void Bindungen(Control c, Action<Binding> Aktion)
		{
			foreach (Binding b in new System.Collections.ArrayList(c.DataBindings)) Aktion(b);
			foreach (Control k in c.Controls) Bindungen(k,Aktion);
		}

		public void ClearDataBindings()
		{
			Bindungen(this,delegate(Binding b) { b.Control.DataBindings.Clear(); });
		}

		/// <summary>
		/// Verwirft die Eingaben: die Felder zeigen wieder die Werte des gebundenen Objekts.
		/// </summary>
		public void CancelCurrentEdit()
		{
			Bindungen(this,delegate(Binding b) { b.ReadValue(); });
		}

		/// <summary>
		/// Schreibt die Felder in das gebundene Objekt, vor dem Speichern.
		/// </summary>
		public void EndCurrentEdit()
		{
			Bindungen(this,delegate(Binding b) { b.WriteValue(); });
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (DesignMode) return;
			InitViewLists();
			SetupDataBindings();
		}
	}

	public class ControlBaseFirmenDaten : ControlBase
	{
		protected FirmenDaten _FirmenDaten;

		public ControlBaseFirmenDaten(FirmenDaten fd)
		{
			_FirmenDaten=fd;
		}
	}
}
