/*
 * The static constructor runs InitializeWizardBrowser, which has an empty body.
 */
namespace mwizardbrowse.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using mwizard.Units;
	public partial class mwizardbrowse
	{
		static mwizardbrowse()
		{
			InitializeWizardBrowser();
		}
		public static void InitializeWizardBrowser()
		{
		}
	}
}
