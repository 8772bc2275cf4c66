/*
 * Appends a Belegart to the reprint screen's header, so one screen serves each Belegart. The
 * header starts fixed, and activating with a WiederholungsdruckEventArg adds that Belegart's text
 * to it.
 */
using System;

using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Auftrag.Forms
{
	public class WiederholungsdruckEventArg : EventArgs
	{
		public readonly Belegart Belegart;

		public WiederholungsdruckEventArg(Belegart Belegart)
		{
			this.Belegart=Belegart;
		}
	}

	/// <summary>
	/// Ein Bildschirm für die drei Belegarten; die Belegart kommt beim Anzeigen mit.
	/// </summary>
	public class WiederholungsdruckControl : ControlBaseFirmenDaten
	{
		public WiederholungsdruckControl(FirmenDaten fd)
			: base(fd)
		{
			HeaderText="Wiederholungsdruck";
		}

		public override void ActivateControl(EventArgs e)
		{
			base.ActivateControl(e);
			// Activating with any other EventArgs leaves the header as it was, so it can still
			// show the Belegart from an earlier activation.
			if (e is WiederholungsdruckEventArg) HeaderText="Wiederholungsdruck "+((WiederholungsdruckEventArg)e).Belegart;
		}
	}
}
