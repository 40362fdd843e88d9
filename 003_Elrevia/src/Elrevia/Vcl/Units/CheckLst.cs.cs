/*
 * Measures one checkbox glyph from the system checkbox bitmap and keeps its size in two static
 * fields. The static constructor first starts the other units' type initialization, then takes the
 * measurement once.
 */
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Designintf;
using Elrevia.Vcl.Toolsapi;
namespace Elrevia.Vcl.Units
{
	public class CheckLst 
	{
		/// <summary>
		/// Stays 0 until a measurement succeeds.
		/// </summary>
		internal static int FCheckWidth=0;
		
		internal static int FCheckHeight=0;
		
		internal static void GetCheckSize() 
		{
			TBitmap b = new TBitmap ( );
			try 
			{
				b.Handle = Windows.LoadBitmap(0, Windows.OBM_CHECKBOXES);
				// The bitmap is split as a four-by-three grid of glyphs, so a 52 by 39 bitmap
				// gives 13 by 13.
				FCheckWidth = b.Width/4;
				FCheckHeight = b.Height/3;
			}
			finally
			{
				// Runs even when loading throws, so the bitmap is always released; the sizes then
				// keep their previous values.
				b.Free();
			}
		}
		
		/// <summary>
		/// Runs the listed units' static constructors in order, so they are set up before the
		/// measurement uses them.
		/// </summary>
		static CheckLst()	{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
InitializeCheckSize();
		}
		
		/// <summary>
		/// Can be called again to measure anew.
		/// </summary>
		public static void InitializeCheckSize()	{
			GetCheckSize();
		}
	}
	
}
