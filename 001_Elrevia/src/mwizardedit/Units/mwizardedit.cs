/*
 * Holds the shared edit form reference, which stays null until assigned.
 */
using Elrevia;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace mwizardedit.Units
{
	public partial class mwizardedit
	{
		public static TWizardEdit WizardEdit = null;
	} /* mwizardedit */
} /* mwizardedit.Units */
