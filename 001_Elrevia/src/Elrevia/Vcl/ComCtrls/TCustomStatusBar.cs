/*
 * Wraps the common-controls status bar window (msctls_statusbar32) as a control that shows either
 * one simple text pane or a collection of TStatusPanel items. Panel edits reach UpdatePanel(index,
 * false), which only flags the panel and invalidates its rectangle. The next WM_PAINT runs
 * UpdatePanels(false, true), which sends text and style for each flagged panel. Owner-drawn panels
 * come back through CNDrawItem to DrawPanel. Settings fixed at window creation, such as the grip
 * style and background colour, are reapplied by recreating the window, after which CreateWnd
 * replays panes, simple text and simple mode.
 */
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Themes;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>
    /// Owns FPanels and FCanvas and frees both in Dispose; the hint, panel-drawing and panel-class
    /// events each hold at most one handler.
    /// </summary>
    public unsafe class TCustomStatusBar : global::Elrevia.Vcl.TWinControl
    {
        #region Properties

        /// <summary>
        /// Used for drawing panels while CNDrawItem has it attached to the device context of the
        /// current draw request.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public global::Elrevia.Vcl.TCanvas  Canvas
        {
            get
            {
                return FCanvas;
            }
        }

        /// <summary>
        /// When true, ExecuteAction shows THintAction hints in the bar unless an OnHint handler
        /// takes them.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool  AutoHint
        {
            get
            {
                return FAutoHint;
            }

            set
            {
#line 1099 "ComCtrls.pas"
                FAutoHint = value;
            }
        }

        /// <summary>
        /// Setting copies the given collection's contents into the existing FPanels through Assign
        /// rather than replacing the collection object.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public TStatusPanels Panels
        {
            get
            {
                return FPanels;
            }

            set
            {
                SetPanels(value);
            }
        }

        /// <summary>
        /// True shows only the single simple pane holding SimpleText; the panels stay in the
        /// collection and return when simple mode is turned off.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool  SimplePanel
        {
            get
            {
                return FSimplePanel;
            }

            set
            {
                SetSimplePanel(value);
            }
        }

        /// <summary>
        /// Text of the simple pane; it is stored even without a window handle and sent by CreateWnd
        /// once a handle exists.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public string  SimpleText
        {
            get
            {
                return FSimpleText;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetSimpleText(value);
            }
        }

        /// <summary>
        /// Requests a size grip; the grip only appears when ValidateSizeGrip also finds the bar in
        /// the bottom-right corner of a sizeable form.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool  SizeGrip
        {
            get
            {
                return FSizeGrip;
            }

            set
            {
                SetSizeGrip(value);
            }
        }

        /// <summary>
        /// When true, Font follows Screen.HintFont with clBtnText colour; taking the parent's font
        /// turns this off again.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool  UseSystemFont
        {
            get
            {
                return FUseSystemFont;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetUseSystemFont(value);
            }
        }

        #region Events

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TSBCreatePanelClassEvent get_OnCreatePanelClass()
        {
            return FOnCreatePanelClass;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCreatePanelClass(
                       TSBCreatePanelClassEvent Value )
        {
            FOnCreatePanelClass = Value;
        }

        /// <summary>
        /// Single-handler event: add replaces any handler already set, and remove clears it only
        /// when the same delegate is passed. CreatePanel lets the handler swap the panel class
        /// before each panel is built.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public event TSBCreatePanelClassEvent OnCreatePanelClass
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnCreatePanelClass(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if((object)get_OnCreatePanelClass() == (object)value) 
                {
                    set_OnCreatePanelClass(null);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public global::Elrevia.Vcl.Classes.TNotifyEvent get_OnHint()
        {
            return FOnHint;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnHint(
                       global::Elrevia.Vcl.Classes.TNotifyEvent Value )
        {
            FOnHint = Value;
        }

        /// <summary>
        /// Same single-handler scheme; a handler here makes DoHint return true, which stops
        /// ExecuteAction from writing the hint into the bar itself.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public event global::Elrevia.Vcl.Classes.TNotifyEvent OnHint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnHint(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if((object)get_OnHint() == (object)value) 
                {
                    set_OnHint(null);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TCustomDrawPanelEvent get_OnDrawPanel()
        {
            return FOnDrawPanel;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDrawPanel(
                       TCustomDrawPanelEvent Value )
        {
            FOnDrawPanel = Value;
        }

        /// <summary>
        /// Same single-handler scheme; when set, DrawPanel calls it for owner-drawn panels instead
        /// of filling their rectangle.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public event TCustomDrawPanelEvent OnDrawPanel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnDrawPanel(value);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if((object)get_OnDrawPanel() == (object)value) 
                {
                    set_OnDrawPanel(null);
                }
            }
        }

        #endregion

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Acts only when a window exists. In panel mode, panels that inherit their mode take over
        /// the bar's new BiDiMode before edges and texts are refreshed; in simple mode the simple
        /// text is re-sent with its new alignment prefix and reading-order bit.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45116)]
        public virtual void CMBiDiModeChanged(
                       ref global::Elrevia.Vcl.Messages.TMessage Message )
        {
#line 1126 "ComCtrls.pas"
            int i;
#line 1128 "ComCtrls.pas"
            base.CMBiDiModeChanged(ref Message);

#line 1129 "ComCtrls.pas"
            if(HandleAllocated())
            {
            #line 1130 "ComCtrls.pas"
                if(SimplePanel == false)
                {
                #line 1132 "ComCtrls.pas"
                    for(i = 0; i <= (Panels.Count - 1); i += 1)
                    {
                    #line 1134 "ComCtrls.pas"
                        if(Panels[i].ParentBiDiMode)
                        {
                            Panels[i].ParentBiDiModeChanged();
                        }
                    }

                #line 1137 "ComCtrls.pas"
                    // Sends the pane edges, then writes the text of each panel whose FUpdateNeeded
                    // flag is set.
                    UpdatePanels(true, true);
                }
            #line 1140 "ComCtrls.pas"
                else
                {
                    UpdateSimpleText();
                }
            }
        }

        /// <summary>
        /// The background colour reaches the control only in CreateWnd through SB_SETBKCOLOR, so a
        /// colour change recreates the window.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45069)]
        public virtual void CMColorChanged(
                       ref global::Elrevia.Vcl.Messages.TMessage Message )
        {
#line 650 "ComCtrls.pas"
            base.CMColorChanged(ref Message);

#line 651 "ComCtrls.pas"
            RecreateWnd();
        }

        /// <summary>
        /// Taking the parent's font ends system-font tracking; otherwise a later SyncToSystemFont
        /// would overwrite the inherited font.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45320)]
        public virtual void CMParentFontChanged(
                       ref global::Elrevia.Vcl.Messages.TMessage Message )
        {
            base.CMParentFontChanged(ref Message);
            if(FUseSystemFont && ParentFont)
            {
                FUseSystemFont = false;
            }
        }

        /// <summary>
        /// The window is recreated so that CreateWnd resends ColorToRGB(Color), which resolves
        /// system colours such as the default clBtnFace to their current values.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45092)]
        public virtual void CMSysColorChange(
                       ref global::Elrevia.Vcl.Messages.TMessage Message )
        {
            base.CMSysColorChange(ref Message);
            RecreateWnd();
        }

        /// <summary>
        /// Resyncs to the system hint font for the two WParam values tested below; any other
        /// settings change is left to the base handler.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45093)]
        public virtual void CMWinIniChange(
                       ref global::Elrevia.Vcl.Messages.TWMWinIniChange Message )
        {
            base.CMWinIniChange(ref Message);
            if(Message.WParam == 0 || Message.WParam == 42)
            {
                SyncToSystemFont();
            }
        }

        /// <summary>
        /// Refreshes Font from Screen.HintFont; SyncToSystemFont does nothing when UseSystemFont is
        /// off.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45109)]
        public virtual void CMSysFontChanged(
                       ref global::Elrevia.Vcl.Messages.TMessage Message )
        {
            base.CMSysFontChanged(ref Message);
            SyncToSystemFont();
        }

        /// <summary>
        /// Handles owner-draw requests for panels with style psOwnerDraw. The shared FCanvas is
        /// locked, pointed at the request's DC, given the bar font and a solid clBtnFace brush, and
        /// handed to DrawPanel along with the panel chosen by itemID.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(48171)]
        public virtual void CNDrawItem(
                       ref global::Elrevia.Vcl.Messages.TWMDrawItem Message )
        {
#line 1076 "ComCtrls.pas"
            int SaveIndex;
            global::Elrevia.Vcl.Windows.tagDRAWITEMSTRUCT DrawStruct;
            DrawStruct = Message.DrawItemStruct;
            // SaveDC and RestoreDC undo whatever the drawing code selects into a DC that belongs
            // to the control.
            SaveIndex = global::Elrevia.Vcl.Windows.Unit.SaveDC(DrawStruct.hDC);
            // Lock serialises use of the shared canvas while it borrows this DC; Unlock in the
            // finally block releases it even if the handler throws.
            FCanvas.Lock();

        #line 1079 "ComCtrls.pas"
            try
            {
        #line 1080 "ComCtrls.pas"
                FCanvas.Handle = DrawStruct.hDC;
                FCanvas.Font = Font;
                FCanvas.Brush.Color = (global::Elrevia.Vcl.TColor)global::Elrevia.Vcl.Graphics.Unit.clBtnFace;
                FCanvas.Brush.Style = global::Elrevia.Vcl.TBrushStyle.bsSolid;
                // itemID is the zero-based pane index sent by the control, and it matches the
                // Panels index because UpdatePanels numbers the panes in collection order.
                DrawPanel(Panels[(int)DrawStruct.itemID], DrawStruct.rcItem);
            }
        #line 1086 "ComCtrls.pas"
            finally
            {
        #line 1087 "ComCtrls.pas"
                // Detaching the handle leaves FCanvas without the borrowed DC once this message
                // returns.
                FCanvas.Handle = 0;
                FCanvas.Unlock();
                global::Elrevia.Vcl.Windows.Unit.RestoreDC(DrawStruct.hDC, SaveIndex);
            }

        #line 1089 "ComCtrls.pas"
            // A nonzero result reports that the item was drawn.
            Message.Result = 1;
        }

        /// <summary>
        /// With themes on, paints the status-pane theme element over the whole client area and
        /// returns 1, so no default erase follows; otherwise the base handler erases.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(20)]
        public virtual void WMEraseBkGnd(
                       ref global::Elrevia.Vcl.Messages.TWMEraseBkgnd Message )
        {
#line 2149 "ComCtrls.pas"

            if(global::Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
            {
            #line 2151 "ComCtrls.pas"
                global::Elrevia.Vcl.TThemedElementDetails Details;
                Details = global::Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(global::Elrevia.Vcl.TThemedStatus.tsPane);

            #line 2152 "ComCtrls.pas"
                global::Elrevia.Vcl.Themes.Unit.ThemeServices().DrawElement(Message.DC, Details, ClientRect);
                Message.Result = 1;
            }
        #line 2154 "ComCtrls.pas"
            else
            {
        #line 2156 "ComCtrls.pas"
                base.WMEraseBkgnd(ref Message);
            }
        }

        /// <summary>
        /// Answers with the length of SimpleText, counting null as 0, whether or not simple mode is
        /// active and without asking the control.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(14)]
        public virtual void WMGetTextLength(
                       ref global::Elrevia.Vcl.Messages.TWMNoParams Message )
        {
            Message.Result = (FSimpleText != null) ? FSimpleText.Length : 0;
        }

        /// <summary>
        /// Before painting, sends text and style for each panel flagged by UpdatePanel(index,
        /// false), so the text reaches the control in time for the paint that the invalidation
        /// requested.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(15)]
        public virtual void WMPaint(
                       ref global::Elrevia.Vcl.Messages.TWMPaint Message )
        {
#line 1047 "ComCtrls.pas"
            UpdatePanels(false, true);
#line 1048 "ComCtrls.pas"
            base.WMPaint(ref Message);
        }

        /// <summary>
        /// Resize is skipped while the component is loading; the repaint runs in every case.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(5)]
        public virtual void WMSize(
                       ref global::Elrevia.Vcl.Messages.TWMSize Message )
        {
#line 1055 "ComCtrls.pas"
            if((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) == 0)
            {
                Resize();
            }

#line 1056 "ComCtrls.pas"
            Repaint();
        }
#line 1059 "ComCtrls.pas"
        #endregion

        #region Methods

        /// <summary>
        /// When UseSystemFont is on, ScalingFlags is replaced by sfTop alone before the base method
        /// scales by M/D, so only that flag is in effect for this call.
        /// </summary>
        protected internal override void ChangeScale(
                    int M,
                    int D )
        {
            if(UseSystemFont)
            {
                ScalingFlags = global::Elrevia.Vcl.Controls.TScalingFlags.sfTop;
            }

            base.ChangeScale(M, D);
        }

        /// <summary>
        /// Builds one panel. It starts from GetPanelClass, lets an OnCreatePanelClass handler
        /// replace the class by reference, and then asks that class's Meta to construct the item
        /// inside Panels. For TStatusPanel.Meta this yields new TStatusPanel(Panels).
        /// </summary>
        protected internal virtual global::Elrevia.Vcl.ComCtrls.TStatusPanel CreatePanel()
        {
#line 514 "ComCtrls.pas"
            TStatusPanel.Meta PanelClass;
            PanelClass = GetPanelClass();
#line 2098 "ComCtrls.pas"
            if((object)FOnCreatePanelClass != null) { FOnCreatePanelClass(this, ref PanelClass); }
#line 2099 "ComCtrls.pas"
            return (PanelClass.__n44d8890f883820620ec58307(Panels) as global::Elrevia.Vcl.ComCtrls.TStatusPanel);
        }

        /// <summary>
        /// Virtual so that a descendant can supply its own collection; it is called once, from the
        /// constructor.
        /// </summary>
        protected internal virtual global::Elrevia.Vcl.ComCtrls.TStatusPanels CreatePanels()
        {
#line 557 "ComCtrls.pas"
            return new TStatusPanels(this);
        }

        /// <summary>
        /// Registers the bar window classes, subclasses msctls_statusbar32 and adds the grip style
        /// bits. It switches whole-window redraw on or off to match the theme state.
        /// </summary>
        protected internal override void CreateParams(
                    ref global::Elrevia.Vcl.TCreateParams Params )
        {
#line 1904 "ComCtrls.pas"

            // Common controls must be initialised for the bar classes before this window class can
            // be used.
            global::Elrevia.Vcl.CommCtrl.Unit.InitCommonControl(global::Elrevia.Vcl.CommCtrl.Unit.ICC_BAR_CLASSES);

        #line 1905 "ComCtrls.pas"
            base.CreateParams(ref Params);
            CreateSubClass(ref Params, "msctls_statusbar32");
            // SBGripStyles is indexed with 1 only when a grip is both requested (FSizeGrip) and
            // placed where it can work (FSizeGripValid, which CreateWnd refreshes before this
            // runs).
            Params.Style = Params.Style | Unit.SBGripStyles[FSizeGrip && FSizeGripValid ? 1 : 0];

        #line 1910 "ComCtrls.pas"
            // With themes on, CS_HREDRAW and CS_VREDRAW make every resize repaint the whole
            // window, since WMEraseBkGnd paints the themed background across the full ClientRect;
            // without themes both bits are cleared.
            if(global::Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
            {
                Params.WindowClass.style = Params.WindowClass.style | global::Elrevia.Vcl.Windows.Unit.CS_VREDRAW | global::Elrevia.Vcl.Windows.Unit.CS_HREDRAW;
            }
        #line 1914 "ComCtrls.pas"
            else
            {
                Params.WindowClass.style = Params.WindowClass.style & ~(uint)(global::Elrevia.Vcl.Windows.Unit.CS_VREDRAW | global::Elrevia.Vcl.Windows.Unit.CS_HREDRAW);
            }
        }

        /// <summary>
        /// Order matters here. The grip check runs before the window exists so that CreateParams
        /// sees the current FSizeGripValid, and it passes false so it does not recreate a window
        /// that is still being created. After creation, the background colour, pane layout, simple
        /// text and simple mode are replayed.
        /// </summary>
        protected internal override void CreateWnd()
        {
        #line 1922 "ComCtrls.pas"
            ValidateSizeGrip(false);

        #line 1923 "ComCtrls.pas"
            base.CreateWnd();
            // The control takes colours as RGB, so system colour values are resolved first.
            global::Elrevia.Vcl.Windows.Unit.SendMessage(Handle, CommCtrl.Unit.SB_SETBKCOLOR, 0, global::Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color));
            // Sends the pane edges and flags each panel; their text follows on the first paint.
            UpdatePanels(true, false);
            // Null or empty simple text is not sent; part index 255 addresses the simple-mode
            // pane.
            if(FSimpleText != null && FSimpleText != "")
            {
                global::Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, (uint)Unit._SB_SETTEXT, 255, FSimpleText);
            }

        #line 1931 "ComCtrls.pas"
            // Simple mode is entered last, after the panes and the simple text are in place.
            if(FSimplePanel)
            {
                global::Elrevia.Vcl.Windows.Unit.SendMessage(Handle, CommCtrl.Unit.SB_SIMPLE, 1, 0);
            }
        }

        /// <summary>
        /// Returns true only when an OnHint handler exists and has run, which tells ExecuteAction
        /// not to place the hint itself.
        /// </summary>
        protected internal virtual bool DoHint()
        {
            if(FOnHint != null)
            {
                FOnHint(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called from CNDrawItem with FCanvas already prepared; without OnDrawPanel the pane is
        /// only filled with the current brush, which is solid clBtnFace.
        /// </summary>
        protected internal virtual void DrawPanel(
                    TStatusPanel Panel,
                    [System.Runtime.InteropServices.In]
                    TRect Rect )
        {
#line 609 "ComCtrls.pas"
            if(FOnDrawPanel != null)
            {
                FOnDrawPanel(this, Panel, Rect);
            }
#line 613 "ComCtrls.pas"
            else
            {
                FCanvas.FillRect(Rect);
            }
        }

        /// <summary>
        /// Font is stored only when it is set explicitly and not derived from the system, parent or
        /// desktop font.
        /// </summary>
        protected internal bool IsFontStored()
        {
            return !(FUseSystemFont || ParentFont || DesktopFont);
        }

        /// <summary>
        /// Default panel class used by CreatePanel; a descendant can override this to make its
        /// panels a derived type.
        /// </summary>
        [return: Elrevia.Delphi.TAliasType(typeof(TStatusPanelClass))]
        protected internal virtual TStatusPanel.Meta GetPanelClass()
        {
#line 520 "ComCtrls.pas"
            return TStatusPanel.Meta.Instance;
        }
#line 522 "ComCtrls.pas"
        protected internal override void SetParent(
                    global::Elrevia.Vcl.TWinControl AParent )
        {
#line 621 "ComCtrls.pas"
            base.SetParent(AParent);
        }
#line 623 "ComCtrls.pas"
        /// <summary>
        /// Sets the defaults: bottom-aligned, 19 pixels high, clBtnFace background, grip requested,
        /// and font taken from the system hint font.
        /// </summary>
        public TCustomStatusBar(
                   System.ComponentModel.Component AOwner ) : base(AOwner)
        {
#line 237 "ComCtrls.pas"
            ControlStyle = global::Elrevia.Vcl.TControlStyle.csCaptureMouse | global::Elrevia.Vcl.TControlStyle.csClickEvents | 
                            global::Elrevia.Vcl.TControlStyle.csOpaque | global::Elrevia.Vcl.TControlStyle.csDoubleClicks;
            Color = (global::Elrevia.Vcl.TColor)global::Elrevia.Vcl.Graphics.Unit.clBtnFace;
            Height = 19;
            Align = global::Elrevia.Vcl.TAlign.alBottom;
            // A descendant's override of CreatePanels runs here, before that descendant's own
            // constructor body.
            FPanels = CreatePanels();

        #line 244 "ComCtrls.pas"
            FCanvas = new global::Elrevia.Vcl.TControlCanvas();
            ((FCanvas as global::Elrevia.Vcl.TControlCanvas)).Control = this;
            FSizeGrip = true;
            // ParentFont is cleared while FUseSystemFont is still false; system-font tracking is
            // then switched on and applied.
            ParentFont = false;
            FUseSystemFont = true;
            SyncToSystemFont();
        }
#line 250 "ComCtrls.pas"
        /// <summary>
        /// Disposed_ guards against a second run; the canvas and panels are freed before the base
        /// control is disposed.
        /// </summary>
        public override void Dispose()
        {
            if(!Disposed_)
            {
#line 251 "ComCtrls.pas"
                FCanvas.Free();
                FPanels.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Handles a THintAction when AutoHint is on and no OnHint handler took it. The hint goes
        /// to SimpleText in simple mode or when there are no panels, and otherwise to the first
        /// panel. Every other case, including a hint an OnHint handler took, falls through to the
        /// base method.
        /// </summary>
        public override bool ExecuteAction(
                      global::Elrevia.Vcl.TBasicAction Action )
        {
#line 1106 "ComCtrls.pas"
            if(AutoHint && Action is StdActns.THintAction && DoHint() == false)
            {
            #line 1108 "ComCtrls.pas"
                if(SimplePanel || Panels.Count == 0)
                {
                    SimpleText = (Action as global::Elrevia.Vcl.StdActns.THintAction).Hint;
                }
                else
                {
                    Panels[0].Text = (Action as global::Elrevia.Vcl.StdActns.THintAction).Hint;
                }

            #line 1109 "ComCtrls.pas"
                return true;
            }
        #line 1113 "ComCtrls.pas"
            else
            {
        #line 1115 "ComCtrls.pas"
                return base.ExecuteAction(Action);
            }
        }

        /// <summary>
        /// Mirrors the panel order while keeping the split of widths. Width becomes the space left
        /// for the last panel, which stretches to the edge. Example: ClientWidth 300 with widths
        /// 50, 80 and 100 gives Width 300-50-80 = 170 and StripWidth 50; after reversal the first
        /// panel is set to 170 and the last to 50.
        /// </summary>
        public override void FlipChildren(
                      bool AllLevels )
        {
#line 1158 "ComCtrls.pas"
            int Index;
            int Width;
            int StripWidth;
            global::Elrevia.Vcl.ComCtrls.TStatusPanels Temp;
#line 1160 "ComCtrls.pas"
            // Runs only when a window exists, the bar is in panel mode and it has at least one
            // panel.
            if(HandleAllocated() && !SimplePanel && Panels.Count > 0)
            {
            #line 1162 "ComCtrls.pas"
                Width = ClientWidth;
                StripWidth = Panels[0].Width;
                for(Index = 0; Index <= (Panels.Count - 2); Index += 1)
                {
                    Width = Width - Panels[Index].Width;
                }

            #line 1166 "ComCtrls.pas"
                // A copy is taken first because assigning in place would overwrite panels before
                // they are read.
                Temp = new TStatusPanels(this);
                try
                {
                // * // begin of for statement
                #line 1168 "ComCtrls.pas"
                    {
                        int __index1__ = 0;
                        int __index2__ = Panels.Count - 1;
                        for(Index = __index1__; Index <= __index2__; Index += 1)
                        {
                            // Assign copies text, width, alignment, bevel and style; the BiDiMode
                            // settings stay with each position.
                            Temp.Add().Assign(Panels[Index]);
                        }
                    }
                // * // end of for statement

                #line 1170 "ComCtrls.pas"
                    for(Index = 0; Index <= (Panels.Count - 1); Index += 1)
                    {
                    #line 1172 "ComCtrls.pas"
                        // Position Index takes the copy from the mirrored position Count-1-Index.
                        Panels[Index].Assign(Temp[(Panels.Count - Index) - 1]);
                    }
                }
            #line 1175 "ComCtrls.pas"
                finally
                {
                    Temp.Free();
                }

            #line 1178 "ComCtrls.pas"
                // With a single panel there is no width to rebalance.
                if(Panels.Count > 1)
                {
                    Panels[Panels.Count - 1].Width = StripWidth;
                    Panels[0].Width = Width;
                }

            #line 1183 "ComCtrls.pas"
                // Sends the new edges and the text of the panels flagged by the assignments.
                UpdatePanels(true, true);
            }
        }

        /// <summary>
        /// After every move or resize the grip position is checked again, and the window is
        /// recreated if the grip's validity changed.
        /// </summary>
        public override void SetBounds(
                      int ALeft,
                      int ATop,
                      int AWidth,
                      int AHeight )
        {
#line 1269 "ComCtrls.pas"
            base.SetBounds(ALeft, ATop, AWidth, AHeight);

#line 1270 "ComCtrls.pas"
            ValidateSizeGrip(true);
        }
#line 2223 "ComCtrls.pas"
        #endregion

        #region Fields

        /// <summary>
        /// Created in the constructor; assigning to Panels copies into it rather than replacing it.
        /// </summary>
        internal TStatusPanels FPanels;
        /// <summary>
        /// A TControlCanvas bound to this control and borrowed by CNDrawItem for each owner-draw
        /// request.
        /// </summary>
        internal global::Elrevia.Vcl.TCanvas FCanvas;
        internal string FSimpleText;
        internal bool FSimplePanel;
        internal bool FSizeGrip;
        /// <summary>
        /// Result of the last ValidateSizeGrip; CreateParams adds the grip only when this and
        /// FSizeGrip are both true.
        /// </summary>
        internal bool FSizeGripValid;
        internal bool FUseSystemFont;
        internal bool FAutoHint;
        internal TCustomDrawPanelEvent FOnDrawPanel;
        internal global::Elrevia.Vcl.Classes.TNotifyEvent FOnHint;
        internal TSBCreatePanelClassEvent FOnCreatePanelClass;

        #endregion


        #region Support Code

        #region TCustomStatusBar

        internal void SetPanels(
                    TStatusPanels Value )
        {
#line 1029 "ComCtrls.pas"
            FPanels.Assign(Value);
        }

        /// <summary>
        /// Acts only on a new value; without a handle the flag waits for CreateWnd, which sends
        /// SB_SIMPLE at that point.
        /// </summary>
        internal void SetSimplePanel(
                    bool Value )
        {
#line 999 "ComCtrls.pas"
            if(FSimplePanel != Value)
            {
                FSimplePanel = Value;

            #line 1006 "ComCtrls.pas"
                if(HandleAllocated())
                {
                    global::Elrevia.Vcl.Windows.Unit.SendMessage(Handle, CommCtrl.Unit.SB_SIMPLE, FSimplePanel ? 1 : 0, 0);
                }
            }
        }

        /// <summary>
        /// Null and empty count as the same text, so switching between them sends nothing to the
        /// control.
        /// </summary>
        internal void SetSimpleText(
                    [System.Runtime.InteropServices.In]
                    string Value )
        {
#line 1010 "ComCtrls.pas"

            if((FSimpleText ?? "") != (Value ?? ""))
            {
                FSimpleText = Value;
                UpdateSimpleText();
            }
        }

        internal void SetSizeGrip(
                    bool Value )
        {
#line 1274 "ComCtrls.pas"
            if(FSizeGrip != Value)
            {
            #line 1276 "ComCtrls.pas"
                FSizeGrip = Value;

            #line 1277 "ComCtrls.pas"
                // Grip style is fixed at window creation, so validity is refreshed and the window
                // is recreated for the new grip style to take effect.
                ValidateSizeGrip(false);
                RecreateWnd();
            }
        }

        /// <summary>
        /// Turning it on first drops ParentFont, because CMParentFontChanged clears the flag
        /// whenever ParentFont is true, and then copies the system hint font. Turning it off leaves
        /// the current font unchanged.
        /// </summary>
        internal void SetUseSystemFont(
                    [System.Runtime.InteropServices.In]
                    bool Value )
        {
#line 1243 "ComCtrls.pas"
            if(FUseSystemFont != Value)
            {
            #line 1244 "ComCtrls.pas"
                FUseSystemFont = Value;

            #line 1245 "ComCtrls.pas"
                if(Value)
                {
                #line 1246 "ComCtrls.pas"
                    if(ParentFont)
                    {
                        ParentFont = false;
                    }

                #line 1248 "ComCtrls.pas"
                    SyncToSystemFont();
                }
            }
        }

        /// <summary>
        /// The grip is valid only when the parent form is sizeable (bsSizeable or bsSizeToolWin)
        /// and the bar's bottom-right corner, mapped into the form, lands exactly on the form's
        /// client bottom-right. Example: a 400 by 300 client area with the bar at top 281, width
        /// 400 and height 19 maps to (400, 300) and passes. Without a parent form the grip is not
        /// valid.
        /// </summary>
        internal void ValidateSizeGrip(
                    bool ARecreate )
        {
            global::Elrevia.Vcl.TCustomForm Form;
            bool SizeGripValid = false;
            Form = global::Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
            if((object)Form != null)
            {
                if(Form.BorderStyle == global::Elrevia.Vcl.Forms.TFormBorderStyle.bsSizeable ||
                   Form.BorderStyle == global::Elrevia.Vcl.Forms.TFormBorderStyle.bsSizeToolWin)
                {
                    global::Elrevia.Vcl.Types.TPoint BottomRight;
                    BottomRight = ClientToParent(global::Elrevia.Vcl.Types.Unit.Point(Width, Height), Form);
                    SizeGripValid = BottomRight.X == ((global::Elrevia.Vcl.TControl)Form).ClientWidth &&
                                    BottomRight.Y == ((global::Elrevia.Vcl.TControl)Form).ClientHeight;
                }
            }

            // The window is recreated only on a change and only when ARecreate asks for it;
            // CreateWnd passes false because creation is already under way.
            if(SizeGripValid != FSizeGripValid)
            {
                FSizeGripValid = SizeGripValid;
                if(ARecreate)
                {
                    RecreateWnd();
                }
            }
        }

        /// <summary>
        /// Copies Screen.HintFont and then sets its colour to clBtnText; does nothing unless
        /// UseSystemFont is on.
        /// </summary>
        internal void SyncToSystemFont()
        {
#line 898 "ComCtrls.pas"
            if(FUseSystemFont)
            {
                Font = Elrevia.Vcl.Forms.Unit.Screen.HintFont;
                Font.Color = (global::Elrevia.Vcl.TColor)Elrevia.Vcl.Graphics.Unit.clBtnText;
            }
        }

        /// <summary>
        /// Updates one panel in two phases. With Repaint false it flags the panel and invalidates
        /// only that pane's rectangle, read with SB_GETRECT. With Repaint true, as called from
        /// WMPaint, it sends text and style only if the flag is set, then clears the flag. Nothing
        /// happens without a window handle.
        /// </summary>
        internal void UpdatePanel(
                    int Index,
                    bool Repaint )
        {
#line 1430 "ComCtrls.pas"
            TStatusPanel Panel;
            int Style;
            string Temp;
            Elrevia.Vcl.Types.TRect Rect = default(Elrevia.Vcl.Types.TRect);
        #line 1432 "ComCtrls.pas"
            if(HandleAllocated())
            {
            #line 1434 "ComCtrls.pas"
                Panel = Panels[Index];
                if(!Repaint)
                {
                #line 1436 "ComCtrls.pas"
                    Panel.FUpdateNeeded = true;
                #line 1437 "ComCtrls.pas"
                    // The rectangle is boxed for the struct-message helper and unboxed afterwards
                    // so the values filled in by the control can be read.
                    object RectObject = (object)Rect;
                    Elrevia.Vcl.Messages.Unit.SendGetStructMessage(Handle, CommCtrl.Unit.SB_GETRECT, Panel.Index, 
                            ref RectObject, false);
                    Rect = (Elrevia.Vcl.Types.TRect)RectObject;
                    Elrevia.Vcl.Windows.Unit.InvalidateRect(Handle, ref Rect, true);
                }
            #line 1440 "ComCtrls.pas"
                else
                {
                #line 1441 "ComCtrls.pas"
                    if(Panel.FUpdateNeeded)
                    {
                    #line 1442 "ComCtrls.pas"
                        Panel.FUpdateNeeded = false;
                        // The style bits are combined with the pane index in the SB_SETTEXT word;
                        // pbLowered adds no bit because a sunken pane is the control's default.
                        Style = 0;

                    #line 1444 "ComCtrls.pas"
                        switch(Panel.Bevel)
                        {
                            case TStatusPanelBevel.pbNone:
                                Style |= CommCtrl.Unit.SBT_NOBORDERS;
                                break;
                            case TStatusPanelBevel.pbRaised:
                                Style |= CommCtrl.Unit.SBT_POPOUT;
                                break;
                        }

                    #line 1451 "ComCtrls.pas"
                        if(Panel.UseRightToLeftReading())
                        {
                            Style |= CommCtrl.Unit.SBT_RTLREADING;
                        }

                    #line 1453 "ComCtrls.pas"
                        if(Panel.Style == TStatusPanelStyle.psOwnerDraw)
                        {
                            Style |= CommCtrl.Unit.SBT_OWNERDRAW;
                        }

                    #line 1456 "ComCtrls.pas"
                        Temp = Panel.Text;
                        // Under right-to-left alignment, DoRightToLeftAlignment mirrors left and
                        // right before adding the tab prefixes; otherwise the alignment is used as
                        // set.
                        if(Panel.UseRightToLeftAlignment())
                        {
                            DoRightToLeftAlignment(ref Temp, Panel.Alignment, Panel.UseRightToLeftAlignment());
                        }
                    #line 1458 "ComCtrls.pas"
                        else
                        {
                            switch(Panel.Alignment)
                            {
                                case global::Elrevia.Vcl.Classes.TAlignment.taRightJustify:
                                    // In the control's text, one leading tab centres the text and
                                    // two right-align it; left-aligned text gets no prefix.
                                    Temp = "\t\t" + Temp;
                                    break;
                                case global::Elrevia.Vcl.Classes.TAlignment.taCenter:
                                    Temp = "\t" + Temp;
                                    break;
                            }
                        }

                    #line 1469 "ComCtrls.pas"
                        global::Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, (uint)Unit._SB_SETTEXT, Panel.Index | Style, 
                                Temp);
                    }
                }
            }
        }
#line 1475 "ComCtrls.pas"
        /// <summary>
        /// UpdateRects sends the right edge of each pane, for at most 128 panes, and UpdateText
        /// picks the phase passed to UpdatePanel for each panel. Example: widths 50, 80 and 100
        /// give edges 50, 130 and -1, so the last pane stretches to the bar's right end and its own
        /// Width is not used.
        /// </summary>
        internal void UpdatePanels(
                    bool UpdateRects,
                    bool UpdateText )
        {
#line 1479 "ComCtrls.pas"
            int I;
            int TotalWidth;
            int PanelCount;
            int[] Parts = new int[128];
#line 1479 "ComCtrls.pas"
            if(HandleAllocated())
            {
            #line 1481 "ComCtrls.pas"
                PanelCount = Panels.Count;
                if(UpdateRects)
                {
                #line 1483 "ComCtrls.pas"
                    if(PanelCount > 128)
                    {
                        PanelCount = 128;
                    }

                #line 1485 "ComCtrls.pas"
                    // With no panels, a single stretching pane is set and its text is cleared so
                    // no old text remains.
                    if(PanelCount == 0)
                    {
                    #line 1486 "ComCtrls.pas"
                        Parts[0] = -1;
                #line 1488 "ComCtrls.pas"
                        global::Elrevia.Vcl.Messages.Unit.SendStructMessage(Handle, CommCtrl.Unit.SB_SETPARTS, 1, Parts[0]);
                        global::Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, (uint)Unit._SB_SETTEXT, 0, "");
                    }
                #line 1491 "ComCtrls.pas"
                    else
                    {
                    #line 1492 "ComCtrls.pas"
                        TotalWidth = 0;
                    // * // begin of for statement
                    #line 1493 "ComCtrls.pas"
                        {
                            int __index1__ = 0;
                            // The edges are running totals of the widths up to the second-to-last
                            // panel.
                            int __index2__ = PanelCount - 2;
                            for(I = __index1__; I <= __index2__; I += 1)
                            {
                                TotalWidth += Panels[I].Width;
                                Parts[I] = TotalWidth;
                            }
                        }
                    // * // end of for statement

                    #line 1494 "ComCtrls.pas"
                        Parts[PanelCount - 1] = -1;

                    #line 1495 "ComCtrls.pas"
                        global::Elrevia.Vcl.CommCtrl.Unit.SendArrayMessage(Handle, CommCtrl.Unit.SB_SETPARTS, PanelCount, Parts);
                    }
                }
            // * // begin of for statement
            #line 1498 "ComCtrls.pas"
                {
                    // Only UpdateRects clamps the count to 128, so without it every panel is
                    // visited.
                    int __index1__ = 0;
                    int __index2__ = PanelCount - 1;
                    for(I = __index1__; I <= __index2__; I += 1)
                    {
                        UpdatePanel(I, UpdateText);
                    }
                }
            // * // end of for statement
            }
        }
#line 524 "ComCtrls.pas"
        #endregion

        #region TCustomStatusBar.Meta

        /// <summary>
        /// Class-reference object for the bar; Instance is the shared Meta, and its factory builds
        /// a TCustomStatusBar for a given owner.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public unsafe class Meta : global::Elrevia.Vcl.TWinControl.kc
        {
            public Meta()
            {
                FInstanceTypeHandle = typeof(TCustomStatusBar).TypeHandle;
                FClassParent = global::Elrevia.Vcl.TWinControl.kc.bbr;
            }

            static Meta()
            {
                Instance = new TCustomStatusBar.Meta();
                // Runs TCustomStatusBar's static constructor once Instance is set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomStatusBar).TypeHandle);
            }
#line 234 "ComCtrls.pas"
            public override object __n44d8890f883820620ec58307(
                               System.ComponentModel.Component AOwner )
            {
#line 234 "ComCtrls.pas"
                return new TCustomStatusBar(AOwner);
            }

            public static TCustomStatusBar.Meta Instance;
        }
#line 528 "ComCtrls.pas"
        #endregion


#line 1184 "ComCtrls.pas"
        /// <summary>
        /// Adds the tab prefixes for an alignment, after optionally mirroring it. Example:
        /// taLeftJustify with ARTLAlignment true becomes right-justified through
        /// ChangeBiDiModeAlignment and gets two tabs; with false it stays without a prefix.
        /// </summary>
        internal void DoRightToLeftAlignment(
                    ref string Str,
                    global::Elrevia.Vcl.Classes.TAlignment AAlignment,
                    bool ARTLAlignment )
        {
#line 1186 "ComCtrls.pas"
            if(ARTLAlignment)
            {
                global::Elrevia.Vcl.Controls.Unit.ChangeBiDiModeAlignment(ref AAlignment);
            }

#line 1187 "ComCtrls.pas"
            if(AAlignment == global::Elrevia.Vcl.Classes.TAlignment.taRightJustify)
            {
                Str = "\t\t" + Str;
            }
#line 1189 "ComCtrls.pas"
            else
            {
                if(AAlignment == global::Elrevia.Vcl.Classes.TAlignment.taCenter)
                {
                    Str = "\t" + Str;
                }
            }
        }

        /// <summary>
        /// Under right-to-left alignment, left-aligned simple text is turned into right-justified
        /// text. It is sent to pane 255, the simple-mode pane, with the reading-order bit taken
        /// from SBRTLReading. Without a handle nothing is sent.
        /// </summary>
        internal void UpdateSimpleText()
        {
#line 1017 "ComCtrls.pas"
            string Temp = FSimpleText;
            DoRightToLeftAlignment(ref Temp, TAlignment.taLeftJustify, UseRightToLeftAlignment());

#line 1026 "ComCtrls.pas"
            if(HandleAllocated())
            {
            #line 1027 "ComCtrls.pas"
            global::Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, (uint)Unit._SB_SETTEXT, 255 | Unit.SBRTLReading[UseRightToLeftReading() ? 1 : 0], 
                            Temp);
            }
        }

        /// <summary>
        /// Runs the Unit class's static constructor before this class is used.
        /// </summary>
        static TCustomStatusBar()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        #endregion
    }
}
