using Xunit;

namespace Tests
{
	public class KernTest
	{
		[Fact]
		public void Schema()
		{
			var fd=Hilfe.MusterGmbH(Hilfe.NeueDatenbank());
			Assert.Equal("A",fd.Benutzerrolle);
			Assert.Equal("",fd.Projektschalter(DAL.Common.ProjektschalterID.Zusatzoptionen));
		}
	}
}
