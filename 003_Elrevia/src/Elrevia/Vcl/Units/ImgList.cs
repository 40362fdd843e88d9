/*
 * Converts colours between TColor and 32-bit RGB values, with two special TColor values mapped to
 * reserved RGB values and back.
 */
using System.Drawing;
using System.Security;
using Elrevia.Vcl;
using static Elrevia.Vcl.Units.Graphics;
using static Elrevia.Vcl.CommCtrl.Unit;
#pragma warning disable 219, 162

namespace Elrevia.Vcl.Units
{
	public class ImgList
	{
		#region Interface

		#endregion

		#region Implementation

		internal static readonly int[] DrawingStyles = new int[] { ILD_FOCUS, ILD_SELECTED, ILD_NORMAL, ILD_TRANSPARENT };
		internal static readonly int[] Images = new int[] { 0, ILC_COLOR16 };
		internal static uint CachedComCtrlVer = 0;
		internal static bool UseImageListWriteEx = false;

		static ImgList()
		{
			InitializeImageList();
		}

		/// <summary>
		/// Resolves Value through ColorToRGB, then swaps in the two reserved codes 0xFFFFFFFF and
		/// 0xFF000000 so that GetColor can map them back.
		/// </summary>
		internal static uint GetRGBColor(TColor Value)
		{
			
			uint Result = default;
			Result = (uint)ColorToRGB(Value);
			switch (Result)
			{
				case 0x1FFFFFFF: 
				{
					Result = 0xFFFFFFFF;
					
				} break;
				case 0x20000000: 
				{
					Result = 0xFF000000;
					
				} break;
			}
			return Result;
		}
		
		/// <summary>
		/// The inverse of GetRGBColor: the two reserved codes become the special TColor values
		/// again, and any other value is cast unchanged.
		/// </summary>
		internal static TColor GetColor(uint Value)
		{
			
			TColor Result = default;
			switch (Value)
			{
				case 0xFF000000: 
				{
					Result = (TColor)0x20000000;
					
				} break;
				case 0xFFFFFFFF: 
				{
					Result = (TColor)0x1FFFFFFF;
					
				} break;
				default: 
				{
					Result = ((TColor) Value) ;
					
				} break;
			}
			return Result;
		}
		
		public static void InitializeImageList()
		{
		}
		#endregion

	} /* ImgList */

}
