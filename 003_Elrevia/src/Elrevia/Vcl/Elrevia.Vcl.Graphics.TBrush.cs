/*
 * Wraps a brush's color, style, pattern bitmap and native handle in one record that a global brush
 * manager hands out and that brushes with equal data may share. Each setter clones the current
 * record or starts from defaults, edits the copy, and passes it to SetBrushData. SetBrushData
 * trades the copy for the manager's matching resource and raises Changed only when that resource
 * differs. GetHandle builds the native brush from the record on first use, under the manager's
 * lock. Assign locks both brushes and copies the source's record in the same way.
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
	public class TBrush : TGraphicsObject
	{
		/// <summary>
		/// Edits must go to a clone because the record held in FResource may be shared with other
		/// brushes. The clone's Bitmap is cleared, so the color and style setters that start from
		/// it also drop any pattern bitmap.
		/// </summary>
		internal TBrushData GetBrushData()
		{
			TBrushData LResult;
			LResult = ((TBrushData)(this.FResource)).Clone();
			LResult.Bitmap = null;
			return LResult;
		}

		internal void SetBrushData(TBrushData BrushData)
		{
			TResData NewBrush;
			this.Lock();
			try
			{
				// The manager maps the data to a resource. If that is the resource already held,
				// nothing is stored and Changed is not raised, so a setter that changes nothing
				// stays quiet.
				NewBrush = Elrevia.Vcl.Units.Graphics.BrushManager.EnterResource(BrushData);
				if (!(object.Equals(NewBrush, this.FResource)))
				{
					this.FResource = NewBrush;
					this.Changed();
				}
			}
			finally
			{
				this.Unlock();
			}
		}

		protected internal TBitmap GetBitmap()
		{
			TBitmap LResult;
			LResult = ((TBrushData)(this.FResource)).Bitmap;
			return LResult;
		}

		protected internal void SetBitmap(TBitmap Value)
		{
			TBrushData Data;
			// Starts from default data rather than the current record, so setting a bitmap also
			// resets color and style to their defaults.
			Data = Elrevia.Vcl.Units.Graphics.DefBrushData();
			Data.Bitmap = Value;
			this.SetBrushData(Data);
		}

		protected internal TColor GetColor()
		{
			TColor LResult;
			LResult = ((TBrushData)(this.FResource)).Color;
			return LResult;
		}

		protected internal void SetColor(TColor Value)
		{
			TBrushData Data;
			Data = this.GetBrushData();
			Data.Color = Value;
			// A clear brush paints nothing, so giving it a color also switches it to solid for the
			// color to be seen.
			if (Data.Style == TBrushStyle.bsClear)
			{
				Data.Style = TBrushStyle.bsSolid;
			}
			this.SetBrushData(Data);
		}

		protected internal uint GetHandle()
		{
			uint LResult;
			TBrushData Data;
			tagLOGBRUSH LogBrush;
			Data = (TBrushData)(this.FResource);
			// The handle is tested once without the lock and again inside it, so two threads
			// cannot both create a brush for the same shared record.
			if (Data.Handle == 0)
			{
				Elrevia.Vcl.Units.Graphics.BrushManager.Lock();
				try
				{
					if (Data.Handle == 0)
					{
						if (Data.Bitmap != null)
						{
							LogBrush.lbStyle = (uint)(Elrevia.Vcl.Units.Windows.BS_PATTERN);
							// The bitmap is switched to a device-dependent handle before its
							// handle is used as the pattern.
							Data.Bitmap.HandleType = TBitmapHandleType.bmDDB;
							LogBrush.lbHatch = Data.Bitmap.Handle;
						}
						else
						{
							LogBrush.lbHatch = 0;
							switch (Data.Style)
							{
								case TBrushStyle.bsSolid:
									{
										LogBrush.lbStyle = (uint)(Elrevia.Vcl.Units.Windows.BS_SOLID);
										break;
									}

								case TBrushStyle.bsClear:
									{
										LogBrush.lbStyle = (uint)(Elrevia.Vcl.Units.Windows.BS_NULL);
										break;
									}

								default:
									{
										LogBrush.lbStyle = (uint)(Elrevia.Vcl.Units.Windows.BS_HATCHED);
										// Any style other than solid or clear is treated as a
										// hatch whose index is its offset from bsHorizontal. For
										// example, bsHorizontal itself gives index 0.
										LogBrush.lbHatch = (uint)((sbyte)(Data.Style) - (sbyte)(TBrushStyle.bsHorizontal));
										break;
									}

							}
						}
						LogBrush.lbColor = (uint)(Elrevia.Vcl.Units.Graphics.ColorToRGB(Data.Color));
						// The new handle is kept on the shared record, so every brush holding that
						// record reuses it.
						Data.BrushHandle = Elrevia.Vcl.Units.Windows.CreateBrushIndirect(ref LogBrush);
					}
				}
				finally
				{
					Elrevia.Vcl.Units.Graphics.BrushManager.Unlock();
				}
			}
			LResult = (uint)Data.Handle;
			return LResult;
		}

		protected internal void SetHandle(uint Value)
		{
			// Reading Handle calls GetHandle, so the current brush may have its native handle
			// created just to make this comparison.
			if (Value != this.Handle)
			{
				this.SetBrushData(Elrevia.Vcl.Units.Graphics.GetHandleBrushData(Value));
			}
		}

		protected internal TBrushStyle GetStyle()
		{
			TBrushStyle LResult;
			LResult = ((TBrushData)(this.FResource)).Style;
			return LResult;
		}

		protected internal void SetStyle(TBrushStyle Value)
		{
			TBrushData Data;
			Data = this.GetBrushData();
			Data.Style = Value;
			// Choosing bsClear resets the color to 16777215, which is also the Color property's
			// declared default.
			if (Data.Style == TBrushStyle.bsClear)
			{
				Data.Color = (TColor)16777215;
			}
			this.SetBrushData(Data);
		}

		public TBrush()
		{
			// A new brush starts with the manager's resource for the default brush data.
			this.FResource = Elrevia.Vcl.Units.Graphics.BrushManager.EnterResource(Elrevia.Vcl.Units.Graphics.DefBrushData());
		}

		public override void Assign(System.MarshalByRefObject Source)
		{
			if (Source is TBrush)
			{
				// This brush is locked before the source, so the source's record cannot change
				// while it is being copied.
				this.Lock();
				try
				{
					(Source as TBrush).Lock();
					try
					{
						this.SetBrushData(((TBrushData)((Source as TBrush).FResource)));
					}
					finally
					{
						(Source as TBrush).Unlock();
					}
				}
				finally
				{
					this.Unlock();
				}
			}
			else
			{
				base.Assign(Source);
			}
		}

		/// <summary>
		/// Bitmap and Handle are hidden from the designer. Color and Style are shown there with
		/// their defaults.
		/// </summary>
		[Browsable(false)]
		public TBitmap Bitmap { get { return GetBitmap();} set { SetBitmap(value);} }

		[Browsable(false)]
		public uint Handle { get { return GetHandle();} set { SetHandle(value);} }

		[Browsable(true)]
		[DefaultValue(16777215)]
		public TColor Color { get { return GetColor();} set { SetColor(value);} }

		[Browsable(true)]
		[DefaultValue((short)0)]
		public TBrushStyle Style { get { return GetStyle();} set { SetStyle(value);} }

		/// <summary>
		/// Runs the Graphics unit's class constructor first, so BrushManager exists before any
		/// brush is built.
		/// </summary>
		static TBrush()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
		}

		/// <summary>
		/// Class-reference object for TBrush. Its parent is the graphics-object class info, and
		/// CreateInstance returns a default brush.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class BrushClassInfo : TGraphicsObject.GraphicsObjectClassInfo
		{
			public static TBrush.BrushClassInfo Instance;

			public BrushClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TBrush).TypeHandle;
				this.FClassParent = TGraphicsObject.GraphicsObjectClassInfo.Instance;
			}

			static BrushClassInfo()
			{
				// The single Instance is built first, and then TBrush's own static setup is
				// forced.
				Instance = new TBrush.BrushClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBrush).TypeHandle);
			}

			public override object CreateInstance()
			{
				return new TBrush();
			}
		}
	}
}
