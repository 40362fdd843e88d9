/*
 * Draws a row of titled, raised panels across the client area and lets the user drag the boundary
 * between neighbouring panels to resize them. Section data lives in a THeaderStrings list whose
 * items carry each width, and the panel for the last section is drawn out to the right edge
 * instead of using its stored width. A resize is a chain of window messages and mouse handlers.
 * WMNCHitTest records the cursor, and WMSetCursor finds a boundary within a few pixels of it and
 * sets FCanResize. MouseDown then captures the mouse, MouseMove rewrites the width and fires
 * OnSizing, and MouseUp releases capture and fires OnSized.
 */
using System;
using System.Linq;

namespace Elrevia.Vcl.ExtCtrls
{
    public class THeader : Elrevia.Vcl.TCustomControl
    {
        /// <summary>
        /// Owned list of sections, created in the constructor as THeaderStrings; every width lookup
        /// below casts it back to that type to reach FList.
        /// </summary>
        internal Elrevia.Vcl.TStrings FSections;
        /// <summary>
        /// Cursor position from the last non-client hit test, stored in screen coordinates by
        /// WMNCHitTest and converted to client coordinates in WMSetCursor.
        /// </summary>
        internal Elrevia.Vcl.Types.TPoint FHitTest;
        /// <summary>
        /// Set only while the cursor sits on a section boundary and resizing is permitted;
        /// MouseDown, MouseMove and MouseUp all act only when it is true.
        /// </summary>
        internal bool FCanResize;
        internal bool FAllowResize;
        internal Elrevia.Vcl.TBorderStyle FBorderStyle;
        /// <summary>
        /// Index of the section whose right edge is being dragged.
        /// </summary>
        internal int FResizeSection;
        /// <summary>
        /// Signed distance from the boundary to the cursor when the boundary was found; MouseMove
        /// subtracts it so the edge keeps the same offset from the pointer instead of snapping to
        /// it.
        /// </summary>
        internal int FMouseOffset;
        internal TSectionEvent FOnSizing;
        internal TSectionEvent FOnSized;

        /// <summary>
        /// The border style is applied as window style bits in CreateParams, so a change only takes
        /// effect once the window is recreated.
        /// </summary>
        internal void SetBorderStyle(Elrevia.Vcl.TBorderStyle Value) {
            if( Value != FBorderStyle ) {
                FBorderStyle = Value;
                RecreateWnd();
            }
        }
    
        internal void FreeSections() {
            if( FSections != null )
                FSections.Clear();
        }
    
        internal void SetSections(Elrevia.Vcl.TStrings Strings) => FSections.Assign( Strings ) ;
    
        /// <summary>
        /// The last section reports the client width left after all earlier sections. For example,
        /// ClientWidth 250 with earlier widths 75 and 75 gives 100 for index 2. Other in-range
        /// indices return the stored width and out-of-range ones return 0. With no sections, index
        /// -1 takes the first branch and returns the whole ClientWidth.
        /// </summary>
        internal int GetWidth(int X) {
            int Result;
            int i;
            if( X == FSections.Count - 1 ) {
                int SizeU;
                SizeU =  0 ;
                for( i = 0; i <= X - 1; i++ )
                    SizeU += ((FSections as THeaderStrings).FList[i] as THeaderSection).Width;
                Result = ClientWidth - SizeU ;
            } else {
                if( ( X >= 0 ) && ( X < FSections.Count ) ) Result = ((FSections as
                            THeaderStrings).FList[X] as THeaderSection).Width; else Result =  0 ;
            }
            return Result;
        }
    
        /// <summary>
        /// Negative indices are ignored. A width set on the last section is stored, but GetWidth
        /// and Paint still size that section to the remaining space.
        /// </summary>
        internal void SetWidth(int X, int Value) {
            if( X >= 0 ) {
                ((FSections as THeaderStrings).FList[X] as THeaderSection).Width = Value;
                Invalidate();
            }
        }
    
        /// <summary>
        /// Scans the boundaries from left to right, starting 2 pixels in for the border, and picks
        /// the first one within 3 pixels of the cursor. Only Count-1 boundaries are checked because
        /// the last section has no draggable right edge. Example: with widths 50 and 60 and the
        /// cursor at X 51, SizeU is 52 and the offset is 52 - 53 = -1, so section 0 becomes
        /// resizable.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(32)]
        public virtual void WMSetCursor(ref Elrevia.Vcl.Messages.TWMSetCursor Msg) {
            int i;
            uint Cursor;
            int SizeU;
            Cursor =  ( ( uint)(0) ) ;
            // Cleared before each scan and left at 0 when no boundary matches; FCanResize is then
            // false, which keeps the drag handlers from using it.
            FResizeSection =  0 ;
            FHitTest = ScreenToClient( FHitTest ) ;
            SizeU =  2 ;
            if( Msg.HitTest == Elrevia.Vcl.Windows.Unit.HTCLIENT ) {
                for( i = 0; i <= FSections.Count - 2; i++ ) {
                    SizeU += ((FSections as THeaderStrings).FList[i] as THeaderSection).Width;
                    FMouseOffset = SizeU - ( FHitTest.X + 2 ) ;
                    if( Math.Abs( FMouseOffset ) < 4 ) {
                        Cursor = Elrevia.Vcl.Windows.Unit.LoadCursor( 0, 32644 ) ;
                        FResizeSection = i;
                        break ;
                    }
                }
            }
            // Resizing needs AllowResize or design mode, plus a boundary under the cursor;
            // otherwise the inherited cursor handling runs.
            FCanResize = ( FAllowResize || ( Elrevia.Vcl.TComponentHelper.get_ComponentState( this ) & Elrevia.Vcl.Classes.TComponentState.csDesigning ) != 0 ) && ( Cursor != 0 ) ;
            if( FCanResize ) Elrevia.Vcl.Windows.Unit.SetCursor( Cursor ) ;
            else base.WMSetCursor( ref Msg );
        }
        /// <summary>
        /// Runs the inherited hit test first, then keeps the screen position for the cursor message
        /// that follows it.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(132)]
        public virtual void WMNCHitTest(ref Elrevia.Vcl.Messages.TWMPosition Msg) {
            base.WMNCHitTest( ref Msg );
            FHitTest = Elrevia.Vcl.Windows.Unit.SmallPointToPoint( Msg.Pos ) ;
        }
        /// <summary>
        /// Repaints the whole control on resize because CreateParams removes the class redraw
        /// styles.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(0x5)]
        public virtual void WMSize(ref Elrevia.Vcl.Messages.TWMSize Msg) {
            base.WMSize( ref Msg );
            Invalidate();
        }
    
        /// <summary>
        /// Walks the sections from left to right, drawing each one as a clipped title inside a
        /// raised frame, until a panel's right side reaches ClientWidth. A panel is stretched to
        /// the right edge when it belongs to the last section or ends within 2 pixels of the edge
        /// or past it, so sections beyond the visible width are not drawn. With no sections, a
        /// single empty panel fills the control.
        /// </summary>
        protected internal override void Paint() {
            int i;
            Elrevia.Vcl.Types.TRect R= new Elrevia.Vcl.Types.TRect();
            int Off;
            int SizeU;
            string Title;
            Elrevia.Vcl.TCanvas Canvas_v=Canvas;
            Canvas_v.Font = Font;
            Canvas_v.Brush.Color = Elrevia.Vcl.Graphics.Unit.clBtnFace ;
            i =  0 ;
            // Vertical offset that centres one line of text; for example, ClientHeight 25 and a
            // text height of 13 give 6.
            Off = ( ClientHeight - Canvas.TextHeight("T") ) / 2;
            R = Elrevia.Vcl.Types.Unit.Rect( 0, 0, 0, ClientHeight ) ;
            SizeU =  0 ;
            Title= "" ;
            do {
                if( i < FSections.Count ) {
                    THeaderSection Section = (FSections as THeaderStrings).FList[i] as THeaderSection;
                    SizeU = Section.Width;
                    Title = Section.Title;
                    ++i;
                }
                // Each panel starts where the previous one ended, and R begins with zero width, so
                // the first panel starts at 0.
                R.Left = R.Right;
                R.Right += SizeU;
                if( ( ( ClientWidth - R.Right ) < 2 ) || ( i == FSections.Count ) )
                            R.Right = ClientWidth;
                // Text is clipped one pixel inside the frame and starts 3 pixels in from the
                // panel's left side.
                Canvas_v.TextRect( Elrevia.Vcl.Types.Unit.Rect( R.Left + 1, R.Top + 1, R.Right - 1, R.Bottom - 1 ), R.Left + 3, Off, Title ) ;
                // The two edge calls draw the raised frame as its top-left half and its
                // bottom-right half.
                Elrevia.Vcl.Windows.Unit.DrawEdge( Canvas.Handle, ref R, Elrevia.Vcl.Windows.Unit.BDR_RAISEDINNER, Elrevia.Vcl.Windows.Unit.BF_TOPLEFT ) ;
                Elrevia.Vcl.Windows.Unit.DrawEdge( Canvas.Handle, ref R, Elrevia.Vcl.Windows.Unit.BDR_RAISEDINNER, Elrevia.Vcl.Windows.Unit.BF_BOTTOMRIGHT ) ;
            } while ( ! ( R.Right == ClientWidth
                )  );
        }
    
        /// <summary>
        /// Adds the window style bits selected by FBorderStyle and removes the horizontal and
        /// vertical redraw class styles; WMSize invalidates the control instead.
        /// </summary>
        protected internal override void CreateParams(ref Elrevia.Vcl.TCreateParams Params) {
            base.CreateParams( ref Params );
            Params.Style |= eb.BorderStyles[ (int)( FBorderStyle ) ];
            Params.WindowClass.style &= ~( Elrevia.Vcl.Windows.Unit.CS_HREDRAW | Elrevia.Vcl.Windows.Unit.CS_VREDRAW );
        }
    
        protected internal override void MouseDown(Elrevia.Vcl.TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y) {
            base.MouseDown( Button, Shift, X, Y );
            // Because && binds tighter than ||, capture starts on a left click in any mode or on a
            // right click in design mode, and in either case only when WMSetCursor found a
            // boundary.
            if( ( ( Elrevia.Vcl.TComponentHelper.get_ComponentState( this ) & Elrevia.Vcl.Classes.TComponentState.csDesigning ) != 0 ) && ( Button == Elrevia.Vcl.TMouseButton.mbRight ) || ( Button == Elrevia.Vcl.TMouseButton.mbLeft ) ) if( FCanResize ) Elrevia.Vcl.Windows.Unit.SetCapture( Handle ) ;
        }
    
        /// <summary>
        /// While capture is held, recomputes the dragged section's width from the pointer. SizeU
        /// becomes the section's right edge, which is 2 plus all widths up to and including it. X
        /// is clamped between 2 pixels inside the section's left edge and 2 pixels inside the
        /// client's right edge.
        /// </summary>
        protected internal override void MouseMove(Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y) {
            int i;
            int XStart;
            int XEnd;
            int SizeU;
            base.MouseMove( Shift, X, Y );
            if( Elrevia.Vcl.Windows.Unit.GetCapture() == Handle ) if( FCanResize ) {
                    SizeU =  2 ;
                    for( i = 0; i <= FResizeSection; i++ )
                        SizeU += ((FSections as THeaderStrings).FList[i] as THeaderSection).Width;
                    if( FResizeSection > 0 ) XStart = SizeU - ((FSections as
                                THeaderStrings).FList[FResizeSection] as THeaderSection).Width +
                                2 ; else XStart =  2 ;
                    XEnd = ClientWidth - 2;
                    if( X < XStart ) X = XStart;
                    if( X > XEnd ) X = XEnd;
                    ((FSections as THeaderStrings).FList[FResizeSection] as THeaderSection).Width -= SizeU - X - 2
                                - FMouseOffset;
                    // Handlers see the new width before the immediate repaint.
                    Sizing( FResizeSection, ((FSections as THeaderStrings).FList[
                                FResizeSection] as THeaderSection).Width );
                    Refresh();
                }
        }
    
        /// <summary>
        /// Ends a drag by releasing capture, reporting the final width through Sized and clearing
        /// FCanResize, all before the inherited handler runs.
        /// </summary>
        protected internal override void MouseUp(Elrevia.Vcl.TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y) {
            if( FCanResize ) {
                Elrevia.Vcl.Windows.Unit.ReleaseCapture();
                Sized( FResizeSection, ((FSections as THeaderStrings).FList[
                            FResizeSection] as THeaderSection).Width );
                FCanResize = false;
            }
            base.MouseUp( Button, Shift, X, Y );
        }
    
        protected internal virtual void Sizing(int ASection, int AWidth) {
            if( FOnSizing != null ) FOnSizing( this, ASection, AWidth ) ;
        }
    
        /// <summary>
        /// After firing OnSized in design mode, marks the parent form's designer as modified so the
        /// change is registered.
        /// </summary>
        protected internal virtual void Sized(int ASection, int AWidth) {
            if( FOnSized != null ) FOnSized( this, ASection, AWidth ) ;
            if(( Elrevia.Vcl.TComponentHelper.get_ComponentState( this ) & Elrevia.Vcl.Classes.TComponentState.csDesigning ) != 0)
            {
               Elrevia.Vcl.TCustomForm aform ;
               aform = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
               if (aform != null) aform.Designer.Modified();
            }
        }
    
        /// <summary>
        /// Sets the default size and options, then links the new sections list back to this control
        /// so later string edits can measure titles with its canvas and repaint it.
        /// </summary>
        public THeader(System.ComponentModel.Component AOwner) : base( AOwner ) {
            ControlStyle |= Elrevia.Vcl.TControlStyle.csDesignInteractive | Elrevia.Vcl.TControlStyle.csOpaque ;
            Width = 250;
            Height = 25;
            FSections = new Elrevia.Vcl.ExtCtrls.THeaderStrings();
            (FSections as THeaderStrings).FHeader = this;
            FAllowResize = true;
            FBorderStyle = Elrevia.Vcl.TBorderStyle.bsSingle ;
        }
    
        /// <summary>
        /// FreeSections frees each section object before the list itself is freed; the Disposed_
        /// flag makes any repeat call do nothing.
        /// </summary>
        public override void Dispose() {
            if( ! Disposed_ ) {
                FreeSections();
                FSections.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// The indexer named SectionWidth goes through GetWidth and SetWidth, so reading the last
        /// index returns the remaining width.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("SectionWidth")] [System.ComponentModel.BrowsableAttribute(false)] public int this [int X] { get { return GetWidth( X ) ;}  set { SetWidth( X, value ) ;} } 
        [System.ComponentModel.DefaultValueAttribute((Int16)( Elrevia.Vcl.TAlign.alNone ))] [System.ComponentModel.BrowsableAttribute(true)] public Elrevia.Vcl.TAlign Align { get { return base.Align ;}  set { base.Align= value ;} } 
        [System.ComponentModel.DefaultValueAttribute((Int16)( -1 ))] [System.ComponentModel.BrowsableAttribute(true)] public bool AllowResize { get { return FAllowResize ;}  set { FAllowResize= value ;} } 
        public Elrevia.Vcl.TAnchors get_Anchors() { return base.Anchors ;} 
        public void set_Anchors(Elrevia.Vcl.TAnchors Value) { base.Anchors= Value ;} 
        public Boolean stored_Anchors() { return base.stored_Anchors() ;} 
        [System.ComponentModel.BrowsableAttribute(true)] [System.ComponentModel.DefaultValueAttribute((Int16)( Elrevia.Vcl.TBorderStyle.bsSingle ))] public Elrevia.Vcl.TBorderStyle BorderStyle { get { return FBorderStyle ;}  set { SetBorderStyle( value ) ;} } 
        [System.ComponentModel.BrowsableAttribute(true)] public Elrevia.Vcl.TSizeConstraints Constraints { get { return base.Constraints ;}  [param:System.Runtime.InteropServices.In]set { base.Constraints= value ;} } 
        public Boolean get_Enabled() { return base.Enabled ;} 
        public void set_Enabled(Boolean Value) { base.Enabled= Value ;} 
        public Boolean stored_Enabled() { return base.stored_Enabled() ;} 
        public Elrevia.Vcl.TFont get_Font() { return base.Font ;} 
        public void set_Font(Elrevia.Vcl.TFont Value) { base.Font= Value ;} 
        public Boolean stored_Font() { return base.stored_Font() ;} 
        [System.ComponentModel.BrowsableAttribute(true)] [System.ComponentModel.DefaultValueAttribute((Int16)( -1 ))] public Boolean ParentFont { get { return base.ParentFont ;}  set { base.ParentFont= value ;} } 
        [System.ComponentModel.BrowsableAttribute(true)] [System.ComponentModel.DefaultValueAttribute((Int16)( -1 ))] public Boolean ParentShowHint { get { return base.ParentShowHint ;}  set { base.ParentShowHint= value ;} } 
        [System.ComponentModel.BrowsableAttribute(true)] public Elrevia.Vcl.Menus.TPopupMenu PopupMenu { get { return base.PopupMenu ;}  set { base.PopupMenu= value ;} } 
        /// <summary>
        /// Assigning Sections copies the contents through THeaderStrings.Assign and keeps the owned
        /// list object.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)] public Elrevia.Vcl.TStrings Sections { get { return FSections ;}  set { SetSections( value ) ;} } 
        public Boolean get_ShowHint() { return base.ShowHint ;} 
        public void set_ShowHint(Boolean Value) { base.ShowHint= Value ;} 
        public Boolean stored_ShowHint() { return base.stored_ShowHint() ;} 
        [System.ComponentModel.DefaultValueAttribute((Int16)( -1 ))] [System.ComponentModel.BrowsableAttribute(true)] public Elrevia.Vcl.Controls.TTabOrder TabOrder { get { return base.TabOrder ;}  set { base.TabOrder= value ;} } 
        [System.ComponentModel.DefaultValueAttribute((Int16)( 0 ))] [System.ComponentModel.BrowsableAttribute(true)] public Boolean TabStop { get { return base.TabStop ;}  set { base.TabStop= value ;} } 
        public Boolean get_Visible() { return base.Visible ;} 
        public void set_Visible(Boolean Value) { base.Visible= Value ;} 
        public Boolean stored_Visible() { return base.stored_Visible() ;} 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TContextPopupEvent get_OnContextPopup() { return base.get_OnContextPopup() ;} 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(Elrevia.Vcl.TContextPopupEvent Value) { base.set_OnContextPopup( Value ) ;} 
        public event Elrevia.Vcl.TContextPopupEvent OnContextPopup {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { base.OnContextPopup += value ; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { base.OnContextPopup -= value ; } }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TSectionEvent get_OnSizing() { return FOnSizing ;} 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnSizing(TSectionEvent Value) { FOnSizing= Value ;} 
        /// <summary>
        /// This event takes a single handler: adding a handler replaces the current one, and
        /// removing clears it only when the same delegate is passed.
        /// </summary>
        public event TSectionEvent OnSizing {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { set_OnSizing( value ) ; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if( get_OnSizing() == value ) set_OnSizing( null ) ; } }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TSectionEvent get_OnSized() { return FOnSized ;} 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnSized(TSectionEvent Value) { FOnSized= Value ;} 
        /// <summary>
        /// Follows the same single-handler rule as OnSizing.
        /// </summary>
        public event TSectionEvent OnSized {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { set_OnSized( value ) ; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { if( get_OnSized() == value ) set_OnSized( null ) ; } }
      }      
}
