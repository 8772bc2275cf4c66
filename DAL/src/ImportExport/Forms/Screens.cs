/*
 * Five import and export screens whose constructors only pass the company data to
 * ControlBaseFirmenDaten and set HeaderText.
 */
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.ImportExport.Forms
{
	public class ExportControl : ControlBaseFirmenDaten { public ExportControl(FirmenDaten fd) : base(fd) { HeaderText="Export"; } }
	public class ExportSerienbriefControl : ControlBaseFirmenDaten { public ExportSerienbriefControl(FirmenDaten fd) : base(fd) { HeaderText="Serienbriefdatei"; } }
	public class ExportAdressendateiControl : ControlBaseFirmenDaten { public ExportAdressendateiControl(FirmenDaten fd) : base(fd) { HeaderText="Adressendatei"; } }
	/// <summary>
	/// The heading here reads "Scanner-Artikeldatei", which differs from the class name.
	/// </summary>
	public class ExportScannerArtikelstammControl : ControlBaseFirmenDaten { public ExportScannerArtikelstammControl(FirmenDaten fd) : base(fd) { HeaderText="Scanner-Artikeldatei"; } }
	public class ImportControl : ControlBaseFirmenDaten { public ImportControl(FirmenDaten fd) : base(fd) { HeaderText="Import"; } }
}
