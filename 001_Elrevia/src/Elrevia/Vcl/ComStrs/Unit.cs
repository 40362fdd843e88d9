/*
 * Declares a set of string constants, each tagged with TResourceKeyString, whose value is the
 * namespace Elrevia.Vcl.ComStrs, a colon and the constant's own name. The static constructor makes
 * sure the Elrevia.Delphi.System unit is initialized before this class is used, then calls the
 * empty cgx method. No shown method reads the constants themselves.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.RTLConsts;

namespace Elrevia.Vcl.ComStrs
{
	public partial class Unit
	{
		/// <summary>
		/// Each key is "Elrevia.Vcl.ComStrs:" followed by the exact field name, so sTabFailClear
		/// holds "Elrevia.Vcl.ComStrs:sTabFailClear". When adding or renaming a key, change the
		/// field and its string together and keep the attribute on it, so that every key keeps this
		/// pattern.
		/// </summary>
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sTabFailClear = "Elrevia.Vcl.ComStrs:sTabFailClear";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sTabFailDelete = "Elrevia.Vcl.ComStrs:sTabFailDelete";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sTabFailRetrieve = "Elrevia.Vcl.ComStrs:sTabFailRetrieve";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sTabFailGetObject = "Elrevia.Vcl.ComStrs:sTabFailGetObject";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sTabFailSet = "Elrevia.Vcl.ComStrs:sTabFailSet";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sTabFailSetObject = "Elrevia.Vcl.ComStrs:sTabFailSetObject";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sTabMustBeMultiLine = "Elrevia.Vcl.ComStrs:sTabMustBeMultiLine";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sInvalidLevel = "Elrevia.Vcl.ComStrs:sInvalidLevel";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sInvalidLevelEx = "Elrevia.Vcl.ComStrs:sInvalidLevelEx";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sInvalidIndex = "Elrevia.Vcl.ComStrs:sInvalidIndex";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sInsertError = "Elrevia.Vcl.ComStrs:sInsertError";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sInvalidOwner = "Elrevia.Vcl.ComStrs:sInvalidOwner";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sUnableToCreateColumn = "Elrevia.Vcl.ComStrs:sUnableToCreateColumn";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sUnableToCreateItem = "Elrevia.Vcl.ComStrs:sUnableToCreateItem";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sRichEditInsertError = "Elrevia.Vcl.ComStrs:sRichEditInsertError";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sRichEditLoadFail = "Elrevia.Vcl.ComStrs:sRichEditLoadFail";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sRichEditSaveFail = "Elrevia.Vcl.ComStrs:sRichEditSaveFail";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sTooManyPanels = "Elrevia.Vcl.ComStrs:sTooManyPanels";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sHKError = "Elrevia.Vcl.ComStrs:sHKError";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sHKInvalid = "Elrevia.Vcl.ComStrs:sHKInvalid";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sHKInvalidWindow = "Elrevia.Vcl.ComStrs:sHKInvalidWindow";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sHKAssigned = "Elrevia.Vcl.ComStrs:sHKAssigned";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sUDAssociated = "Elrevia.Vcl.ComStrs:sUDAssociated";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sPageIndexError = "Elrevia.Vcl.ComStrs:sPageIndexError";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sInvalidComCtl32 = "Elrevia.Vcl.ComStrs:sInvalidComCtl32";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sDateTimeMax = "Elrevia.Vcl.ComStrs:sDateTimeMax";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sDateTimeMin = "Elrevia.Vcl.ComStrs:sDateTimeMin";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sNeedAllowNone = "Elrevia.Vcl.ComStrs:sNeedAllowNone";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sFailSetCalDateTime = "Elrevia.Vcl.ComStrs:sFailSetCalDateTime";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sFailSetCalMaxSelRange = "Elrevia.Vcl.ComStrs:sFailSetCalMaxSelRange";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sFailSetCalMinMaxRange = "Elrevia.Vcl.ComStrs:sFailSetCalMinMaxRange";
		
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sCalRangeNeedsMultiSelect = "Elrevia.Vcl.ComStrs:sCalRangeNeedsMultiSelect";
		
		/// <summary>
		/// The lower-case "set" in this field name appears in its value too, so the key string
		/// still equals "Elrevia.Vcl.ComStrs:" plus the field name.
		/// </summary>
		[Elrevia.Delphi.System.TResourceKeyString]
		public const string sFailsetCalSelRange = "Elrevia.Vcl.ComStrs:sFailsetCalSelRange";
		
		/// <summary>
		/// Runs once, on the first use of this class. Because the keys above are const, their
		/// values are compiled into the code that uses them, so reading a key does not start this
		/// constructor.
		/// </summary>
		static Unit()
		{
			// RunClassConstructor runs the System unit's static constructor only if it has not run
			// yet. This puts that unit's initialization before this class's without repeating it.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			// cgx is called only after the dependency is initialized. Its body is empty, so this
			// call has no effect.
			cgx();
		}
		
		
		
		/// <summary>
		/// Empty public method called from the static constructor. Code placed here would run once,
		/// after the System unit is initialized, and could also be run again by any direct caller.
		/// </summary>
		public static void cgx()
		{
		}
	}
}
