/*
 * Binds three exports of mCodexAPI.dll by their own names, since no EntryPoint is given. They
 * cover plug-in loading and freeing, and building a merged archive from two file lists and a
 * profile.
 */
using static ZalnoZa.Codex.Unit;
using uMIASysInfo;
using mUtils;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Windows;

namespace ZalnoZa.Codex
{
	public class Unit
	{
		[DllImport("mCodexAPI.dll")]
		public static extern int LoadPlugIns();
		[DllImport("mCodexAPI.dll")]
		public static extern void FreePlugIns();
		[DllImport("mCodexAPI.dll")]
		public static extern void CreateMergedArchive(string Archive, string recurseFiles, string normalFiles, string Profile);
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			// Empty hook that runs after the Elrevia units initialize.
			ate();
		}

		public static void ate()
		{
		}
	}
}
