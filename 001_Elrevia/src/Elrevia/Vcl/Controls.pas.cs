/*
 * Paints a control through its own canvas when a paint message brings a nonzero device context.
 * WMPaint locks the canvas, attaches that context, calls the overridable Paint, then detaches and
 * unlocks in reverse order, even when Paint throws. Dispose releases capture, frees the canvas and
 * runs its cleanup once.
 */
using System;
using Elrevia.Vcl;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl {
	// TGraphicControl -----------------------------------------------------------

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Controls")]
	public partial class TGraphicControl : TControl {
		protected internal TCanvas Canvas {
			get {
				var Result = FCanvas;
				return Result;
			}
		}

		// WM_PAINT
		[MessageMethod(15)]
		public virtual void WMPaint(ref TWMPaint Message) {
			// A zero context leaves nothing to draw on, so the message is ignored.
			if (Message.DC != 0) {
				Canvas.Lock();
				try {
					Canvas.Handle = Message.DC;
					try {
						Paint();
					}
					finally {
						// Detaching in finally stops the canvas from keeping a context that is
						// valid only for this message.
						Canvas.Handle = 0;
					}
				}
				finally {
					Canvas.Unlock();
				}
			}
		}

		protected internal virtual void Paint() {
		}

		public TGraphicControl(System.ComponentModel.Component AOwner)
			: base(AOwner) {
			FCanvas = new TControlCanvas();
			((TControlCanvas)FCanvas).Control = this;
		}

		public override void Dispose() {
			if (!Disposed_) {
				// Clears the global capture so it does not keep pointing at this disposed control.
				if (object.Equals(Elrevia.Vcl.Units.Controls.CaptureControl, this))
					Elrevia.Vcl.Units.Controls.SetCaptureControl(null);
				FCanvas.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		static TGraphicControl() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
		}

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class vh : od {
			public static vh bvk;

			public vh() {
				FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle;
				FClassParent = od.bot;
			}

			static vh() {
				// This shared instance is built on the first use of the nested class.
				bvk = new vh();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGraphicControl).TypeHandle);
			}

			public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				var Result = new TGraphicControl(AOwner);
				return Result;
			}
		}

		internal TCanvas FCanvas;
	}
}
