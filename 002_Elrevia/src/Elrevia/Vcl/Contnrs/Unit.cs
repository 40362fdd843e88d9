/*
 * Holds a shared static byte table and a static constructor that makes the units it depends on
 * initialize before bez runs.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.UITypes;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Math;
using Elrevia.Vcl.RTLConsts;
namespace Elrevia.Vcl.Contnrs
{
	public class Unit
	{
		/// <summary>
		/// Eight entries, each one less than a power of two, from 1 up to 255.
		/// </summary>
		internal static readonly byte[] cBucketMasks = new byte[] { 1, 3, 7, 15, 31, 63, 127, 255 };

		static Unit()
		{
			// Runs these units' static constructors in this order before bez; a constructor that
			// has already run is not run again.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.System.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SysUtils.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			bez();
		}

		public static void bez()
		{
		}
	}
}
