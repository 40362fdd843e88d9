/*
 * The static constructor calls InitializeWizardEditor, which has an empty body.
 */
namespace mwizardedit.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	public partial class mwizardedit
	{
		static mwizardedit()
		{
			InitializeWizardEditor();
		}
		public static void InitializeWizardEditor()
		{
		}
	}
}
