/*
 * Describes one pane of a status bar: its text, width, alignment, bevel, style and bidirectional
 * mode. Each setter stores a new value and calls Changed, passing true only for Width, which moves
 * the pane edges; TStatusPanels.Update then turns item updates into bar calls. BiDiMode is
 * inherited from the owning bar while ParentBiDiMode is true, and setting a different BiDiMode
 * ends that inheritance. TCustomStatusBar.UpdatePanel uses FUpdateNeeded to defer text updates
 * until the next paint.
 */
using Elrevia.Vcl.Classes;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>
    /// Built through TStatusPanel.Meta by the bar's CreatePanel, so derived panel types can come in
    /// through GetPanelClass or OnCreatePanelClass.
    /// </summary>
    public class TStatusPanel : global::Elrevia.Vcl.TCollectionItem
    {
        #region Properties

        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        public global::Elrevia.Vcl.Classes.TAlignment  Alignment
        {
            get
            {
                return FAlignment;
            }

            set
            {
                SetAlignment(value);
            }
        }

        [System.ComponentModel.DefaultValueAttribute((short)1)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TStatusPanelBevel  Bevel
        {
            get
            {
                return FBevel;
            }

            set
            {
                SetBevel(value);
            }
        }

        /// <summary>
        /// Setting a value that differs from the current one also clears ParentBiDiMode, even when
        /// the new value equals the bar's mode.
        /// </summary>
        public global::Elrevia.Vcl.Classes.TBiDiMode  BiDiMode
        {
            get
            {
                return FBiDiMode;
            }

            set
            {
                SetBiDiMode(value);
            }
        }

        /// <summary>
        /// BiDiMode is stored only when it is not inherited from the bar.
        /// </summary>
        public bool stored_BiDiMode()
        {
            return IsBiDiModeStored();
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)(-1))]
        public bool  ParentBiDiMode
        {
            get
            {
                return FParentBiDiMode;
            }

            set
            {
                SetParentBiDiMode(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        public TStatusPanelStyle  Style
        {
            get
            {
                return FStyle;
            }

            set
            {
                SetStyle(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public string  Text
        {
            get
            {
                return FText;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetText(value);
            }
        }

        /// <summary>
        /// UpdatePanels adds this width to the running edge total for every pane except the last,
        /// which stretches to the end of the bar.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public int Width
        {
            get
            {
                return FWidth;
            }

            set
            {
                SetWidth(value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies five properties through their setters, so each differing value raises Changed;
        /// BiDiMode and ParentBiDiMode are not copied. Sources of any other type go to the base
        /// Assign.
        /// </summary>
        public override void Assign(
                System.MarshalByRefObject Source )
        {
#line 150 "ComCtrls.pas"
           
            if(Source is global::Elrevia.Vcl.ComCtrls.TStatusPanel)
            {
                Text = (Source as global::Elrevia.Vcl.ComCtrls.TStatusPanel).Text;
                Width = (Source as global::Elrevia.Vcl.ComCtrls.TStatusPanel).Width;
                Alignment = (Source as global::Elrevia.Vcl.ComCtrls.TStatusPanel).Alignment;
                Bevel = (Source as global::Elrevia.Vcl.ComCtrls.TStatusPanel).Bevel;
                Style = (Source as global::Elrevia.Vcl.ComCtrls.TStatusPanel).Style;
            }
            else
            {
              base.Assign(Source);
            }
#line 159 "ComCtrls.pas"
        }

        /// <summary>
        /// Pulls BiDiMode from the bar that owns the collection while inheritance is on. The
        /// BiDiMode setter clears FParentBiDiMode, so the flag is set back to true afterwards;
        /// without that step, the first sync would end inheritance.
        /// </summary>
        public void ParentBiDiModeChanged()
        {
#line 356 "ComCtrls.pas"
            if(FParentBiDiMode && (object)GetOwner() != null)
            {
                BiDiMode = (GetOwner() as global::Elrevia.Vcl.ComCtrls.TStatusPanels).FStatusBar.BiDiMode;
                FParentBiDiMode = true;
            }
#line 360 "ComCtrls.pas"
        }

        /// <summary>
        /// True only on a Middle East system locale and only for bdRightToLeft exactly.
        /// </summary>
        public bool UseRightToLeftAlignment()
        {
            return (global::Elrevia.Vcl.SysUtils.Unit.SysLocale.MiddleEast && BiDiMode == global::Elrevia.Vcl.Classes.TBiDiMode.bdRightToLeft);
        }

        /// <summary>
        /// Reading order is right-to-left for any mode other than bdLeftToRight, again only on a
        /// Middle East locale.
        /// </summary>
        public bool UseRightToLeftReading()
        {
            return (global::Elrevia.Vcl.SysUtils.Unit.SysLocale.MiddleEast && BiDiMode != global::Elrevia.Vcl.Classes.TBiDiMode.bdLeftToRight);
        }

        #endregion

        #region Fields

        internal string FText;
        /// <summary>
        /// Defaults are a width of 50, a lowered bevel and a BiDiMode inherited from the bar.
        /// </summary>
        internal int FWidth = 50;
        internal global::Elrevia.Vcl.Classes.TAlignment FAlignment;
        internal TStatusPanelBevel FBevel = TStatusPanelBevel.pbLowered;
        internal global::Elrevia.Vcl.Classes.TBiDiMode FBiDiMode;
        internal bool FParentBiDiMode = true;
        internal TStatusPanelStyle FStyle;
        /// <summary>
        /// Set when the pane is invalidated, and cleared once its text has been sent during the
        /// next paint.
        /// </summary>
        internal bool FUpdateNeeded;

        #endregion


        #region Support Code

        #region TStatusPanel

        /// <summary>
        /// Field initialisers run before the base constructor, so FParentBiDiMode is already true
        /// here and the panel takes the bar's mode at once.
        /// </summary>
        public TStatusPanel( 
                    global::Elrevia.Vcl.TCollection Collection ) : base(Collection)
        {
#line 352 "ComCtrls.pas"
            ParentBiDiModeChanged();
        }
#line 354 "ComCtrls.pas"

        internal void SetAlignment(
                    global::Elrevia.Vcl.Classes.TAlignment Value )
        {
#line 196 "ComCtrls.pas"
            if (FAlignment != Value)
            {
                FAlignment = Value;
                Changed(false);
            }
        }

        internal void SetBevel(
                    TStatusPanelBevel Value )
        {
#line 218 "ComCtrls.pas"
            if (FBevel != Value)
            {
                FBevel = Value;
                Changed(false);
            }
        }

        internal void SetBiDiMode(
                    global::Elrevia.Vcl.Classes.TBiDiMode Value )
        {
#line 327 "ComCtrls.pas"
            if (Value != FBiDiMode)
            {
                FBiDiMode = Value;
                FParentBiDiMode = false;
                Changed(false);
            }
        }

        /// <summary>
        /// Turning inheritance on pulls the bar's mode at once; turning it off keeps the current
        /// mode.
        /// </summary>
        internal void SetParentBiDiMode(
                    bool Value )
        {
#line 324 "ComCtrls.pas"
            if(FParentBiDiMode != Value)
            {
                FParentBiDiMode = Value;
                ParentBiDiModeChanged();
            }
        }

        internal void SetStyle(
                    TStatusPanelStyle Value )
        {
#line 267 "ComCtrls.pas"
            if (FStyle != Value)
            {
                FStyle = Value;
                Changed(false);
            }
        }

        internal void SetText(
                    [System.Runtime.InteropServices.In]
                    string Value )
        {
#line 182 "ComCtrls.pas"
            if ((FText ?? "") != (Value ?? ""))
            {
                FText = Value;
                Changed(false);
            }
        }

        /// <summary>
        /// Passes true to Changed, unlike the other setters, because a width change moves the edges
        /// of the panes that follow.
        /// </summary>
        internal void SetWidth(
                    int Value )
        {
#line 208 "ComCtrls.pas"
            if (FWidth != Value)
            {
                FWidth = Value;
                Changed(true);
            }
        }

        internal bool IsBiDiModeStored()
        {
#line 332 "ComCtrls.pas"
            return !FParentBiDiMode;
        }

        /// <summary>
        /// Shows the panel text and falls back to the base name when the text is null or empty.
        /// </summary>
        protected internal override string GetDisplayName()
        {
#line 341 "ComCtrls.pas"
            string Result;
#line 343 "ComCtrls.pas"
            Result = Text;

#line 344 "ComCtrls.pas"
            if(Result == null || Result == "")
            {
                Result = base.GetDisplayName();
            }

#line 346 "ComCtrls.pas"
            return Result;
        }
#line 348 "ComCtrls.pas"
        #endregion

        #region TStatusPanel.Meta

        /// <summary>
        /// Instance is the panel class reference that GetPanelClass returns; its factory builds a
        /// TStatusPanel inside the given collection.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public unsafe class Meta : global::Elrevia.Vcl.TCollectionItem.hz
        {
            public Meta()
            {
                FInstanceTypeHandle = typeof(TStatusPanel).TypeHandle;
                FClassParent = global::Elrevia.Vcl.TCollectionItem.hz.azs;
            }

            static Meta()
            {
                Instance = new TStatusPanel.Meta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStatusPanel).TypeHandle);
            }
#line 65 "ComCtrls.pas"
            public override object __n44d8890f883820620ec58307(
                               global::Elrevia.Vcl.TCollection Collection )
            {
#line 65 "ComCtrls.pas"
                return new TStatusPanel(Collection);
            }

            public static TStatusPanel.Meta Instance;
        }
#line 68 "ComCtrls.pas"
        #endregion

#line 139 "ComCtrls.pas"
        /// <summary>
        /// Runs the Unit class's static constructor before any panel is used.
        /// </summary>
        static TStatusPanel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        #endregion
    }
}
