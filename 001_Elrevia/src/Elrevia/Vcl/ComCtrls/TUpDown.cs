/*
 * Republishes members of TCustomUpDown without changing behavior: each property, stored_ method,
 * accessor pair and event is redeclared with new and forwards straight to base. The redeclarations
 * carry attributes such as Browsable(true) and DefaultValue, which apply to the members as seen
 * through TUpDown. These members are hidden rather than overridden, so code holding a
 * TCustomUpDown reference reaches the base members directly and never passes through this class.
 * The nested Factory registers the type under TCustomUpDown's factory and creates instances for an
 * owner.
 */
using System;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl;

namespace Elrevia.Vcl.ComCtrls
{

        /// <summary>
        /// Adds no fields or state of its own; every value read or written here lives in
        /// TCustomUpDown.
        /// </summary>
        public class TUpDown: TCustomUpDown
        {
            [Browsable(true)]
            [DefaultValue((short)1)]
            public new TUDAlignButton AlignButton
            {
                get {return base.AlignButton; }
                set {base.AlignButton = value; }
            }
            
            public new TAnchors Anchors
            {
                get { return base.Anchors; }
                set { base.Anchors = value; }
            }
            
            /// <summary>
            /// Each stored_ method in this class returns exactly what the base method of the same
            /// name returns, adding no condition of its own.
            /// </summary>
            public new bool stored_Anchors()
            {
                return base.stored_Anchors();
            }
            
            /// <summary>
            /// Only the Browsable flag is added; the associated control is stored and handled
            /// entirely by the base.
            /// </summary>
            [Browsable(true)]
            public new TWinControl Associate
            {
                get {return base.Associate; }
                set {base.Associate = value; }
            }
            
            /// <summary>
            /// The default is written as the short -1. ParentShowHint, TabOrder and Thousands below
            /// use the same form.
            /// </summary>
            [DefaultValue((short)(-1))]
            [Browsable(true)]
            public new bool ArrowKeys
            {
                get {return base.ArrowKeys; }
                set {base.ArrowKeys = value; }
            }
            
            /// <summary>
            /// Enabled, Hint, ShowHint and Visible carry no attributes here; each is redeclared
            /// together with its stored_ method.
            /// </summary>
            public new bool Enabled
            {
                get { return base.Enabled; }
                set { base.Enabled = value; }
            }
            
            public new bool stored_Enabled()
            {
                return base.stored_Enabled();
            }
            
            public new string Hint
            {
                get { return base.Hint; }
                set { base.Hint = value; }
            }
            
            public new bool stored_Hint()
            {
                return base.stored_Hint();
            }

            /// <summary>
            /// Min, Max and Position are shorts with declared defaults 0, 100 and 0. Increment,
            /// below, is an int with default 1.
            /// </summary>
            [Browsable(true)]
            [DefaultValue((short)0)]
            public new short Min 
            {
                // No range check happens in this class: a Min above Max, or a Position outside Min
                // to Max, reaches the base unchanged.
                get {return base.Min; }
                set {base.Min = value; }
            }

            [DefaultValue((short)100)]
            [Browsable(true)]
            public new short Max 
            {
                get {return base.Max; }
                set {base.Max = value; }
            }

            [DefaultValue(1)]
            [Browsable(true)]
            public new int Increment 
            {
                get {return base.Increment; }
                set {base.Increment = value; }
            }

            /// <summary>
            /// The In attribute on the setter's value parameter is an interop marshaling hint; the
            /// setter still just assigns to base.
            /// </summary>
            [Browsable(true)]
            public new TSizeConstraints Constraints 
            {
                get { return base.Constraints; }
                [param: System.Runtime.InteropServices.In]
                set { base.Constraints = value; }
            }

            [Browsable(true)]
            [DefaultValue((short)1)]
            public new TUDOrientation Orientation
            {
                get {return base.Orientation; }
                set {base.Orientation = value; }
            }

            [DefaultValue((short)(-1))]
            [Browsable(true)]
            public new bool ParentShowHint
            {
                get {return base.ParentShowHint; }
                set {base.ParentShowHint = value; }
            }

            [Browsable(true)]
            public new TPopupMenu PopupMenu
            {
                get {return base.PopupMenu; }
                set {base.PopupMenu = value; }
            }

            /// <summary>
            /// Position is forwarded as is; any relation to Min, Max, Increment or Wrap is handled
            /// by the base, not here.
            /// </summary>
            [Browsable(true)]
            [DefaultValue((short)0)]
            public new short Position 
            {
                get {return base.Position; }
                set {base.Position = value; }
            }

            public new bool ShowHint
            {
                get { return base.ShowHint; }
                set { base.ShowHint = value; }
            }

            public new bool stored_ShowHint()
            {
                return base.stored_ShowHint();
            }
            
            [DefaultValue((short)(-1))]
            [Browsable(true)]
            public new TTabOrder TabOrder 
            {
                get {return base.TabOrder; }
                set {base.TabOrder = value; }
            }

            /// <summary>
            /// TabStop is declared with a default of 0, while TabOrder above uses -1.
            /// </summary>
            [Browsable(true)]
            [DefaultValue((short)0)]
            public new bool TabStop 
            {
                get {return base.TabStop; }
                set {base.TabStop = value; }
            }

            [Browsable(true)]
            [DefaultValue((short)(-1))]
            public new bool Thousands
            {
                get {return base.Thousands; }
                set {base.Thousands = value; }
            }

            public new bool Visible
            {
                get { return base.Visible; }
                set { base.Visible = value; }
            }
            
            public new bool stored_Visible()
            {
                return base.stored_Visible();
            }

            [Browsable(true)]
            [DefaultValue((short)0)]
            public new bool Wrap 
            {
                get {return base.Wrap; }
                set {base.Wrap = value; }
            }
            
            /// <summary>
            /// Each get_/set_ pair in this class is Synchronized, taking a lock on the instance for
            /// the duration of the forward. This pair reads and writes the base OnChanging handler.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new TUDChangingEvent get_OnChanging() { return base.get_OnChanging(); }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new void set_OnChanging(TUDChangingEvent Value) { base.set_OnChanging(Value); }
            
            /// <summary>
            /// Add and remove use += and -= on the base event, so the base's rule for storing
            /// handlers applies unchanged. Both accessors also lock on the instance.
            /// </summary>
            public new event TUDChangingEvent OnChanging
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add { base.OnChanging += value; }
                
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove { base.OnChanging -= value; }
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new TUDChangingEventEx get_OnChangingEx() { return base.get_OnChangingEx(); }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new void set_OnChangingEx(TUDChangingEventEx Value) { base.set_OnChangingEx(Value); }
            
            /// <summary>
            /// Same forwarding pattern with its own delegate type, TUDChangingEventEx, kept
            /// separate from OnChanging.
            /// </summary>
            public new event TUDChangingEventEx OnChangingEx  
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add { base.OnChangingEx += value; }
                
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove { base.OnChangingEx -= value; }
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new TContextPopupEvent get_OnContextPopup() { return base.get_OnContextPopup(); }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new void set_OnContextPopup(TContextPopupEvent Value) { base.set_OnContextPopup(Value); }
            
            /// <summary>
            /// OnContextPopup, OnClick, OnEnter, OnExit and the three mouse events below repeat the
            /// pattern. Each has a synchronized get_/set_ pair plus an event whose add and remove
            /// forward to base.
            /// </summary>
            public new event TContextPopupEvent OnContextPopup 
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add { base.OnContextPopup += value; }
                
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove { base.OnContextPopup -= value; }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new TUDClickEvent get_OnClick() { return base.get_OnClick(); }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new void set_OnClick(TUDClickEvent Value) { base.set_OnClick(Value); }
            
            /// <summary>
            /// Uses TUDClickEvent, a handler type specific to the up-down control, rather than
            /// TNotifyEvent.
            /// </summary>
            public new event TUDClickEvent OnClick 
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add { base.OnClick += value; }
                
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove { base.OnClick -= value; }
            }
            
            /// <summary>
            /// OnEnter and OnExit both use TNotifyEvent.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new TNotifyEvent get_OnEnter() { return base.get_OnEnter(); }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new void set_OnEnter(TNotifyEvent Value) { base.set_OnEnter(Value); }
            
            public new event TNotifyEvent OnEnter 
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add { base.OnEnter += value; }
                
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove { base.OnEnter -= value; }
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new TNotifyEvent get_OnExit() { return base.get_OnExit(); }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new void set_OnExit(TNotifyEvent Value) { base.set_OnExit(Value); }
            
            public new event TNotifyEvent OnExit 
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add { base.OnExit += value; }
                
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove { base.OnExit -= value; }
            }
            
            /// <summary>
            /// OnMouseDown and OnMouseUp share TMouseEvent; OnMouseMove uses TMouseMoveEvent.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new TMouseEvent get_OnMouseDown() { return base.get_OnMouseDown(); }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new void set_OnMouseDown(TMouseEvent Value) { base.set_OnMouseDown(Value); }
            
            public new event TMouseEvent OnMouseDown
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add { base.OnMouseDown += value; }
                
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove { base.OnMouseDown -= value; }
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new TMouseMoveEvent get_OnMouseMove() { return base.get_OnMouseMove(); }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new void set_OnMouseMove(TMouseMoveEvent Value) { base.set_OnMouseMove(Value); }
            
            public new event TMouseMoveEvent OnMouseMove
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add { base.OnMouseMove += value; }
                
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove { base.OnMouseMove -= value; }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new TMouseEvent get_OnMouseUp() { return base.get_OnMouseUp(); }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public new void set_OnMouseUp(TMouseEvent Value) { base.set_OnMouseUp(Value); }
            
            public new event TMouseEvent OnMouseUp
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add { base.OnMouseUp += value; }
                
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove { base.OnMouseUp -= value; }
            }
            
            /// <summary>
            /// Forces Unit's static constructor to run before TUpDown is first used.
            /// </summary>
            static TUpDown()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
            }
            
            /// <summary>
            /// Adds nothing beyond the base constructor; every default comes from TCustomUpDown.
            /// </summary>
            public TUpDown(System.ComponentModel.Component AOwner)
                : base(AOwner)
            {
            }
            
            /// <summary>
            /// Registers TUpDown in the factory chain. The constructor records its type handle and
            /// names TCustomUpDown's factory instance as its parent.
            /// </summary>
            [System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
            public class Factory : TCustomUpDown.Factory
            {
                public new static readonly Factory Instance;
                
                public Factory()
                {
                    this.FInstanceTypeHandle = typeof(TUpDown).TypeHandle;
                    this.FClassParent = TCustomUpDown.Factory.Instance;
                }
                
                /// <summary>
                /// Instance is assigned first, and TUpDown's class constructor is then forced to
                /// run, which in turn runs Unit's.
                /// </summary>
                static Factory()
                {
                    Factory.Instance = new Factory();
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUpDown).TypeHandle);
                }

                /// <summary>
                /// Returns a new TUpDown for the given owner, typed as object so it fits the base
                /// factory's signature.
                /// </summary>
                public override object CreateInstance(System.ComponentModel.Component AOwner)
                {
                    return new TUpDown(AOwner);
                }
            }
        }

}
