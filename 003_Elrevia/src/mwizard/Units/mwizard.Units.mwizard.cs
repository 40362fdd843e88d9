/*
 * Keeps three shared string lists that live for the whole process. The static constructor creates
 * them and registers Finalization as an exit procedure that frees them. Any access to the class
 * therefore finds the lists already created.
 */
namespace mwizard.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using mplugins.Units;
	using mUtils.Units;
	using mwizardbrowse.Units;
	using mwizardedit.Units;
	public class mwizard
	{
		public static TStringList slFiles;
		public static TStringList slShortcuts;
		public static TStringList slReg;
		static mwizard()
		{
			CreateLists();
			Elrevia.Delphi.Units.System.AddExitProc(new _FinalizeHandler(Finalization));
		}
		/// <summary>
		/// Runs through AddExitProc at shutdown, after which the lists must not be used.
		/// </summary>
		public static void Finalization()
		{
			slFiles.Free();
			slShortcuts.Free();
			slReg.Free();
		}
		public static void CreateLists()
		{
			slFiles				= new TStringList();
			slShortcuts				= new TStringList();
			slReg				= new TStringList();
		}
	}
}
