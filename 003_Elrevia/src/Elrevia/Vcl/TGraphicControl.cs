/*
 * Paints a control that has no window of its own, through a canvas bound to the device context
 * that each paint message supplies. A nested class object records the type and creates instances
 * for an owner. The constructor builds the canvas and links it back to the control; disposal
 * releases capture, then frees that canvas.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

using Elrevia.Vcl.Units;



namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Controls")]
	public class TGraphicControl : TControl
	{
		[CLSCompliantAttribute(false), ComVisibleAttribute(false)]
		public class GraphicControlClass : TControl.ControlClass
		{
			public static TGraphicControl.GraphicControlClass SharedInstance;
			
			static GraphicControlClass()
			{
				SharedInstance = new TGraphicControl.GraphicControlClass();
			}
			public GraphicControlClass()
			{
				FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle;
				FClassParent = TControl.ControlClass.ard;
			}
			
			public override object CreateInstance(Component AOwner)
			{
				object instance = new TGraphicControl(AOwner);
				return instance;
			}
		}
		
		private const int WM_PAINT = 0x000F;
		
		internal TCanvas FCanvas;
		
		[MessageMethod(WM_PAINT)]
		public virtual void WMPaint(ref TWMPaint Message)
		{
			// A zero DC means no device context was supplied, so nothing is painted.
			if (Message.DC != 0)
			{
				Canvas.Lock();
				try {
					Canvas.Handle = Message.DC;
					try {
						Paint();
					} finally
					{
						// Detaching in a finally block keeps the canvas from holding the message's
						// DC after Paint returns or throws.
						Canvas.Handle = 0;
					}
				} finally
				{
					Canvas.Unlock();
				}
			}
		}
		
		
		
		protected internal virtual void Paint()
		{
		}
		
		protected internal TCanvas Canvas
		{
			get
			{
				TCanvas result;
				result = FCanvas;
				return result;
			}
		}
		
		public TGraphicControl(Component AOwner) : base(AOwner)
		{
			FCanvas = new TControlCanvas();
			(FCanvas as TControlCanvas).Control = this;
		}
		
		public override void Dispose()
		{
			// The Disposed_ flag makes repeated calls do nothing.
			if (!Disposed_)
			{
				// Capture is cleared only when this control holds it, so another control's capture
				// is left in place.
				if (object.Equals(Units.Controls.CaptureControl, this))
				{
					Elrevia.Vcl.Units.Controls.SetCaptureControl(null);
				}
				FCanvas.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
	}
}
