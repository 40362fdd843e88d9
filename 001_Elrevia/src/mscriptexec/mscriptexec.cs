/*
 * Keeps three parallel string lists, Components, ComponentHints and Selections, that share one
 * index per component path, with paths matched case-insensitively and selections stored as "TRUE"
 * or "FALSE" text. It also expands $name$ placeholders from Variables, a flat list of alternating
 * names and values, and reads dotted number strings one part at a time. RunScript sets a make
 * context before the run and restores the edit context in a finally block.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace mscriptexec
{
	namespace Units
	{
		#region mscriptexec
		public partial class mscriptexec
		{
			/// <summary>
			/// A linear scan that returns the zero-based index of the first case-insensitive match,
			/// or -1 if none; for example, Components ["A","b"] with Path "B" gives 1, and a null
			/// Path matches an empty entry.
			/// </summary>
			public static int GetComponentIndex(string Path)
			{int Result;
				int i;													//Integer
				i = -1;
				for (int n = 1; n <= Components.Count; n++){
					if ((Path ?? "").ToUpper() == (Components.get_Strings(n - 1) ?? "").ToUpper())
					{
						i = n - 1;
						break;
					}
				}
				Result = i;
				return Result;
			}
			public static void AddComponent(string Path, string Hint, bool Selected)
			{
				// ComponentHints can be shorter than Components, so it is padded with empty
				// strings until the component's index exists before set_Strings writes there.
				if (IsComponentDefined(Path)) while (ComponentHints.Count - 1 < GetComponentIndex(Path)) ComponentHints.Add("");
				if (IsComponentDefined(Path))
				{
					ComponentHints.set_Strings(GetComponentIndex(Path),Hint);
				}
				else
				{
					// A new path is appended to all three lists in the same call, which keeps
					// their indexes aligned.
					Components.Add(Path);
					ComponentHints.Add(Hint);
					if (Selected)
					{
						Selections.Add("TRUE");
					}
					else
					{
						Selections.Add("FALSE");
					}
				}
			}
			public static void SetSelection(string Path, bool Selected)
			{
				if (GetComponentIndex(Path) != -1)
				{
					if (Selected)
					{
						Selections.set_Strings(GetComponentIndex(Path),"TRUE");
					}
					else
					{
						Selections.set_Strings(GetComponentIndex(Path),"FALSE");
					}
				}
			}
			public static bool GetSelection(string Path)
			{bool Result;
				Result = false;
				if (GetComponentIndex(Path) != -1)
				{
					// StrToBool counts "TRUE" in any case, or the exact text "-1", as true.
					Result = StrToBool(Selections.get_Strings(GetComponentIndex(Path))) == true;
				}
				return Result;
			}
			public static void RemoveComponent(string Path)
			{
				int Index = GetComponentIndex(Path);
				if (Index != -1)
				{
					Selections.Delete(Index);
					Components.Delete(Index);
					// This guard is needed because the hints list may hold fewer entries than
					// Components.
					if (Index < ComponentHints.Count) ComponentHints.Delete(Index);
				}
			}
			public static void ClearComponents()
			{
				Components.Clear();
				Selections.Clear();
				ComponentHints.Clear();
			}
			public static string GetDialogResourcePath(string ScriptName)
			{string Result;
				// No separator is inserted, so "Setup" becomes PROJDIR followed by "Setup.dfm".
				Result = mUtils.Units.mUtils.PROJDIR + ScriptName + ".dfm";
				return Result;
			}
			public static string BoolToStr(bool Value)
			{string Result;
				if (Value)
				{
					Result = "TRUE";
				}
				else
				{
					Result = "FALSE";
				}
				return Result;
			}
			public static bool StrToBool(string Value)
			{bool Result;
				// A null Value compares as empty, so it gives false.
				if ((Value ?? "").ToUpper() == "TRUE" || Value == "-1")
				{
					Result = true;
				}
				else
				{
					Result = false;
				}
				return Result;
			}
			public static string ResolveVariable(string Variable)
			{string Result;
				// If Variable's string-variable value is non-empty, that value is used as the
				// variable name in its place.
				if (!string.IsNullOrEmpty(GetStringVar(Variable))) Variable = GetStringVar(Variable);
				if (!IsVarDefined(Variable))
				{
					Result = "";
				}
				else
				{
					Result = GetVariable(Variable);
					Result = SubstituteVariables(Result);
				}
				return Result;
			}
			public static string SubstituteVariables(string Literal, int Depth = 0)
			{string Result;
				Elrevia.Vcl.Units.Windows.SetFileApisToANSI();
				string literal;								//String
				literal = SingleLineToMultiLine(Literal);
				// An even index holds a name and the next index holds its value; for example,
				// ["DIR","C:\x"] turns "$dir$" into "C:\x", ignoring case.
				for (int n = 1; n <= Variables.Count; n++){
					if (((n - 1) % 2) == 0) literal = SysUtils.StringReplace(literal,"$" + Variables.get_Strings(n - 1) + "$",Variables.get_Strings(n),(TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase));
				}
				// Recurses while "$" remains and the pass changed something, so values containing
				// further placeholders get expanded; an unchanged pass stops the recursion, and so
				// does one pass per variable, as a chain of placeholders that ends needs no more.
				if (Elrevia.Delphi.Units.System.Pos("$",literal) != 0 && Literal != literal && Depth < Variables.Count / 2) literal = SubstituteVariables(literal, Depth + 1);
				Result = literal;
				return Result;
			}
			/// <summary>
			/// This takes the integer before the first dot and removes it and the dot from From;
			/// for example, "1.2.3" returns 1 and leaves "2.3". A part with no dot is parsed whole,
			/// with 0 on failure, and then From is emptied.
			/// </summary>
			internal static int GetNextNumber(ref string From)
			{int Result;
				if (string.IsNullOrEmpty(From))
				{
					Result = 0;
				}
				else
				{
					if (Elrevia.Delphi.Units.System.Pos(".",From) == 0)
					{
						try
						{
							Result = SysUtils.StrToInt(From);
						}catch(System.Exception){
							Result = 0;
						}
						From = "";
					}
					else
					{
						Result = SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(From,1,Elrevia.Delphi.Units.System.Pos(".",From) - 1));
						Elrevia.Delphi.Units.System.Delete(ref From,1,Elrevia.Delphi.Units.System.Pos(".",From));
					}
				}
				return Result;
			}
			public static void RunScript(Elrevia.Vcl.TStrings Types, Elrevia.Vcl.TStrings References, Elrevia.Vcl.TStrings Comments, Elrevia.Vcl.TStrings Webs, Elrevia.Vcl.TList Derefs, TRunScriptCallback Callback, string MSIFile)
			{Elrevia.Vcl.TList Derefs2 = null;
				string EditContextBackup = null;
				try{
					// SetMakeContext fills Derefs2 and EditContextBackup, and Derefs2 is what the
					// run receives in place of Derefs.
					SetMakeContext(Derefs, Types, References, Comments, mui.Units.mui.ProjectStruct.Conditionals, ref Derefs2, ref EditContextBackup, mui.Units.mui.ProjectStruct.BuildLayout);
					RunScriptEx(Types, References, Comments, Webs, Derefs2, Callback, MSIFile);
				} finally {
					// This runs even when RunScriptEx throws, so Types returns to its edit
					// context.
					SetEditContext(Derefs2, Types);
				}
			}
			internal static void FinishScript(ref ScriptRunState Context, bool PlaySound)
			{
				// Clearing activeText after the close means a second call will not try to close
				// the file again, and errors from CloseFile are ignored.
				if (!string.IsNullOrEmpty(Context.activeText))
				{
					try
					{
						Elrevia.Delphi.Units.System.CloseFile(Context.inText);
					}catch(System.Exception){}
					Context.activeText = "";
				}
				uDlgAPIIntfOp.Units.uDlgAPIIntfOp.FinalizeDlgAPI();
				Context.WizardHandles.Free();
				Context.ParameterCache.Free();
				Context.ParameterCacheRelay.Free();
				if (PlaySound)
				{
					Elrevia.Vcl.Units.MMSystem.PlaySound(mUtils.Units.mUtils.EXEDIR + @"audio\process_stopped.wav",0,131073);
				}
			}
		}
		#endregion
	}
}
