/*
 * Reads the system check-box bitmap once at type initialization and stores the size of a single
 * check image in FCheckWidth and FCheckHeight. The static constructor first forces the units this
 * one uses to initialize, then calls CheckLst, which runs GetCheckSize.
 */
using System.Drawing;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.RTLConsts;
namespace Elrevia.Vcl.CheckLst
{
	public class Unit
	{
		/// <summary>
		/// Set by GetCheckSize during type initialization, together with FCheckHeight.
		/// </summary>
		internal static int FCheckWidth;
		internal static int FCheckHeight;
		internal static void GetCheckSize()
		{
			TBitmap OBMCheck = new TBitmap();
			try
			{
				OBMCheck.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(0, 32759);
				// The bitmap is split into a grid four images wide and three high, so each cell's
				// size is the whole size divided by those counts. For example, a 52 by 39 bitmap
				// gives 13 by 13, and integer division drops any remainder.
				FCheckWidth = OBMCheck.Width / 4;
				FCheckHeight = OBMCheck.Height / 3;
			}
			finally
			{
				// Freeing in finally releases the temporary bitmap whether or not loading
				// succeeds. An exception still leaves the static constructor, and then the type
				// fails to initialize.
				OBMCheck.Free();
			}
		}
		
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			CheckLst();
		}
		
		public static void CheckLst()
		{
			Unit.GetCheckSize();
		}
	}
}
