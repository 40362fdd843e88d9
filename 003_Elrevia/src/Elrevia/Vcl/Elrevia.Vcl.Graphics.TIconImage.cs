/*
 * Holds the data that TIcon objects share: an Icon object, its stored bytes and a size, with
 * reference counting supplied by TSharedImage. FreeHandle drops only the Icon and keeps the bytes,
 * so the Icon can be rebuilt from them. Dispose frees both.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using HICON = System.UInt32;
using HPALETTE = System.UInt32;
using HINSTANCE = System.UInt32;
using HBRUSH = System.UInt32;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Graphics")]
	public class TIconImage : TSharedImage
	{
		/// <summary>
		/// The live icon. It is null until built from stored bytes or given by a handle or
		/// resource.
		/// </summary>
		internal System.Drawing.Icon FIcon;

		/// <summary>
		/// The stored icon bytes used for saving. They may be null while only the Icon exists.
		/// </summary>
		internal TCustomMemoryStream FMemoryImage;

		/// <summary>
		/// When zero, TIcon reports the system icon size instead.
		/// </summary>
		internal TPoint FSize;

		protected internal override void FreeHandle()
		{
			object FIconTemp;
			if (this.FIcon != null)
			{
				FIconTemp = this.FIcon;
				// FreeAndNil takes an object-typed reference, so the Icon is freed through a
				// temporary and the null result is written back.
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FIconTemp);
				this.FIcon = FIconTemp as System.Drawing.Icon;
			}
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				// Frees the stored stream and any Icon before the base clean-up. The Disposed_
				// flag makes repeat calls do nothing.
				Elrevia.Delphi.TObjectHelper.Free(this.FMemoryImage);
				if (this.FIcon != null)
				{
					Elrevia.Delphi.TObjectHelper.Free(this.FIcon);
				}
				base.Dispose();
				Disposed_ = true;
			}
		}

		static TIconImage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}

		public TIconImage()
		{
		}

		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class IconImageClassInfo : TSharedImage.SharedImageClassInfo
		{
			public static TIconImage.IconImageClassInfo Instance;

			public IconImageClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TIconImage).TypeHandle;
				this.FClassParent = TSharedImage.SharedImageClassInfo.Instance;
			}

			static IconImageClassInfo()
			{
				Instance = new TIconImage.IconImageClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIconImage).TypeHandle);
			}

			public override object CreateInstance()
			{
				return new TIconImage();
			}
		}
	}
}
