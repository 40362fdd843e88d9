/*
 * Declares static P/Invoke bindings into a single native library, covering splash and about
 * screens, file associations, plug-in loading and binding, compression and extraction profiles,
 * and creating, extracting, converting and listing archives. Every binding marshals .NET strings
 * as ANSI, so characters outside the system ANSI code page do not survive the trip. Calls that
 * hand text back take a StringBuilder that the native side writes into, so the caller sizes its
 * capacity first. The class keeps no state, so anything carried from one call to the next is held
 * inside the native library.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace ZalnoZa.Units
{
	public class Codex
	{
		/// <summary>
		/// A bare file name with no path, so the runtime probes the usual DLL search locations. The
		/// library is loaded on the first call to any binding here, and a missing file surfaces at
		/// that point as DllNotFoundException rather than at startup.
		/// </summary>
		public const string mCodexAPI = "mCodexAPI.dll";

		/// <summary>
		/// No CallingConvention is given here or on any binding below, so the platform default,
		/// which is stdcall on Windows, applies to all of them.
		/// </summary>
		[DllImport(mCodexAPI, EntryPoint = "StartSplash", CharSet = CharSet.Ansi)]
		public static extern void StartSplash(string Title, string Icon);

		[DllImport(mCodexAPI, EntryPoint = "EndSplash", CharSet = CharSet.Ansi)]
		public static extern void EndSplash();

		/// <summary>
		/// Icon is a 32-bit unsigned value passed through unchanged, unlike StartSplash, which
		/// takes its icon as a string.
		/// </summary>
		[DllImport(mCodexAPI, EntryPoint = "CodexAbout", CharSet = CharSet.Ansi)]
		public static extern void CodexAbout(uint Icon, string Product, string Copyright, string Design, string DesignURL, string Version);

		[DllImport(mCodexAPI, EntryPoint = "EraseWorkingFiles", CharSet = CharSet.Ansi)]
		public static extern void EraseWorkingFiles();

		/// <summary>
		/// A bool return uses default marshaling, which reads a 4-byte Win32 BOOL and turns any
		/// nonzero value into true.
		/// </summary>
		[DllImport(mCodexAPI, EntryPoint = "CheckCodexAssociations", CharSet = CharSet.Ansi)]
		public static extern bool CheckCodexAssociations();

		/// <summary>
		/// Returns a 16-bit integer rather than a BOOL, so the result reaches the caller unchanged
		/// and is not reduced to true or false.
		/// </summary>
		[DllImport(mCodexAPI, EntryPoint = "ForceCodexAssociations", CharSet = CharSet.Ansi)]
		public static extern Int16 ForceCodexAssociations();

		[DllImport(mCodexAPI, EntryPoint = "EditCodexAssociations", CharSet = CharSet.Ansi)]
		public static extern void EditCodexAssociations();

		[DllImport(mCodexAPI, EntryPoint = "EditPlugInBindings", CharSet = CharSet.Ansi)]
		public static extern bool EditPlugInBindings();

		[DllImport(mCodexAPI, EntryPoint = "ShowPlugInAbout", CharSet = CharSet.Ansi)]
		public static extern void ShowPlugInAbout(string PlugIn);

		[DllImport(mCodexAPI, EntryPoint = "BindPlugIn", CharSet = CharSet.Ansi)]
		public static extern void BindPlugIn(string Name, string Format);

		[DllImport(mCodexAPI, EntryPoint = "UnBindPlugIn", CharSet = CharSet.Ansi)]
		public static extern void UnBindPlugIn(string Name, string Format);

		[DllImport(mCodexAPI, EntryPoint = "LoadPlugIns", CharSet = CharSet.Ansi)]
		public static extern int LoadPlugIns();

		[DllImport(mCodexAPI, EntryPoint = "FreePlugIns", CharSet = CharSet.Ansi)]
		public static extern void FreePlugIns();

		[DllImport(mCodexAPI, EntryPoint = "SetGenericViewer", CharSet = CharSet.Ansi)]
		public static extern void SetGenericViewer(string Viewer);

		[DllImport(mCodexAPI, EntryPoint = "RegisterCodexApplication", CharSet = CharSet.Ansi)]
		public static extern bool RegisterCodexApplication(string Name, string EXE, string DDE);

		[DllImport(mCodexAPI, EntryPoint = "EditCompressionProfile", CharSet = CharSet.Ansi)]
		public static extern void EditCompressionProfile(string Archive, string Profile);

		[DllImport(mCodexAPI, EntryPoint = "EditExtractionProfile", CharSet = CharSet.Ansi)]
		public static extern void EditExtractionProfile(string Archive, string Profile);

		[DllImport(mCodexAPI, EntryPoint = "DeleteCompressionProfile", CharSet = CharSet.Ansi)]
		public static extern void DeleteCompressionProfile(string Archive, string Profile);

		[DllImport(mCodexAPI, EntryPoint = "DeleteExtractionProfile", CharSet = CharSet.Ansi)]
		public static extern void DeleteExtractionProfile(string Archive, string Profile);

		[DllImport(mCodexAPI, EntryPoint = "CreateMergedArchive", CharSet = CharSet.Ansi)]
		public static extern void CreateMergedArchive(string Archive, string recurseFiles, string normalFiles, string Profile);

		[DllImport(mCodexAPI, EntryPoint = "CreateSingularArchives", CharSet = CharSet.Ansi)]
		public static extern void CreateSingularArchives(string ArchiveType, string Path, string Files, string Profile);

		[DllImport(mCodexAPI, EntryPoint = "ExtractArchive", CharSet = CharSet.Ansi)]
		public static extern void ExtractArchive(string Archive, string Path, string Files, string Profile);

		[DllImport(mCodexAPI, EntryPoint = "ScanArchive", CharSet = CharSet.Ansi)]
		public static extern void ScanArchive(string Archive);

		[DllImport(mCodexAPI, EntryPoint = "InstallArchive", CharSet = CharSet.Ansi)]
		public static extern void InstallArchive(string Archive);

		[DllImport(mCodexAPI, EntryPoint = "CheckOutArchive", CharSet = CharSet.Ansi)]
		public static extern void CheckOutArchive(string Archive, string Path, string Icons);

		[DllImport(mCodexAPI, EntryPoint = "ConvertArchive", CharSet = CharSet.Ansi)]
		public static extern void ConvertArchive(string Archive, string newArchive);

		/// <summary>
		/// Prompt is marshaled as a 4-byte BOOL by default, so false arrives as 0 and true as 1.
		/// </summary>
		[DllImport(mCodexAPI, EntryPoint = "ViewUpdateArchive", CharSet = CharSet.Ansi)]
		public static extern void ViewUpdateArchive(string Archive, string Item, bool Prompt);

		[DllImport(mCodexAPI, EntryPoint = "RunArchiveTool", CharSet = CharSet.Ansi)]
		public static extern void RunArchiveTool(string Archive, string Items, string Tool);

		/// <summary>
		/// The StringBuilder's Capacity sets the size of the buffer the native side gets. The text
		/// is copied back up to the first null, and the buffer cannot grow during the call, so it
		/// must be sized before the call.
		/// </summary>
		[DllImport(mCodexAPI, EntryPoint = "GetArchiveToolsEx", CharSet = CharSet.Ansi)]
		public static extern int GetArchiveToolsEx(string Archive, StringBuilder Tools);

		[DllImport(mCodexAPI, EntryPoint = "GetArchiveToolHintsEx", CharSet = CharSet.Ansi)]
		public static extern int GetArchiveToolHintsEx(string Archive, StringBuilder Hints);

		/// <summary>
		/// The five counts are passed by reference, so values the native side writes into them are
		/// visible to the caller after the call returns.
		/// </summary>
		[DllImport(mCodexAPI, EntryPoint = "QueryArchiveFieldLength", CharSet = CharSet.Ansi)]
		public static extern int QueryArchiveFieldLength(string Archive, ref int Names, ref int pwdNames, ref int DateTimes, ref int Sizes, ref int compSizes);

		/// <summary>
		/// Takes no archive argument, so whatever fills these six buffers comes from state held
		/// inside the native library. Each StringBuilder needs its capacity set before the call.
		/// </summary>
		[DllImport(mCodexAPI, EntryPoint = "QueryArchiveEx", CharSet = CharSet.Ansi)]
		public static extern void QueryArchiveEx(StringBuilder Names, StringBuilder pwdNames, StringBuilder DateTimes, StringBuilder Sizes, StringBuilder compSizes, StringBuilder Error);

		[DllImport(mCodexAPI, EntryPoint = "GetCompressionProfilesEx", CharSet = CharSet.Ansi)]
		public static extern int GetCompressionProfilesEx(string Archive, StringBuilder Profiles);

		[DllImport(mCodexAPI, EntryPoint = "GetExtractionProfilesEx", CharSet = CharSet.Ansi)]
		public static extern int GetExtractionProfilesEx(string Archive, StringBuilder Profiles);

		[DllImport(mCodexAPI, EntryPoint = "GetSupportedArchivesEx", CharSet = CharSet.Ansi)]
		public static extern int GetSupportedArchivesEx(StringBuilder Archives);

		[DllImport(mCodexAPI, EntryPoint = "GetCompressibleArchivesEx", CharSet = CharSet.Ansi)]
		public static extern int GetCompressibleArchivesEx(StringBuilder Archives);

		[DllImport(mCodexAPI, EntryPoint = "GetExtractableArchivesEx", CharSet = CharSet.Ansi)]
		public static extern int GetExtractableArchivesEx(StringBuilder Archives);

		[DllImport(mCodexAPI, EntryPoint = "GetGenericViewerEx", CharSet = CharSet.Ansi)]
		public static extern int GetGenericViewerEx(StringBuilder Viewer);

		[DllImport(mCodexAPI, EntryPoint = "GetPlugInsEx", CharSet = CharSet.Ansi)]
		public static extern int GetPlugInsEx(StringBuilder PlugIns);

		[DllImport(mCodexAPI, EntryPoint = "GetArchivesEx", CharSet = CharSet.Ansi)]
		public static extern int GetArchivesEx(StringBuilder Archives);

		[DllImport(mCodexAPI, EntryPoint = "GetArchivesByPlugInEx", CharSet = CharSet.Ansi)]
		public static extern int GetArchivesByPlugInEx(string PlugIn, StringBuilder Archives);

		[DllImport(mCodexAPI, EntryPoint = "GetArchiveFunctionsByPlugInEx", CharSet = CharSet.Ansi)]
		public static extern int GetArchiveFunctionsByPlugInEx(string Archive, string PlugIn, StringBuilder Functions);

	}
}
