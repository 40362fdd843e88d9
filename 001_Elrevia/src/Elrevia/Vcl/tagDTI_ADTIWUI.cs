/*
 * Two-value UI option selector: default 0 or 1.
 */
namespace Elrevia.Vcl
{
	public enum tagDTI_ADTIWUI : byte
	{
		DTI_ADDUI_DEFAULT = 0,
		DTI_ADDUI_DISPSUBWIZARD = 1,
	}
}
