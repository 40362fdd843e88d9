/*
 * Holds the shared browse form reference, null until assigned, and the selected file name,
 * initially empty.
 */
using Elrevia;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace mwizardbrowse.Units
{
	public partial class mwizardbrowse
	{
		public static TWizardBrowse WizardBrowse = null;
		public static string BrowseSelectedFile = "";
	} /* mwizardbrowse */
} /* mwizardbrowse.Units */
