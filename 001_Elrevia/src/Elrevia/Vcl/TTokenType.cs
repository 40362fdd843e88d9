/*
 * Token kind selectors: primary is 1 and impersonation is 2, after the 0 member.
 */
namespace Elrevia.Vcl
{
	public enum TTokenType : byte
	{
		TokenTPad = 0,
		TokenPrimary = 1,
		TokenImpersonation = 2,
	}
}
