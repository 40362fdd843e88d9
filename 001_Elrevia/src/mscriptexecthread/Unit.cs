/*
 * Holds process-wide static fields that describe a plug-in run and its progress, plus a progress
 * callback. The callback records the latest position and text and reports whether work may go on,
 * based on the shared cancel flag.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Graphics;
using mextend;

namespace mscriptexecthread
{
	public class Unit
	{
		public static string thPlugDLL;

		public static string thVariables;

		public static string thState;

		public static bool thCancelled;

		public static int thPrimaryWindowHandle;

		public static int thi;

		public static string ths;

		public static bool thFinished;

		public static int thProgress;

		public static string thProgressText;
		public static void mscriptexecthread()
		{
		}

		/// <summary>
		/// Position and text are stored on every call; the result turns false once thCancelled is
		/// set, which a caller can treat as a request to stop.
		/// </summary>
		internal static bool PlugProgress(int Position, string Text)
		{
			thProgress = Position;
			thProgressText = Text;
			return !thCancelled;
		}

		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			// mextend's initializer is run here so the units it depends on are initialized before
			// this one finishes.
			RuntimeHelpers.RunClassConstructor(typeof(mextend.Unit).TypeHandle);
			mscriptexecthread();
		}
	}
}
