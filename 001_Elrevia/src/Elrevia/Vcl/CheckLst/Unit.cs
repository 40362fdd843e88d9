/*
 * Caches the pixel size of one cell of a check-box bitmap and wraps a check state plus a disabled
 * flag into one boxed object that can sit in an object slot and be read back later. The static
 * constructor first forces each listed dependency unit's type initializer to run, then calls chu,
 * which measures the bitmap once into the two static fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;

[assembly: CLSCompliant(false)]

namespace Elrevia.Vcl.CheckLst
{
	public class Unit
	{
		/// <summary>
		/// Width in pixels of one cell, filled once by GetCheckSize when this type is initialized.
		/// </summary>
		internal static int FCheckWidth;

		internal static int FCheckHeight;
		public static void chu()
		{
			GetCheckSize();
		}

		static Unit()
		{
			// Dependency units are initialized first so the bitmap and Windows helpers that
			// GetCheckSize uses are ready when chu runs at the end.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			Elrevia.Vcl.CheckLst.Unit.chu();
		}

		internal static void GetCheckSize()
		{
			Elrevia.Vcl.TBitmap checkBitmap = new Elrevia.Vcl.TBitmap();
			try
			{
				// The loaded bitmap is treated as a grid of four columns and three rows of equal
				// cells, so a 52 by 39 bitmap gives 13 by 13; integer division drops any leftover
				// pixels.
				checkBitmap.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(0, 32759);
				Elrevia.Vcl.CheckLst.Unit.FCheckWidth = checkBitmap.Width / 4;
				Elrevia.Vcl.CheckLst.Unit.FCheckHeight = checkBitmap.Height / 3;
			}
			finally
			{
				// Free runs even if loading or measuring throws, so the temporary bitmap is always
				// released; the sizes are plain ints and outlive it.
				checkBitmap.Free();
			}
		}

		internal static object MakeSaveState(Elrevia.Vcl.TCheckBoxState State, bool Disabled)
		{
			return new Elrevia.Vcl.CheckLst.TSaveStateInfo(State, Disabled);
		}

		/// <summary>
		/// The as-cast yields null for any object that is not a TSaveStateInfo, so reading the
		/// field then throws NullReferenceException; pass only objects made by MakeSaveState.
		/// </summary>
		internal static Elrevia.Vcl.TCheckBoxState GetSaveState(object AObject)
		{
			return (AObject as Elrevia.Vcl.CheckLst.TSaveStateInfo).FState;
		}

		internal static bool GetSaveDisabled(object AObject)
		{
			return (AObject as Elrevia.Vcl.CheckLst.TSaveStateInfo).FDisabled;
		}
	}
}
