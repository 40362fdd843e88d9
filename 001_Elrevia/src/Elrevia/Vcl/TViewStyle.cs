/*
 * List display styles as 0 to 3: icon, small icon, list and report.
 */
namespace Elrevia.Vcl
{
	public enum TViewStyle : byte
	{
		vsIcon = 0,
		vsSmallIcon = 1,
		vsList = 2,
		vsReport = 3,
	}
}
