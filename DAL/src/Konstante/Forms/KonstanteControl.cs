/*
 * Edits a company's constants in a form whose fields are bound to one reused Konstante object,
 * with a list of all constants docked below. Selecting a list row reloads that object by ID and
 * rebinds the fields. The New, Copy, Save and Delete menu commands each settle the pending edit,
 * act on the object, then rebind where needed and reload the list. UpdateView then enables or
 * locks the fields from the item's protected flag, the ILAM project switch and the constant's
 * identifier. Print and preview each build a report over all of the company's constants.
 */
using System;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Stammdaten;
using DAL.Konstante;
using DAL.Firmendaten;
using DAL.Konstante.Reports;
using DAL.Common;

namespace DAL.Konstante.Forms
{
	/// <summary>
	/// Zusammenfassung für Konstante.
	/// </summary>
	public class KonstanteControl : ControlBaseFirmenDaten, ControlPrint
	{
		/// <summary>
		/// Assigned once in OnCreateControl; New, Copy and Refresh change its content, so the same
		/// object stays the bound item and the base class's state item.
		/// </summary>
		Konstante _AktuelleKonstante=null;
		private System.Windows.Forms.Label LabelBezeichnung;
		private System.Windows.Forms.TextBox TextBoxBezeichnung;
		private System.Windows.Forms.TextBox TextBoxKennung;
		private System.Windows.Forms.Label LableKennung;
		private System.Windows.Forms.TextBox TextBoxValue;
		private System.Windows.Forms.Label LabelTableValue;
		private System.Windows.Forms.Label LabelNummer;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxNummer;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private KonstanteListView ListViewConstants;


		/// <summary>
		/// Passes no company data and registers no menu commands.
		/// </summary>
		public KonstanteControl()
			:base(null)
		{
			InitializeComponent();
		}

		public KonstanteControl(FirmenDaten fd)
			:base(fd)
		{
			InitializeComponent();
			AddMenuItem("Neue Konstante",new System.EventHandler(NewConstant_Click),Shortcut.F2);
			AddMenuItem("Konstante kopieren",new System.EventHandler(CopyConstant_Click),Shortcut.AltF2);
			AddMenuItem("Speichern",new System.EventHandler(SaveConstant_Click),Shortcut.F6);
			AddMenuItem("Löschen",new System.EventHandler(DeleteConstant_Click),Shortcut.F7);
		}

		#region Event-Handler

		/// <summary>
		/// The edited constant is created here, not in the constructor, because the parameterless
		/// designer constructor has no company data.
		/// </summary>
		protected override void OnCreateControl()
		{
			_AktuelleKonstante=new Konstante(_FirmenDaten.Database.ServerConnection,
				_FirmenDaten.Tabellennamen);
			// Set before base.OnCreateControl so the base class binds to this item.
			_AktuellesDALStateItem=_AktuelleKonstante;
			base.OnCreateControl ();
			UpdateView();
		}

		#endregion

		#region Methoden

		public override void InitViewLists()
		{
			// SaveConstant_Click and DeleteConstant_Click reassign the list the same way after a
			// change, which rebuilds its rows.
			ListViewConstants.KonstanteViewList=_FirmenDaten.Konstanten.Alle;
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.LabelBezeichnung = new System.Windows.Forms.Label();
			this.TextBoxBezeichnung = new System.Windows.Forms.TextBox();
			this.TextBoxKennung = new System.Windows.Forms.TextBox();
			this.LableKennung = new System.Windows.Forms.Label();
			this.TextBoxValue = new System.Windows.Forms.TextBox();
			this.LabelTableValue = new System.Windows.Forms.Label();
			this.LabelNummer = new System.Windows.Forms.Label();
			this.TextBoxNummer = new Teslab.DoubleTextBox.DoubleTextBox();
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.ListViewConstants = new DAL.Konstante.Forms.KonstanteListView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// LabelBezeichnung
			// 
			this.LabelBezeichnung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelBezeichnung.Location = new System.Drawing.Point(8, 56);
			this.LabelBezeichnung.Name = "LabelBezeichnung";
			this.LabelBezeichnung.Size = new System.Drawing.Size(100, 23);
			this.LabelBezeichnung.TabIndex = 52;
			this.LabelBezeichnung.Text = "Bezeichnung";
			// 
			// TextBoxBezeichnung
			// 
			this.TextBoxBezeichnung.Location = new System.Drawing.Point(120, 56);
			this.TextBoxBezeichnung.MaxLength = 50;
			this.TextBoxBezeichnung.Name = "TextBoxBezeichnung";
			this.TextBoxBezeichnung.Size = new System.Drawing.Size(312, 20);
			this.TextBoxBezeichnung.TabIndex = 3;
			// 
			// TextBoxKennung
			// 
			this.TextBoxKennung.Location = new System.Drawing.Point(120, 8);
			this.TextBoxKennung.MaxLength = 15;
			this.TextBoxKennung.Name = "TextBoxKennung";
			this.TextBoxKennung.Size = new System.Drawing.Size(176, 20);
			this.TextBoxKennung.TabIndex = 1;
			// 
			// LableKennung
			// 
			this.LableKennung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LableKennung.Location = new System.Drawing.Point(8, 8);
			this.LableKennung.Name = "LableKennung";
			this.LableKennung.Size = new System.Drawing.Size(100, 23);
			this.LableKennung.TabIndex = 50;
			this.LableKennung.Text = "Kennung";
			// 
			// TextBoxValue
			// 
			this.TextBoxValue.Location = new System.Drawing.Point(120, 80);
			this.TextBoxValue.MaxLength = 4000;
			this.TextBoxValue.Multiline = true;
			this.TextBoxValue.Name = "TextBoxValue";
			this.TextBoxValue.Size = new System.Drawing.Size(584, 104);
			this.TextBoxValue.TabIndex = 4;
			// 
			// LabelTableValue
			// 
			this.LabelTableValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelTableValue.Location = new System.Drawing.Point(8, 80);
			this.LabelTableValue.Name = "LabelTableValue";
			this.LabelTableValue.Size = new System.Drawing.Size(100, 23);
			this.LabelTableValue.TabIndex = 51;
			this.LabelTableValue.Text = "Wert";
			// 
			// LabelNummer
			// 
			this.LabelNummer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelNummer.Location = new System.Drawing.Point(8, 32);
			this.LabelNummer.Name = "LabelNummer";
			this.LabelNummer.Size = new System.Drawing.Size(100, 23);
			this.LabelNummer.TabIndex = 57;
			this.LabelNummer.Text = "Nummer";
			// 
			// TextBoxNummer
			// 
			this.TextBoxNummer.AllowNegativeNumbers = false;
			this.TextBoxNummer.Decimal = 0;
			this.TextBoxNummer.Location = new System.Drawing.Point(120, 32);
			this.TextBoxNummer.MaxLength = 10;
			this.TextBoxNummer.Name = "TextBoxNummer";
			this.TextBoxNummer.Size = new System.Drawing.Size(176, 20);
			this.TextBoxNummer.TabIndex = 2;
			this.TextBoxNummer.Text = "0";
			this.TextBoxNummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxNummer.Value = 0;
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.LableKennung);
			this.Panel.Controls.Add(this.TextBoxValue);
			this.Panel.Controls.Add(this.LabelBezeichnung);
			this.Panel.Controls.Add(this.LabelTableValue);
			this.Panel.Controls.Add(this.TextBoxBezeichnung);
			this.Panel.Controls.Add(this.LabelNummer);
			this.Panel.Controls.Add(this.TextBoxKennung);
			this.Panel.Controls.Add(this.TextBoxNummer);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(720, 197);
			this.Panel.TabIndex = 60;
			// 
			// ListViewConstants
			// 
			this.ListViewConstants.BackColor = System.Drawing.SystemColors.Info;
			this.ListViewConstants.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ListViewConstants.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListViewConstants.FullRowSelect = true;
			this.ListViewConstants.KonstanteViewList = null;
			this.ListViewConstants.Location = new System.Drawing.Point(0, 197);
			this.ListViewConstants.Name = "ListViewConstants";
			this.ListViewConstants.SelectedKonstante = null;
			this.ListViewConstants.ShowBezeichnungOnly = false;
			this.ListViewConstants.Size = new System.Drawing.Size(720, 307);
			this.ListViewConstants.TabIndex = 4;
			this.ListViewConstants.UseCompatibleStateImageBehavior = false;
			this.ListViewConstants.View = System.Windows.Forms.View.Details;
			this.ListViewConstants.SelectedIndexChanged += new System.EventHandler(this.KonstanteListView_SelectedKonstanteChange);
			// 
			// KonstanteControl
			// 
			this.Controls.Add(this.ListViewConstants);
			this.Controls.Add(this.Panel);
			this.HeaderText = "Konstanten";
			this.Name = "KonstanteControl";
			this.ProgID = "S120:";
			this.Size = new System.Drawing.Size(720, 504);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		
		#region ControlBase
		public override bool BindToData()
		{
			
			// The fields bind by property name to the KonstanteItem view of the current object.
			KonstanteItem DataSource=(KonstanteItem)_AktuelleKonstante;
			if (DataSource==null)
			{
				return false;
			}
			TextBoxKennung.DataBindings.Add("Text",DataSource,"Kennung");
			TextBoxBezeichnung.DataBindings.Add("Text",DataSource,"Bezeichnung");
			TextBoxValue.DataBindings.Add("Text",DataSource,"Wert");
			// The number binds to Value rather than Text, so it goes through the box's
			// whole-number, non-negative setting.
			TextBoxNummer.DataBindings.Add("Value",DataSource,"Nummer");
			return true;
		}

		public override void UpdateView()
		{
			this.SuspendLayout();
			KonstanteItem DataSource=(KonstanteItem)_AktuelleKonstante;
			TextBoxBezeichnung.Enabled = DataSource!=null;
			TextBoxNummer.Enabled = DataSource!=null;
			if (DataSource==null)
			{
				TextBoxKennung.Enabled=false;
				TextBoxValue.Enabled=false;
			}
			else
			{
				// The ILAM project switch unlocks protected control constants for editing and
				// deletion.
				bool bIlam= !(_FirmenDaten.Projektschalter(ProjektschalterID.Kundenanpassungen).IndexOf("ILAM")==-1);
				bool bSteuerkonstante=DataSource.Steuerkonstante;
				if (bIlam) bSteuerkonstante=false;
					
				// Example: a protected constant with identifier ANREDE, without ILAM, locks
				// identifier, number and description and leaves only the value open. A protected
				// constant whose identifier is not in the list below locks identifier, number and
				// value instead.
				TextBoxKennung.Enabled= !bSteuerkonstante;
				TextBoxNummer.Enabled= !bSteuerkonstante;
				TextBoxBezeichnung.Enabled=true;
				TextBoxValue.Enabled=true;

				// For these list-type constants the value may be edited but the description stays
				// locked; for all others the description is editable and the value is locked when
				// protected.
				switch(TextBoxKennung.Text)
				{
					// The switch reads the identifier from the text box, so UpdateView must run
					// after the bindings have filled it.
					case "MENGENEINH":
					case "AUFTRAGART":
					case "AKTBESCH":
					case "LAGERBEW":
					case "WARENGRP":
					case "AKTSTATUS":
					case "KUNDENGRP":
					case "PREISCODE":
					case "ANREDE":
					case "LEITKZ":
					case "BESTART":
					case "BRANCHE":
					case "LAGERNR":
					case "LIEFBED":
					case "LIEFGRP":
					case "VERKGEB":
					case "VERSART":
						TextBoxBezeichnung.Enabled=!bSteuerkonstante; break;
					default:
						TextBoxValue.Enabled=!bSteuerkonstante; break;
				}
			}
			if (DataSource==null)
			{
				// With no item, the text fields are emptied as well as disabled.
				TextBoxKennung.Text="";
				TextBoxBezeichnung.Text="";
				TextBoxValue.Text="";
			}			
			this.ResumeLayout();
		}

		#endregion
		
		#region MenuItem Event Handler
		
		private void NewConstant_Click(object sender, System.EventArgs e)
		{
			// Order matters: the pending edit is cancelled and the bindings are removed before New
			// changes the object, and the bindings are set up again before UpdateView reads the
			// fields.
			CancelCurrentEdit();
			ClearDataBindings();
			_AktuelleKonstante.New();
			base.SetupDataBindings();
			UpdateView();
			TextBoxBezeichnung.Focus();
		}

		private void CopyConstant_Click(object sender, System.EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();
			_AktuelleKonstante.Copy();
			base.SetupDataBindings();
			UpdateView();
			TextBoxKennung.Focus();
		}
		
		private void SaveConstant_Click(object sender, System.EventArgs e)
		{
			// Unlike the other commands, Save ends rather than cancels the current edit, so the
			// typed values reach the object before Update.
			EndCurrentEdit();
			// An empty item is not saved; the cast is taken first so the list can reselect it
			// after the reload.
			if (_AktuelleKonstante.Empty) return;
			KonstanteItem c=(KonstanteItem)_AktuelleKonstante;
			_AktuelleKonstante.Update();
			// Reloading the list drops the selection, so the saved constant is selected again
			// afterwards.
			ListViewConstants.KonstanteViewList=_FirmenDaten.Konstanten.Alle;
			// The new view serves only to find the saved row, which the list matches by ID.
			ListViewConstants.SelectedKonstante=new KonstanteItemView(c);
		}

		private void DeleteConstant_Click(object sender, System.EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();
			if (_AktuelleKonstante.Empty) return;
			// With the ILAM switch, deletion passes true, which the other branch does not.
			bool bIlam= !(_FirmenDaten.Projektschalter(ProjektschalterID.Kundenanpassungen).IndexOf("ILAM")==-1);
			if (bIlam)
			{
				// ILAM deletion calls Delete(true) and shows no message for protected constants.
				_AktuelleKonstante.Delete(true);
			}
			else
			{
				// This message only informs; Delete is still called and its own handling decides
				// the result.
				if (((KonstanteItem)_AktuelleKonstante).Steuerkonstante) MessageBox.Show("Steuerkonstanten können nicht gelöscht werden","Konstante löschen",MessageBoxButtons.OK,MessageBoxIcon.Information);
				_AktuelleKonstante.Delete();
			}
			// The object is rebound and the list is refilled from the company's constants after
			// Delete.
			SetupDataBindings();
			UpdateView();
			ListViewConstants.KonstanteViewList=_FirmenDaten.Konstanten.Alle;
		}
		#endregion
		#region ControlPrint
		/// <summary>
		/// Prints the list of all constants of the company.
		/// </summary>
		public void Print(object sender, System.EventArgs e)
		{	
			Konstantenliste kl=new Konstantenliste(_FirmenDaten.Konstanten.Alle);
			// Prints the same list that PrintPreview shows, passing 1 to PrintToPrinter.
			kl.PrintToPrinter(1);
		}
		
		public void PrintPreview(object sender, System.EventArgs e)
		{	
			Konstantenliste kl=new Konstantenliste(_FirmenDaten.Konstanten.Alle);
			MLReportPreview.Show(kl);
		}

		#endregion

		/// <summary>
		/// Wired in InitializeComponent to the list's SelectedIndexChanged event.
		/// </summary>
		private void KonstanteListView_SelectedKonstanteChange(object sender, System.EventArgs e)
		{
			// Clearing the selection also raises this event; it must not discard the current edit.
			if (ListViewConstants.SelectedKonstante==null) return;
			CancelCurrentEdit();
			ClearDataBindings();
			// The item is reloaded by ID from the store, not taken from the list row.
			_AktuelleKonstante.Refresh(ListViewConstants.SelectedKonstante.ID);
			SetupDataBindings();
			UpdateView();
		}

	}
}
