/*
 * A dialog that edits the company's DatenAnzeigenAb with a date picker and writes the value back
 * only when it closes with OK.
 */
using System;
using System.Windows.Forms;

using DAL.Firmendaten;

namespace DAL.Konfiguration.Forms
{
	/// <summary>
	/// Lokale Einstellungen der Firma: ab welchem Datum Belege angezeigt werden; OK speichert.
	/// </summary>
	public class LocalSettingsDialog : Form
	{
		private DateTimePicker _Ab=new DateTimePicker();

		public LocalSettingsDialog(FirmenDaten fd)
		{
			Text="Lokale Einstellungen";
			_Ab.Format=DateTimePickerFormat.Short;
			// MinValue means nothing is stored, so the picker starts at today instead;
			// DateTimePicker rejects dates that early.
			_Ab.Value=fd.DatenAnzeigenAb==DateTime.MinValue ? DateTime.Today : fd.DatenAnzeigenAb;
			Button Ok=new Button();
			Ok.Text="OK";
			Ok.DialogResult=DialogResult.OK;
			Button Abbrechen=new Button();
			Abbrechen.Text="Abbrechen";
			Abbrechen.DialogResult=DialogResult.Cancel;
			FlowLayoutPanel p=new FlowLayoutPanel();
			p.Dock=DockStyle.Fill;
			Label l=new Label();
			l.Text="Daten anzeigen ab";
			l.AutoSize=true;
			p.Controls.AddRange(new Control[] {l,_Ab,Ok,Abbrechen});
			p.SetFlowBreak(_Ab,true);
			Controls.Add(p);
			AcceptButton=Ok;
			CancelButton=Abbrechen;
			Size=new System.Drawing.Size(340,110);
			// Saving happens when the form closes and only for OK; .Date drops the time of day, so
			// only the day is stored.
			FormClosed+=delegate { if (DialogResult==DialogResult.OK) fd.DatenAnzeigenAb=_Ab.Value.Date; };
		}
	}
}
