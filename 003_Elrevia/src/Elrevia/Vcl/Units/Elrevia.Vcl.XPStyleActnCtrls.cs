/*
 * Creates the XP action-bar style at startup, makes it the default and registers it, and undoes
 * the registration at exit. ActnMan's static constructor runs first, so its ResetActionBars clears
 * the registry before this style is added rather than after.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl.Units
{
	public class XPStyleActnCtrls
	{
		public static TXPStyleActionBars XPStyle;
		static XPStyleActnCtrls()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnMan).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnMenus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ListActns).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnColorMaps).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XPActnCtrls).TypeHandle);
			// Queued before registration so that the style is unregistered and freed at exit.
			Elrevia.Delphi.Units.System.AddExitProc(new _FinalizeHandler(XPStyleActnCtrls.Finalization));
			XPStyleActnCtrls.RegisterXPStyle();
		}
		public static void Finalization()
		{
			try
			{
				// Unregistered before Free so the registry never holds a freed style.
				ActnMenus.UnRegisterActnBarStyle(XPStyleActnCtrls.XPStyle);
				XPStyleActnCtrls.XPStyle.Free();
			}
			finally
			{
			}
		}
		public static void RegisterXPStyle()
		{
			XPStyleActnCtrls.XPStyle = new TXPStyleActionBars();
			ActnMan.DefaultActnBarStyle = XPStyleActnCtrls.XPStyle.GetStyleName();
			ActnMenus.RegisterActnBarStyle(XPStyleActnCtrls.XPStyle);
		}
	}
}
