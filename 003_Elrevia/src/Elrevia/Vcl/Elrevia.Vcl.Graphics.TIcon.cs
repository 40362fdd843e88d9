/*
 * An icon graphic whose data lives in a reference-counted TIconImage, which several TIcon objects
 * can share after Assign. The image may hold a System.Drawing.Icon, stored icon bytes, or both.
 * HandleNeeded builds the Icon from the bytes when a handle is wanted, and ImageNeeded builds the
 * bytes from the Icon when saving. NewImage puts a fresh private image in place of the current one
 * and releases the old one. Loading from handles, resources and streams all goes through NewImage.
 * Size can be requested only before an Icon exists, and clipboard transfer always raises an error.
 */
using System;
using System.ComponentModel;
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
	public class TIcon : TGraphic, IDisposable
	{
		/// <summary>
		/// The image this icon references. The constructor takes one reference on it, and Dispose,
		/// Assign and NewImage release that reference.
		/// </summary>
		internal TIconImage FImage;

		/// <summary>
		/// Records the width and height requested through SetWidth and SetHeight while no Icon is
		/// loaded.
		/// </summary>
		internal TPoint FRequestedSize;

		protected internal bool Disposed_;

		internal uint GetHandle()
		{
			uint LResult;
			// Builds the Icon from stored bytes if needed. The result is 0 when the image holds
			// neither an Icon nor bytes.
			this.HandleNeeded();
			if (this.FImage.FIcon != null)
			{
				LResult = Elrevia.Vcl.Units.Graphics.IconToHandle(this.FImage.FIcon);
			}
			else
			{
				LResult = 0;
			}
			return LResult;
		}

		internal void HandleNeeded()
		{
			TIconImage Image;
			Image = this.FImage;
			if ((Image.FIcon == null) && (Image.FMemoryImage != null))
			{
				// Rewinds the stream, since an earlier read or write may have left it at the end.
				Image.FMemoryImage.Position = 0;
				// A stored type of 0 gives the stock icon and 1 parses the bytes as an icon. Any
				// other value raises InvalidIcon.
				switch (Elrevia.Vcl.Units.Graphics.GetStoredIconType(Image.FMemoryImage))
				{
					case 0:
						{
							Image.FIcon = Elrevia.Vcl.Units.Graphics.HandleToIcon(Elrevia.Vcl.Units.Graphics.StockIcon);
							break;
						}

					case 1:
						{
							// Only the first Size bytes of the buffer are given to the Icon
							// parser.
							Image.FIcon = new System.Drawing.Icon(new System.IO.MemoryStream(Image.FMemoryImage.Memory, 0, (int)Image.FMemoryImage.Size));
							break;
						}

					default:
						{
							Elrevia.Vcl.Units.Graphics.InvalidIcon();
							break;
						}

				}
			}
		}

		internal void ImageNeeded()
		{
			TIconImage Image;
			TMemoryStream MemImg;
			Image = this.FImage;
			if (Image.FMemoryImage == null)
			{
				// An image with no bytes and no live Icon has nothing to save, so it raises
				// InvalidIcon.
				if ((Image.FIcon == null) || (Image.FIcon != null && Image.FIcon.Handle == System.IntPtr.Zero))
				{
					Elrevia.Vcl.Units.Graphics.InvalidIcon();
				}
				MemImg = new TMemoryStream();
				try
				{
					// For the stock icon it writes three 2-byte zero values, six bytes in all,
					// instead of real icon data.
					if (this.GetHandle() == Elrevia.Vcl.Units.Graphics.StockIcon)
					{
						MemImg.WriteBuffer((sbyte)0, 2);
						MemImg.WriteBuffer((sbyte)0, 2);
						MemImg.WriteBuffer((sbyte)0, 2);
					}
					else
					{
						{ System.IO.MemoryStream S = new System.IO.MemoryStream(); Image.FIcon.Save(S); MemImg.WriteBuffer(S.ToArray(), (int)S.Length); }
					}
				}
				catch (System.Exception E)
				{
					// The exception is recorded, with a RuntimeWrappedException unwrapped, the
					// half-written stream is freed, and the exception is rethrown.
					Elrevia.Delphi.Units.System.ExceptObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
					MemImg.Free();
					throw;
				}
				// The stream is attached only after a successful write, so the image never keeps a
				// partial image.
				Image.FMemoryImage = MemImg;
			}
		}

		/// <summary>
		/// The new image takes ownership of the given Icon and stream. If building it fails, it is
		/// freed and the current image stays. Its FSize is left at zero, so width and height fall
		/// back to the system icon size.
		/// </summary>
		internal void NewImage(System.Drawing.Icon NewIcon, TMemoryStream NewImage)
		{
			TIconImage LImage;
			LImage = new TIconImage();
			try
			{
				LImage.FIcon = NewIcon;
				LImage.FMemoryImage = NewImage;
			}
			catch (System.Exception E)
			{
				Elrevia.Delphi.Units.System.ExceptObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
				LImage.Free();
				throw;
			}
			// The new image is referenced before the old one is released. Other TIcons sharing the
			// old image keep it alive.
			LImage.Reference();
			this.FImage.Release();
			this.FImage = LImage;
		}

		internal void SetHandle(uint Value)
		{
			// A zero handle empties the icon. Any other handle is wrapped as an Icon without
			// stored bytes.
			if (Value == 0)
			{
				this.NewImage(null, null);
			}
			else
			{
				this.NewImage(Elrevia.Vcl.Units.Graphics.HandleToIcon(Value), null);
			}
			base.Changed(this);
		}

		protected internal override void Draw(TCanvas ACanvas, TRect Rect)
		{
			ACanvas.RequiredState(TCanvasState.csHandleValid);
			// Only the rectangle's top-left corner is used. Zero width and height leave the sizing
			// to DrawIconEx.
			Elrevia.Vcl.Units.Windows.DrawIconEx(ACanvas.FHandle, Rect.Left, Rect.Top, this.Handle, 0, 0, 0, 0, Elrevia.Vcl.Units.Windows.DI_NORMAL);
		}

		protected internal override bool GetEmpty()
		{
			bool LResult;
			TIconImage Image;
			Image = this.FImage;
			// The icon is empty only when it has neither a live Icon nor stored bytes.
			LResult = (Image.FIcon == null) && (Image.FMemoryImage == null);
			return LResult;
		}

		protected internal override int GetHeight()
		{
			int LResult;
			// A zero size falls back to the system icon metrics.
			LResult = this.FImage.FSize.Y;
			if (LResult == 0)
			{
				LResult = Elrevia.Vcl.Units.Windows.GetSystemMetrics(Elrevia.Vcl.Units.Windows.SM_CYICON);
			}
			return LResult;
		}

		protected internal override int GetWidth()
		{
			int LResult;
			LResult = this.FImage.FSize.X;
			if (LResult == 0)
			{
				LResult = Elrevia.Vcl.Units.Windows.GetSystemMetrics(Elrevia.Vcl.Units.Windows.SM_CXICON);
			}
			return LResult;
		}

		/// <summary>
		/// Height can be requested only while no Icon is loaded. Otherwise it raises the
		/// SChangeIconSize error.
		/// </summary>
		protected internal override void SetHeight(int Value)
		{
			if (this.FImage.FIcon == null)
			{
				this.FRequestedSize.Y = Value;
			}
			else
			{
				Elrevia.Vcl.Units.Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SChangeIconSize"));
			}
		}

		/// <summary>
		/// Ignored, because icons are always transparent. The constructor sets FTransparent to
		/// true.
		/// </summary>
		protected internal override void SetTransparent(bool Value)
		{
		}

		protected internal override void SetWidth(int Value)
		{
			if (this.FImage.FIcon == null)
			{
				this.FRequestedSize.X = Value;
			}
			else
			{
				Elrevia.Vcl.Units.Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SChangeIconSize"));
			}
		}

		public TIcon()
		{
			this.FTransparent = true;
			this.FImage = new TIconImage();
			this.FImage.Reference();
		}

		/// <summary>
		/// Releases the shared image once. The Disposed_ flag stops a second call from releasing it
		/// again.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				this.FImage.Release();
				Disposed_ = true;
			}
		}

		public override void Assign(System.MarshalByRefObject Source)
		{
			// A null source empties the icon. A TIcon source makes this icon share the source's
			// image.
			if ((Source == null) || (Source is TIcon))
			{
				if (Source != null)
				{
					(Source as TIcon).FImage.Reference();
					// The source's image is referenced before this icon's image is released.
					// Assigning an icon to itself therefore moves the count from 1 to 2 and back
					// to 1, and never lets it reach 0.
					this.FImage.Release();
					this.FImage = (Source as TIcon).FImage;
				}
				else
				{
					this.NewImage(null, null);
				}
				base.Changed(this);
			}
			else
			{
				base.Assign(Source);
			}
		}

		public bool HandleAllocated()
		{
			bool LResult;
			// Reports whether a live Icon with a non-zero handle exists. Unlike Handle, it never
			// builds one from stored bytes.
			LResult = !(this.FImage == null) && !(this.FImage.FIcon == null) && this.FImage.FIcon.Handle != System.IntPtr.Zero;
			return LResult;
		}

		public override void LoadFromClipboardFormat(ushort AFormat, int AData, uint APalette)
		{
			Elrevia.Vcl.Units.Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SIconToClipboard"));
		}

		public void LoadFromResourceName(string ResName, string BaseName, System.Reflection.Assembly ResourceAssembly, System.Globalization.CultureInfo Culture = null)
		{
			System.Resources.ResourceManager Resources;
			Resources = new System.Resources.ResourceManager(BaseName, ResourceAssembly);
			// A missing resource, or one that is not an Icon, becomes null and empties the icon.
			// Unlike SetHandle, these resource loaders raise no Changed notification.
			this.NewImage(Resources.GetObject(ResName, Culture) as System.Drawing.Icon, null);
		}

		public void LoadFromResourceName(string ResName, string BaseName, System.Reflection.Assembly ResourceAssembly, System.Type ResourceSet, System.Globalization.CultureInfo Culture = null)
		{
			System.Resources.ResourceManager Resources;
			Resources = new System.Resources.ResourceManager(BaseName, ResourceAssembly, ResourceSet);
			this.NewImage(Resources.GetObject(ResName, Culture) as System.Drawing.Icon, null);
		}

		public void LoadFromResourceName(string ResName, System.Type AType, System.Globalization.CultureInfo Culture = null)
		{
			System.Resources.ResourceManager Resources;
			Resources = new System.Resources.ResourceManager(AType);
			this.NewImage(Resources.GetObject(ResName, Culture) as System.Drawing.Icon, null);
		}

		public void LoadFromResourceName(int Instance, string ResName)
		{
			// The handle from LoadIcon goes through SetHandle, so the image is replaced and
			// Changed is raised.
			this.SetHandle(Elrevia.Vcl.Units.Windows.LoadIcon((uint)Instance, ResName));
		}

		public void LoadFromResourceID(int Instance, int ResID)
		{
			this.SetHandle(Elrevia.Vcl.Units.Windows.LoadIcon((uint)Instance, ResID));
		}

		public override void LoadFromStream(TStream Stream)
		{
			TMemoryStream TheStream = new TMemoryStream();
			try
			{
				// Copies only the bytes from the stream's current position to its end. For
				// example, a size of 1000 at position 200 copies 800 bytes.
				TheStream.SetSize(Stream.Size - Stream.Position);
				Stream.ReadBuffer(TheStream.Memory, (int)TheStream.Size);
				// Types 0 and 1 are accepted. Anything higher raises InvalidIcon, and the copy is
				// then freed in the catch block.
				if (Elrevia.Vcl.Units.Graphics.GetStoredIconType(TheStream) >= 2)
				{
					Elrevia.Vcl.Units.Graphics.InvalidIcon();
				}
				// Ownership of the copied stream passes to the new image.
				this.NewImage(null, TheStream);
			}
			catch (System.Exception E)
			{
				Elrevia.Delphi.Units.System.ExceptObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
				TheStream.Free();
				throw;
			}
			base.Changed(this);
		}

		public uint ReleaseHandle()
		{
			uint LResult;
			TIconImage Img;
			this.HandleNeeded();
			Img = this.FImage;
			// When the image is shared, the Icon is first cloned into a private image, so the
			// other icons keep theirs. The clone has no stored bytes, so this icon is left empty
			// afterwards.
			if (Img.FRefCount > 1)
			{
				this.NewImage(Img.FIcon.Clone() as System.Drawing.Icon, null);
				Img = this.FImage;
			}
			// The caller gets its own copy of the handle, made before this icon's Icon is freed.
			LResult = Elrevia.Vcl.Units.Windows.CopyIcon(Elrevia.Vcl.Units.Graphics.IconToHandle(Img.FIcon));
			Elrevia.Delphi.TObjectHelper.Free(Img.FIcon);
			Img.FIcon = null;
			base.Changed(this);
			return LResult;
		}

		public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, ref uint APalette)
		{
			Elrevia.Vcl.Units.Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SIconToClipboard"));
		}

		public override void SaveToStream(TStream Stream)
		{
			TCustomMemoryStream Stm;
			this.ImageNeeded();
			// ImageNeeded has ensured stored bytes exist, and all Size bytes of them are written.
			Stm = this.FImage.FMemoryImage;
			Stream.WriteBuffer(Stm.Memory, (int)Stm.Size);
		}

		[Browsable(false)]
		public System.UInt32 Handle { get { return GetHandle();} set { SetHandle(value);} }

		static TIcon()
		{
			// Runs the Graphics unit's class constructor before any icon is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}

		/// <summary>
		/// Class-reference object for TIcon. Its parent is the graphic class info, and
		/// CreateInstance returns an empty icon.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class IconClassInfo : TGraphic.GraphicClassInfo
		{
			public static TIcon.IconClassInfo Instance;

			public IconClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TIcon).TypeHandle;
				this.FClassParent = TGraphic.GraphicClassInfo.Instance;
			}

			static IconClassInfo()
			{
				Instance = new TIcon.IconClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIcon).TypeHandle);
			}

			public override object CreateInstance()
			{
				return new TIcon();
			}
		}
	}
}
