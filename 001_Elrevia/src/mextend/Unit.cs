/*
 * Binds to the native mext.dll plug-in entry points and wraps the two that return text in a
 * two-call pattern: the first call passes a null buffer and returns the needed length, the wrapper
 * allocates a StringBuilder of that length plus one, and the second call fills it. String
 * arguments are marshalled as ANSI.
 */
using System;
using System.Windows.Forms;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Vcl.Windows;

namespace mextend
{
	public class Unit
	{
		public const string mext = "mext.dll";

		[DllImport("mext.dll", CharSet = CharSet.Ansi, EntryPoint = "ext_Plug_AboutPlug")]
		public static extern void Plug_AboutPlug(string DLL, int Window);

		[DllImport("mext.dll", CharSet = CharSet.Ansi, EntryPoint = "ext_Plug_RunTime")]
		public static extern int ext_Plug_RunTime(int Window, string DLL, string Variables, string State, TPlugProgressIndicator Progress, ref int Return, StringBuilder NewVariables);

		/// <summary>
		/// Return is passed through both native calls, so it ends up holding whatever the second
		/// call wrote. The result is the length from the first call; for example 20 gives a
		/// 21-character buffer, leaving room for a terminating null.
		/// </summary>
		public static int Plug_RunTime(int Window, string DLL, string Variables, string State, TPlugProgressIndicator Progress, ref int Return, ref string NewVariables)
		{
			StringBuilder buffer;
			int length = ext_Plug_RunTime(Window, DLL, Variables, State, Progress, ref Return, null);
			buffer = new StringBuilder(length + 1);
			ext_Plug_RunTime(Window, DLL, Variables, State, Progress, ref Return, buffer);
			NewVariables = buffer.ToString();
			Elrevia.Delphi.System.TObjectHelper.Free(buffer);
			return length;
		}

		[DllImport("mext.dll", CharSet = CharSet.Ansi, EntryPoint = "ext_Plug_CompileTime")]
		public static extern int Plug_CompileTime(string DLL, int MSIHandle, string State, string BuildPath, bool Build, ref bool Fetch);

		[DllImport("mext.dll", CharSet = CharSet.Ansi, EntryPoint = "ext_Plug_DesignTime")]
		public static extern int ext_Plug_DesignTime(string DLL, int Window, string State, StringBuilder NewState);

		public static int Plug_DesignTime(string DLL, int Window, string State, ref string NewState)
		{
			StringBuilder buffer;
			int length;
			// An empty State is sent as null on the measuring call, while the filling call passes
			// State itself.
			if (Elrevia.Delphi.System.Unit.WStrCmp(State, "") == 0)
			{
				length = ext_Plug_DesignTime(DLL, Window, null, null);
			}
			else
			{
				length = ext_Plug_DesignTime(DLL, Window, State, null);
			}
			// A -1 from the measuring call skips the second call and leaves NewState unchanged;
			// the -1 is still returned to the caller.
			if (length != (-1))
			{
				buffer = new StringBuilder(length + 1);
				ext_Plug_DesignTime(DLL, Window, State, buffer);
				NewState = buffer.ToString();
				Elrevia.Delphi.System.TObjectHelper.Free(buffer);
			}
			return length;
		}
		public static void mextend()
		{
		}

		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			mextend();
		}
	}
}
