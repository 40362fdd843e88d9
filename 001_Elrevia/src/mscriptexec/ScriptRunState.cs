/*
 * Holds script run state: the active text, an input Text and three string lists. With Auto layout
 * the runtime may order the fields freely, so the struct cannot be marshalled to native code.
 */
namespace mscriptexec
{
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	[StructLayout(LayoutKind.Auto)]
	internal struct ScriptRunState
	{
		public string activeText;
		public Text inText;
		public TStringList WizardHandles;
		public TStringList ParameterCache;
		public TStringList ParameterCacheRelay;
	}
}
