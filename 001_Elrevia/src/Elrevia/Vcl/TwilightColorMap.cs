/*
 * Defines an action-bar color map whose UpdateColors first lets the base class run its update and
 * then writes a fixed set of raw TColor values onto the inherited color properties. Each color
 * property is republished with Browsable and, for all but HighlightColor, a DefaultValue
 * attribute; its getter and setter pass straight through to the base property, so no color is
 * stored in this class. The OnColorChange accessors and event also forward to the base, each under
 * a lock on the instance. A nested aco class keeps one static instance that records
 * TTwilightColorMap as its instance type and can build new maps for a given owner. Two small alias
 * classes at the end each report a nested type of an action class as their original type.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Color map used to define a color set which matches Windows
    /// XP's Twilight
    /// </summary>
    [TUnitName("Elrevia.Vcl.ActnColorMaps")]
    public class TTwilightColorMap : TCustomActionBarColorMap
    {
        /// <summary>
        /// The runtime runs this static constructor before the type is first used, so forcing the
        /// ActnColorMaps unit type's static constructor here makes that unit's one-time setup
        /// happen before any TTwilightColorMap member runs.
        /// </summary>
        static TTwilightColorMap()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnColorMaps).TypeHandle);
        }

        /// <summary>
        /// Reconfigures the color set.
        /// </summary>
        public override void UpdateColors()
        {
            // The base update runs first so that the assignments below replace any values it chose
            // for the same properties; calling it last would let those base values overwrite this
            // scheme. BtnFrameColor is not assigned here, so it keeps whatever the base update or
            // an earlier setter left.
            base.UpdateColors();
            // Each integer is cast straight to TColor, and each assignment goes through this
            // class's property, which hands the value on to the base setter.
            Color = (TColor)0;
            MenuColor = (TColor)0;
            DisabledFontColor = (TColor)( - 16777199);
            DisabledFontShadow = (TColor)0;
            DisabledColor = (TColor)( - 16777195);
            FontColor = (TColor)16777215;
            FrameTopLeftInner = (TColor)0;
            FrameTopLeftOuter = (TColor)( - 16777195);
            FrameBottomRightInner = (TColor)0;
            FrameBottomRightOuter = (TColor)( - 16777195);
            HighlightColor = (TColor)0;
            HotColor = (TColor)536870912;
            HotFontColor = (TColor)16777215;
            BtnSelectedColor = (TColor)( - 16777195);
            BtnSelectedFont = (TColor)0;
            SelectedColor = (TColor)( - 16777195);
            SelectedFontColor = (TColor)0;
            ShadowColor = (TColor)0;
            UnusedColor = (TColor)0;
        }
        
        /// <summary>
        /// DefaultValue gives the designer the value that counts as unchanged, so an equal value is
        /// shown as unmodified and is not written out when the form is serialized; Browsable(true)
        /// keeps the property in the property grid.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor Color
        {
            get
            {
                TColor __result;
                __result = base.Color;
                return __result;
            }
            
            // The In attribute is applied to the setter's implicit value parameter; the setter
            // itself only forwards the value to the base.
            [param: In]
            set
            {
                base.Color = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute( - 16777199)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor DisabledFontColor
        {
            get
            {
                TColor __result;
                __result = base.DisabledFontColor;
                return __result;
            }
            
            set
            {
                base.DisabledFontColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor DisabledFontShadow
        {
            get
            {
                TColor __result;
                __result = base.DisabledFontShadow;
                return __result;
            }
            
            set
            {
                base.DisabledFontShadow = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(16777215)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor FontColor
        {
            get
            {
                TColor __result;
                __result = base.FontColor;
                return __result;
            }
            
            [param: In]
            set
            {
                base.FontColor = value;
            }
        }
        
        /// <summary>
        /// This is the only color property here with no DefaultValue, so the designer has no
        /// declared default to compare it against; UpdateColors still sets it to 0.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor HighlightColor
        {
            get
            {
                TColor __result;
                __result = base.HighlightColor;
                return __result;
            }
            
            set
            {
                base.HighlightColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(536870912)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor HotColor
        {
            get
            {
                TColor __result;
                __result = base.HotColor;
                return __result;
            }
            
            set
            {
                base.HotColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(16777215)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor HotFontColor
        {
            get
            {
                TColor __result;
                __result = base.HotFontColor;
                return __result;
            }
            
            set
            {
                base.HotFontColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor FrameTopLeftInner
        {
            get
            {
                TColor __result;
                __result = base.FrameTopLeftInner;
                return __result;
            }
            
            set
            {
                base.FrameTopLeftInner = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute( - 16777195)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor FrameTopLeftOuter
        {
            get
            {
                TColor __result;
                __result = base.FrameTopLeftOuter;
                return __result;
            }
            
            set
            {
                base.FrameTopLeftOuter = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor FrameBottomRightInner
        {
            get
            {
                TColor __result;
                __result = base.FrameBottomRightInner;
                return __result;
            }
            
            set
            {
                base.FrameBottomRightInner = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute( - 16777195)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor FrameBottomRightOuter
        {
            get
            {
                TColor __result;
                __result = base.FrameBottomRightOuter;
                return __result;
            }
            
            set
            {
                base.FrameBottomRightOuter = value;
            }
        }
        
        /// <summary>
        /// Its declared default is -16777195, but UpdateColors never assigns it, so after an update
        /// its value depends only on the base update and on earlier assignments.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute( - 16777195)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor BtnFrameColor
        {
            get
            {
                TColor __result;
                __result = base.BtnFrameColor;
                return __result;
            }
            
            set
            {
                base.BtnFrameColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute( - 16777195)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor BtnSelectedColor
        {
            get
            {
                TColor __result;
                __result = base.BtnSelectedColor;
                return __result;
            }
            
            set
            {
                base.BtnSelectedColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor BtnSelectedFont
        {
            get
            {
                TColor __result;
                __result = base.BtnSelectedFont;
                return __result;
            }
            
            set
            {
                base.BtnSelectedFont = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor MenuColor
        {
            get
            {
                TColor __result;
                __result = base.MenuColor;
                return __result;
            }
            
            set
            {
                base.MenuColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(536870912)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor DisabledColor
        {
            get
            {
                TColor __result;
                __result = base.DisabledColor;
                return __result;
            }
            
            set
            {
                base.DisabledColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute( - 16777195)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor SelectedColor
        {
            get
            {
                TColor __result;
                __result = base.SelectedColor;
                return __result;
            }
            
            set
            {
                base.SelectedColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor SelectedFontColor
        {
            get
            {
                TColor __result;
                __result = base.SelectedFontColor;
                return __result;
            }
            
            set
            {
                base.SelectedFontColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor ShadowColor
        {
            get
            {
                TColor __result;
                __result = base.ShadowColor;
                return __result;
            }
            
            set
            {
                base.ShadowColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TColor UnusedColor
        {
            get
            {
                TColor __result;
                __result = base.UnusedColor;
                return __result;
            }
            
            set
            {
                base.UnusedColor = value;
            }
        }
        
        /// <summary>
        /// Synchronized on an instance method locks this object for the whole call, so this getter,
        /// the setter below and the event's add and remove accessors never run at the same time on
        /// one map.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnColorChange()
        {
            TNotifyEvent __result;
            __result = base.get_OnColorChange();
            return __result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnColorChange(TNotifyEvent Value)
        {
            base.set_OnColorChange(Value);
        }
        
        /// <summary>
        /// Handlers are added to and removed from the base event rather than to a field of this
        /// class, so the subscriptions live in the base class.
        /// </summary>
        public event TNotifyEvent OnColorChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnColorChange += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnColorChange -= value;
            }
        }
        
        /// <summary>
        /// The owner is passed unchanged to the base constructor, and this constructor sets no
        /// colors itself.
        /// </summary>
        public TTwilightColorMap(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
        }
        
        /// <summary>
        /// Per-type object for TTwilightColorMap: its constructor records this map's type handle
        /// and sets the parent to TCustomActionBarColorMap.xf.bxe, and the override below creates
        /// new maps, so code holding only an aco can build a TTwilightColorMap for an owner without
        /// naming the class.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliant(false)]
        public class aco : TCustomActionBarColorMap.xf
        {
            /// <summary>
            /// Shared instance created once by the static constructor; constructing aco again gives
            /// a separate object holding the same two values.
            /// </summary>
            public static aco ccs;
            
            public aco()
            {
                FInstanceTypeHandle = typeof(TTwilightColorMap).TypeHandle;
                FClassParent = TCustomActionBarColorMap.xf.bxe;
            }
            
            static aco()
            {
                // ccs is assigned before the outer class's static constructor is forced, so it is
                // already set while that constructor and the ActnColorMaps setup it triggers are
                // running.
                ccs = new aco();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTwilightColorMap).TypeHandle);
            }
            
            /// <summary>
            /// Each call builds a separate map created with AOwner as its owner and returns it
            /// typed as object, so callers have to cast it back.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object Result;
                Result = new TTwilightColorMap(AOwner);
                return Result;
            }
        }
    }
    
    /// <summary>
    /// Alias class with no state that points through TAlias to TActionClient's nested wa type and
    /// through TClassRef to TActionClient itself.
    /// </summary>
    [TAlias(typeof(TActionClient.wa))]
    [TClassRef(typeof(TActionClient))]
    public class TActionClientClass : TAliasTypeBase
    {
        
        public TActionClientClass()
        {
        }
        
        /// <summary>
        /// Returns the same type named in the TAlias attribute above; if one of the two is changed
        /// without the other, they no longer agree.
        /// </summary>
        public System.Type GetOriginalType()
        {
            System.Type Result;
            Result = typeof(TActionClient.wa);
            return Result;
        }
    }
    
    /// <summary>
    /// Alias class with no state that points through TAlias to TCustomizeActionToolBar's nested yb
    /// type and through TClassRef to TCustomizeActionToolBar itself.
    /// </summary>
    [TAlias(typeof(TCustomizeActionToolBar.yb))]
    [TClassRef(typeof(TCustomizeActionToolBar))]
    public class TCustomizeActionToolBarClass : TAliasTypeBase
    {
        
        public TCustomizeActionToolBarClass()
        {
        }
        
        /// <summary>
        /// Returns the same type named in the TAlias attribute above; if one of the two is changed
        /// without the other, they no longer agree.
        /// </summary>
        public System.Type GetOriginalType()
        {
            System.Type Result;
            Result = typeof(TCustomizeActionToolBar.yb);
            return Result;
        }
    }
}
