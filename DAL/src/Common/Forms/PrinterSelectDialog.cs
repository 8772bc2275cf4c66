/*
 * Lets the user pick one of the installed printers for a company and stores the choice in the
 * local settings under the name Drucker. The preselection is the stored printer, or the default
 * printer when none is stored; the choice is saved only when the dialog closes with OK.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Wahl des Druckers der Firma unter den installierten; vorgewählt ist der gespeicherte, sonst
	/// der Standarddrucker. OK speichert ihn, MLReport.PrintToPrinter druckt dann auf ihm.
	/// </summary>
	public class PrinterSelectDialog : Form
	{
		private ComboBox _Drucker=new ComboBox();

		public PrinterSelectDialog(string Firmenbezeichnung)
		{
			Text="Drucker für "+Firmenbezeichnung;
			_Drucker.DropDownStyle=ComboBoxStyle.DropDownList;
			_Drucker.Width=300;
			foreach (string d in PrinterSettings.InstalledPrinters) _Drucker.Items.Add(d);
			// If the stored name is not among the installed printers, the list keeps no selection
			// and OK then saves nothing.
			_Drucker.SelectedItem=LokaleEinstellungen.Wert(Firmenbezeichnung,"Drucker") ?? new PrinterSettings().PrinterName;
			Button Ok=new Button();
			Ok.Text="OK";
			Ok.DialogResult=DialogResult.OK;
			Button Abbrechen=new Button();
			Abbrechen.Text="Abbrechen";
			Abbrechen.DialogResult=DialogResult.Cancel;
			FlowLayoutPanel p=new FlowLayoutPanel();
			p.Dock=DockStyle.Fill;
			p.Controls.AddRange(new Control[] {_Drucker,Ok,Abbrechen});
			p.SetFlowBreak(_Drucker,true);
			Controls.Add(p);
			AcceptButton=Ok;
			CancelButton=Abbrechen;
			Size=new System.Drawing.Size(340,110);
			FormClosed+=delegate { if (DialogResult==DialogResult.OK && _Drucker.SelectedItem!=null) LokaleEinstellungen.Speichern(Firmenbezeichnung,"Drucker",(string)_Drucker.SelectedItem); };
		}
	}
}
