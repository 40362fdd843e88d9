namespace Elrevia.Vcl {
	#region Связанные усилия
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl;
	#endregion

	#region TGraphicControl

	/// <summary>
	///  Родитель элементов графического управления.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Controls")]
	public class TGraphicControl : TControl {
		internal TCanvas FCanvas;

		/// <summary>
		///  обработчик события WM_PAINT
		/// </summary>
		[MessageMethod((int)Msgs.WM_PAINT)]
		public virtual void WMPaint(ref TWMPaint Message) {
			// A WM_PAINT without a device context is ignored, so Paint never runs against a canvas
			// with no handle.
			if (Message.DC != 0) {
				// The canvas is locked before the handle is assigned, and it is unlocked only
				// after the handle is cleared again.
				Canvas.Lock();
				try {
					Canvas.Handle = Message.DC;
					try {
						Paint();
					} finally {
						// Clearing the handle in finally keeps the canvas from holding on to the
						// system's paint device context, even when Paint throws.
						Canvas.Handle = 0;
					}
				} finally {
					Canvas.Unlock();
				}
			}
		}

		/// <summary>
		///  выполняет перерисовку элемента
		/// </summary>
		protected internal virtual void Paint() {
		}

		/// <summary>
		///  свойство для доступа к полю FCanvas
		/// </summary>
		protected internal TCanvas Canvas {
			get {
				TCanvas rtl0 = FCanvas;
				return rtl0;
			}
		}

		#region Construction and Destruction

		/// <summary>
		///  конструктор
		/// </summary>
		/// <param name="AOwner">владелец создаваемого элемента</param>
		public TGraphicControl(System.ComponentModel.Component AOwner) : base(AOwner) {
			// The canvas is bound to this control, which makes Canvas non-null for the control's
			// whole life.
			FCanvas = new TControlCanvas();
			((TControlCanvas)FCanvas).Control = this;
		}

		/// <summary>
		///  деструктор
		/// </summary>
		public override void Dispose() {
			if (!Disposed_) {
				// If this control still holds the mouse capture, the capture is released so that
				// it does not point at a disposed control.
				if (TComponent.Equals(Controls.CaptureControl, this)) {
					Controls.SetCaptureControl(null);
				}
				// The canvas is freed before base.Dispose, while the control it is bound to is
				// still alive.
				FCanvas.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		#endregion
		/// <summary>
		/// The Controls unit is initialized before this class is used.
		/// </summary>
		static TGraphicControl() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle); } // импорт (uses)

		#region Virtual Method Table

		/// <summary>
		///  класс, представляющий таблицу виртуальных методов класса
		/// </summary>
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class ru : TControl.ku {
			/// <summary>
			///  таблица класса, элементом которой является указатель на вирутальный метод
			/// </summary>
			public static TGraphicControl.ru bex;
			/// <summary>
			///  конструктор
			/// </summary>
			public ru() {
				FInstanceTypeHandle		= typeof(TGraphicControl).TypeHandle;
				// The parent descriptor links this class into the TControl class chain.
				FClassParent			= TControl.ku.ayg;
			}
			static ru() {
				bex = new TGraphicControl.ru();
				RuntimeHelpers.RunClassConstructor(typeof(TGraphicControl).TypeHandle);
			}
			/// <summary>
			///  создаваемый экземпляр класса
			/// </summary>
			/// <param name="AOwner">владелец создаваемого объекта</param>
			/// <returns>создает экземпляр класса TGraphicControl.</returns>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
				object rtl0 = new TGraphicControl(AOwner);
				return rtl0;
			}
		}
		#endregion
	}
	#endregion
}
