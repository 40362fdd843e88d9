/*
 * Paints a bevel on a graphic control as a box, a two-layer frame, or a pair of edge lines, using
 * two fixed colors. Style decides which of the two colors comes first, and Shape picks the
 * geometry. Each setter repaints only when the value actually changes. At design time Paint adds
 * its own look: a spacer shape becomes a dotted XOR outline and nothing else, while other shapes
 * get a solid copy-mode pen first. The published properties forward to the base control, and the
 * factory builds bevels for an owner with TGraphicControl's class as parent.
 */
namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System.ComponentModel;
    using System.Drawing;
    using System.Security.Permissions;

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ExtCtrls")]
    public class TBevel : TGraphicControl
    {
        /// <summary>
        /// The constructor writes FStyle and FShape directly; after that they change only through
        /// SetStyle and SetShape, which also trigger a repaint.
        /// </summary>
        internal TBevelStyle FStyle;

        internal TBevelShape FShape;

        /// <summary>
        /// Comparing before storing skips Invalidate, and so a repaint, when the same value is
        /// assigned again.
        /// </summary>
        internal void SetStyle(TBevelStyle Value)
        {
            if (Value != FStyle)
            {
                FStyle = Value;
                Invalidate();
            }
        }

        internal void SetShape(TBevelShape Value)
        {
            if (Value != FShape)
            {
                FShape = Value;
                Invalidate();
            }
        }

        protected internal override void Paint()
        {
            ColorPair Colors = default;
            TCanvas Canvas = this.Canvas;
            // Design-time branch; at run time the pen and brush are used as they stand, apart from
            // the width set below.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
            {
                // A spacer has no run-time appearance, so at design time it is only outlined
                // across the whole client area and painting stops here.
                if (FShape == TBevelShape.bsSpacer)
                {
                    Canvas.Pen.Style = TPenStyle.psDot;
                    Canvas.Pen.Mode = TPenMode.pmXor;
                    Canvas.Pen.@Color = (TColor)(16767182);
                    Canvas.Brush.Style = TBrushStyle.bsClear;
                    Canvas.Rectangle(0, 0, ClientWidth, ClientHeight);
                    return;
                }
                // Other shapes at design time get a solid copy-mode pen and a solid brush before
                // the shared drawing below.
                Canvas.Pen.Style = TPenStyle.psSolid;
                Canvas.Pen.Mode = TPenMode.pmCopy;
                Canvas.Pen.@Color = (TColor)(0U);
                Canvas.Brush.Style = TBrushStyle.bsSolid;
            }
            // Every bevel stroke is one pixel wide, at run time as well as design time.
            Canvas.Pen.Width = 1;
            // Lowered and raised use the same two colors in swapped order. The edges a lowered box
            // draws with Color1 are drawn in the other color on a raised box, which flips the
            // apparent depth.
            if (FStyle == TBevelStyle.bsLowered)
            {
                Colors.Color1 = (TColor)(-16777200);
                Colors.Color2 = (TColor)(-16777196);
            }
            else
            {
                Colors.Color1 = (TColor)(-16777196);
                Colors.Color2 = (TColor)(-16777200);
            }
            // Any shape without a case here, such as bsSpacer at run time, draws nothing.
            switch (FShape)
            {
                case TBevelShape.bsBox:
                    // The rectangle ends at Width-1 and Height-1, so the far edges stay inside the
                    // control: a 50x50 bevel spans pixels 0 to 49.
                    Self_Paint(ref Colors, this, Types.Unit.Rect(0, 0, Width - 1, Height - 1));
                    break;
                // Draws two offset boxes. Trace with Color1=A and Color2=B: C=A, then Color1
                // becomes B and the box at (1,1)-(W-1,H-1) is drawn all in B. Then both colors
                // become A, and the box at (0,0)-(W-2,H-2) is drawn all in A over it. Colors is
                // passed by ref, so these swaps change the local pair in Paint.
                case TBevelShape.bsFrame:
                    TColor C = default;
                    C = Colors.Color1;
                    Colors.Color1 = Colors.Color2;
                    Self_Paint(ref Colors, this, Types.Unit.Rect(1, 1, Width - 1, Height - 1));
                    Colors.Color2 = C;
                    Colors.Color1 = C;
                    Self_Paint(ref Colors, this, Types.Unit.Rect(0, 0, Width - 2, Height - 2));
                    break;
                // Each line shape draws two adjacent one-pixel lines, Color1 then Color2. The
                // bottom line of a 50-pixel-high bevel uses rows 48 and 49, and the right line
                // uses columns Width-2 and Width-1.
                case TBevelShape.bsTopLine:
                    BevelLine(this, Colors.Color1, 0, 0, Width, 0);
                    BevelLine(this, Colors.Color2, 0, 1, Width, 1);
                    break;
                case TBevelShape.bsBottomLine:
                    BevelLine(this, Colors.Color1, 0, Height - 2, Width, Height - 2);
                    BevelLine(this, Colors.Color2, 0, Height - 1, Width, Height - 1);
                    break;
                case TBevelShape.bsLeftLine:
                    BevelLine(this, Colors.Color1, 0, 0, 0, Height);
                    BevelLine(this, Colors.Color2, 1, 0, 1, Height);
                    break;
                case TBevelShape.bsRightLine:
                    BevelLine(this, Colors.Color1, Width - 2, 0, Width - 2, Height);
                    BevelLine(this, Colors.Color2, Width - 1, 0, Width - 1, Height);
                    break;
            }
        }

        /// <summary>
        /// New bevels default to a lowered 50x50 box; csReplicatable is added to whatever control
        /// style the base constructor set.
        /// </summary>
        public TBevel(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            this.ControlStyle |= TControlStyle.csReplicatable;
            FStyle = TBevelStyle.bsLowered;
            FShape = TBevelShape.bsBox;
            Width = 50;
            Height = 50;
        }

        /// <summary>
        /// These published members add nothing of their own: each getter, setter and stored_ method
        /// returns or passes through the base control's value.
        /// </summary>
        [DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public TAlign Align
        {
            get
            {
                TAlign result = default;
                result = base.@Align;
                return result;
            }

            set
            {
                base.@Align = value;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public TAnchors get_Anchors()
        {
            TAnchors result = default;
            result = base.@Anchors;
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Anchors(TAnchors Value)
        {
            base.@Anchors = Value;
        }

        public bool stored_Anchors()
        {
			bool result = default;
			result = base.stored_Anchors();
			return result;
		}

		[System.ComponentModel.Browsable(true)]
		public TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints result = default;
				result = base.Constraints;
				return result;
			}

			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Constraints = value;
			}
		}

		[DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public new bool ParentShowHint
		{
			get
			{
				bool result = default;
				result = base.ParentShowHint;
				return result;
			}

			set
			{
				base.ParentShowHint = value;
			}
		}

		/// <summary>
		/// Writes go through SetShape, so a change repaints the control and an unchanged value does
		/// not.
		/// </summary>
		[DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public TBevelShape Shape
		{
			get
			{
				TBevelShape result = default;
				result = FShape;
				return result;
			}

			set
			{
				SetShape(value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_ShowHint()
		{
			bool result = default;
			result = base.ShowHint;
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public new bool stored_ShowHint()
		{
			bool result = default;
			result = base.stored_ShowHint();
			return result;
		}

		/// <summary>
		/// Writes go through SetStyle, which repaints only on a real change.
		/// </summary>
		[DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public TBevelStyle Style
		{
			get
			{
				TBevelStyle result = default;
				result = FStyle;
				return result;
			}

			set
			{
				SetStyle(value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_Visible()
		{
			bool result = default;
			result = base.Visible;
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public new bool stored_Visible()
		{
			bool result = default;
			result = base.stored_Visible();
			return result;
		}

		/// <summary>
		/// Forces the ExtCtrls unit's type initializer to run before any bevel is used.
		/// </summary>
		static TBevel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
		}

		/// <summary>
		/// Draws a rectangle as two polylines. Color1 runs from bottom-left up to top-left and
		/// across to top-right, and Color2 runs from top-right down to bottom-right and back to
		/// bottom-left, so the two halves meet at those two corners.
		/// </summary>
		private static void Self_Paint([System.Runtime.InteropServices.InAttribute()] ref ColorPair Colors, [System.Runtime.InteropServices.InAttribute()] TBevel Self, [System.Runtime.InteropServices.InAttribute()] TRect R)
		{
			TCanvas Canvas = Self.Canvas;
			Canvas.Pen.@Color = Colors.Color1;
			Canvas.Polyline(new TPoint[]{Types.Unit.Point(R.Left, R.Bottom), Types.Unit.Point(R.Left, R.Top), Types.Unit.Point(R.Right, R.Top)});
			Canvas.Pen.@Color = Colors.Color2;
			Canvas.Polyline(new TPoint[]{Types.Unit.Point(R.Right, R.Top), Types.Unit.Point(R.Right, R.Bottom), Types.Unit.Point(R.Left, R.Bottom)});
		}

		/// <summary>
		/// Sets only the pen color; the width, style and mode chosen earlier in Paint stay in
		/// effect for the line.
		/// </summary>
		private static void BevelLine([System.Runtime.InteropServices.InAttribute()] TBevel Self, TColor C, int X1, int Y1, int X2, int Y2)
		{
			TCanvas Canvas = Self.Canvas;
			Canvas.Pen.@Color = C;
			Canvas.MoveTo(X1, Y1);
			Canvas.LineTo(X2, Y2);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class BevelFactory : TGraphicControl.GraphicControlClass
		{
			public static TBevel.BevelFactory Instance;

			public BevelFactory()
			{
				FInstanceTypeHandle = typeof(TBevel).TypeHandle;
				FClassParent = TGraphicControl.GraphicControlClass.SharedInstance;
			}

			static BevelFactory()
			{
				Instance = new TBevel.BevelFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBevel).TypeHandle);
			}

			/// <summary>
			/// Passes the owner through to the TBevel constructor; the result is typed as object.
			/// </summary>
			public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
			{
				System.Object result = default;
				result = new TBevel(AOwner);
				return result;
			}
		}
	}
}
