/*
 * Holds only a static constructor that calls InitializeScriptExecThread, which has an empty body.
 */
namespace mscriptexecthread.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using mextend.Units;
	public class mscriptexecthread
	{
		static mscriptexecthread()
		{
			InitializeScriptExecThread();
		}
		public static void InitializeScriptExecThread()
		{
		}
	}
}
