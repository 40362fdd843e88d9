/*
 * Loads a build context from a project file and the manifest it names into static fields, and
 * later releases it. InitializeBuildContext creates every list, reads the project file's sections
 * and fixed setting lines into thProjectStruct, then reads the manifest's sections into the script
 * lists. FinalizeBuildContext frees what Initialize created, so it assumes Initialize has run.
 * thProhibitedScriptFetches is created empty, and thBuildToFolder is set by neither method.
 */
using static mautomate.Unit;
using ZalnoZa.Codex;
using MSIDBWrap;
using uMIASysInfo;
using uDlgAPIIntfOp;
using mUtils;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Forms;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Windows;

namespace mautomate
{
	public class Unit
	{
		public static string thBuildToFolder;
		public static string thCurrentProjectName;
		public static TProjectStruct thProjectStruct;
		public static TStringList thScriptTypes;
		public static TStringList thScriptReferences;
		public static TStringList thScriptComments;
		public static TStringList thScriptFetches;
		public static TStringList thProhibitedScriptFetches;
		public static TStringList thDialogFiles;
		public static TStringList thSupportFiles;
		public static TStringList thGlobal;
		public static TList thGlobalLists;
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			mautomate();
		}

		public static void InitializeBuildContext(string Project)
		{
			string ManifestLocation;
			StreamReader ManifestReader;
			string Str;
			thScriptTypes = new TStringList();
			thScriptReferences = new TStringList();
			thScriptComments = new TStringList();
			thScriptFetches = new TStringList();
			thProhibitedScriptFetches = new TStringList();
			thDialogFiles = new TStringList();
			thSupportFiles = new TStringList();
			thGlobal = new TStringList();
			thGlobalLists = new TList();
			// thGlobal is also the first entry of thGlobalLists, so the global lines can be
			// reached through both.
			thGlobalLists.Add(thGlobal);
			thCurrentProjectName = Project;
			ManifestReader = new StreamReader(thCurrentProjectName);
			// The project file's first line is the manifest path, which is resolved further down.
			ManifestLocation = ManifestReader.ReadLine();
			Str = ManifestReader.ReadLine();
			// If the file ends before a "$" line, ReadLine returns null and the section ends there.
			while (Str != null && Str !=  "$" )
			{
				thDialogFiles.Add(Str);
				Str = ManifestReader.ReadLine();
			}
			Str = ManifestReader.ReadLine();
			while (Str != null && Str !=  "$" )
			{
				thSupportFiles.Add(Str);
				Str = ManifestReader.ReadLine();
			}
			// The next two sections are read only to skip them; their lines are discarded up to
			// each $.
			Str = ManifestReader.ReadLine();
			while (Str != null && Str !=  "$" )
				Str = ManifestReader.ReadLine();
			Str = ManifestReader.ReadLine();
			while (Str != null && Str !=  "$" )
				Str = ManifestReader.ReadLine();
			// From here the file holds 23 settings, one per line in a fixed order, so adding or
			// removing a line shifts every later field. BuildLayout is read through StrToInt, and
			// the three flags go through StrToBool with false as the second argument.
			thProjectStruct.BuildLayout = Elrevia.Vcl.SysUtils.Unit.StrToInt( ManifestReader.ReadLine());
			thProjectStruct.CompressProfile = ManifestReader.ReadLine();
			thProjectStruct.BuildInFolder = Elrevia.Vcl.SysUtils.Unit.StrToBool( ManifestReader.ReadLine(), false);
			thProjectStruct.BuildCustomFolder = ManifestReader.ReadLine();
			thProjectStruct.Manufacturer = ManifestReader.ReadLine();
			thProjectStruct.Name = ManifestReader.ReadLine();
			thProjectStruct.Code = ManifestReader.ReadLine();
			thProjectStruct.UpgradeCode = ManifestReader.ReadLine();
			thProjectStruct.Version = ManifestReader.ReadLine();
			thProjectStruct.Language = ManifestReader.ReadLine();
			thProjectStruct.Title = ManifestReader.ReadLine();
			thProjectStruct.Subject = ManifestReader.ReadLine();
			thProjectStruct.Author = ManifestReader.ReadLine();
			thProjectStruct.Comments = ManifestReader.ReadLine();
			thProjectStruct.Revision = ManifestReader.ReadLine();
			thProjectStruct.arPublisher = ManifestReader.ReadLine();
			thProjectStruct.arContact = ManifestReader.ReadLine();
			thProjectStruct.arHelp = ManifestReader.ReadLine();
			thProjectStruct.arUpdates = ManifestReader.ReadLine();
			thProjectStruct.arComments = ManifestReader.ReadLine();
			thProjectStruct.BuildDebug = Elrevia.Vcl.SysUtils.Unit.StrToBool( ManifestReader.ReadLine(), false);
			thProjectStruct.OutputFile = ManifestReader.ReadLine();
			thProjectStruct.AutoIncrement = Elrevia.Vcl.SysUtils.Unit.StrToBool( ManifestReader.ReadLine(), false);
			ManifestReader.Close();
			// A manifest name with no directory part is taken relative to the project file:
			// project D:\proj\app.prj and manifest scripts.man give D:\proj\scripts.man. A name
			// with any path part, even a relative one, is used as is.
			if (string.IsNullOrEmpty(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath( ManifestLocation)))
				ManifestLocation = mUtils.Unit.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath( thCurrentProjectName)) + ManifestLocation;
			Str = "";
			// The manifest sections come in a fixed order: script types, references, globals,
			// comments, fetches. A $ line is never stored.
			ManifestReader = new StreamReader(ManifestLocation);
			// Like the project file loops, these manifest loops also stop at end of file, so a missing
			// "$" just ends the section.
			while ((ManifestReader.Peek() != -1) && (Str !=  "$" ))
			{
				Str = ManifestReader.ReadLine();
				if (Str !=  "$" )
					thScriptTypes.Add(Str);
			}
			// Str is reset before each section so that the $ ending the previous section does not
			// stop this loop at once.
			Str = "";
			while ((ManifestReader.Peek() != -1) && (Str !=  "$" ))
			{
				Str = ManifestReader.ReadLine();
				if (Str !=  "$" )
					thScriptReferences.Add(Str);
			}
			Str = "";
			// This loop uses break instead of a guard, with the same effect.
			while ((ManifestReader.Peek() != -1) && (Str !=  "$" ))
			{
				Str = ManifestReader.ReadLine();
				if (Str ==  "$" )
					break;
				thGlobal.Add(Str);
			}
			Str = "";
			while ((ManifestReader.Peek() != -1) && (Str !=  "$" ))
			{
				Str = ManifestReader.ReadLine();
				if (Str !=  "$" )
					thScriptComments.Add(Str);
			}
			Str = "";
			while ((ManifestReader.Peek() != -1) && (Str !=  "$" ))
			{
				Str = ManifestReader.ReadLine();
				if (Str !=  "$" )
					thScriptFetches.Add(Str);
			}
			ManifestReader.Close();
		}

		/// <summary>
		/// Frees each list that InitializeBuildContext created; the fields are not cleared
		/// afterwards.
		/// </summary>
		public static void FinalizeBuildContext()
		{
			thScriptTypes.Free();
			thScriptReferences.Free();
			thScriptComments.Free();
			thScriptFetches.Free();
			thProhibitedScriptFetches.Free();
			thDialogFiles.Free();
			thSupportFiles.Free();
			thGlobal.Free();
			thGlobalLists.Free();
		}

		public static void mautomate()
		{
		}
	}
}
