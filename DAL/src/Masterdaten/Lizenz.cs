// Platzhalter (stand-in) der Lizenzprüfung: dieses Projekt enthält keine Lizenz und keinen Weg,
// eine zu erzeugen; jede Firma ist daher unlizenziert (Demo).
namespace DAL.Masterdaten
{
	public class Lizenz
	{
		public readonly string Firmenbezeichnung;
		public readonly string Lizenznehmer="";
		public readonly bool Lizensiert=false;
		public readonly string LizenzText="Demo";

		public Lizenz(string Firmenbezeichnung)
		{
			this.Firmenbezeichnung=Firmenbezeichnung;
		}
	}
}
