/*
 * Registration kind as 0 to 2: default, register or none.
 */
namespace Elrevia.Vcl
{
	public enum tagREGKIND : byte
	{
		REGKIND_DEFAULT = 0,
		REGKIND_REGISTER = 1,
		REGKIND_NONE = 2,
	}
}
