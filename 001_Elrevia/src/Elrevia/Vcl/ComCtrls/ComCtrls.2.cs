/*
 * Wraps the Windows animation common control as a component that plays AVI clips from a file, a
 * resource of a module, or a built-in shell clip chosen by TCommonAVI. The source setters clear
 * competing source fields, then either close the control or call Reset, which closes it and seeks
 * to frame 1, reopening it through CheckOpen. InternalOpen opens the clip with _ACM_OPEN, then
 * reads frame count and size from a stream over the same clip to set the default play range and
 * auto-size. Play, Seek and Stop all send ACM_PLAY. DestroyWnd and CreateWnd together keep the
 * open and active flags across window recreation, so playback resumes.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Dialogs;
using System.IO;

using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>
    /// Selects a built-in shell clip; each value other than aviNone is used as an index into
    /// CommonAVIId to get its resource id, and aviNone means a file or resource source is used
    /// instead.
    /// </summary>
    public enum TCommonAVI
    {
        aviNone,
        aviFindFolder,
        aviFindFile,
        aviFindComputer,
        aviCopyFiles,
        aviCopyFile,
        aviCopyFiles2,
        aviCopyFile2,
        aviRecycle,
        aviEmpty,
        aviDelete
    }
    /// <summary>
    /// Snapshot of the five clip-source fields, packed so SetFileName can put them all back if
    /// opening the new file throws.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    struct TAnimateParams
    {
        public string FileName;
        public TCommonAVI CommonAVI;
        public int ResHandle;
        public string ResName;
        public int ResId;
        static TAnimateParams()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    /// <summary>
    /// The animation control component; the F-fields below hold property state that survives window
    /// recreation.
    /// </summary>
    public class TAnimate : TWinControl
    {
        bool FActive;
        string FFileName;
        bool FCenter;
        TCommonAVI FCommonAVI;
        int FFrameCount;
        int FFrameHeight;
        int FFrameWidth;
        bool FOpen;
        /// <summary>
        /// Set by source changes that need a new window before the next open; InternalOpen checks
        /// it and CreateWnd clears it.
        /// </summary>
        bool FRecreateNeeded;
        int FRepetitions;
        int FResHandle;
        int FResId;
        string FResName;
        /// <summary>
        /// Records that Active was set to true while streaming in, so Loaded can start playback
        /// once loading is done.
        /// </summary>
        bool FStreamedActive;
        bool FTimers;
        bool FTransparent;
        short FStartFrame;
        short FStopFrame;
        /// <summary>
        /// Counts stop notifications already answered by Stop, so CNCommand skips raising OnStop a
        /// second time for them.
        /// </summary>
        int FStopCount;
        TNotifyEvent FOnOpen;
        TNotifyEvent FOnClose;
        TNotifyEvent FOnStart;
        TNotifyEvent FOnStop;
        /// <summary>
        /// Tries to open the clip if not already open and throws with SCannotOpenAVI when the
        /// control still reports closed; Play and Seek rely on this before sending frames.
        /// </summary>
        void CheckOpen()
        {
            SetOpen(true);
            if (!Open)
                throw new Exception(Elrevia.Vcl.Consts.Unit.SCannotOpenAVI);
        }

        /// <summary>
        /// Stops playback first if active, then sends the open message with zero arguments, raises
        /// OnClose and repaints; its return value becomes FOpen in SetOpen.
        /// </summary>
        bool InternalClose()
        {
            bool Result;
            if (FActive)
                Stop();
            Result = Unit.SendMessage(Handle, Unit._ACM_OPEN, 0, 0) != 0;
            DoClose();
            Invalidate();
            return Result;
        }

        bool InternalOpen()
        {
            bool Result;
            TRect SaveBounds = default(TRect);
            object Id;
            // A pending recreate must happen before HandleNeeded, since CreateParams bakes the
            // resource module into the window class on older control versions.
            if (FRecreateNeeded)
                RecreateWnd();
            HandleNeeded();
            // When Center is off the bounds are saved and put back after the open message, so any
            // size change made while opening is undone.
            if (!Center)
                SaveBounds = BoundsRect;
            Id = GetActualResId();
            // GetActualResId returns either a boxed integer id or a string name or path, and each
            // needs its own Perform overload.
            if (Id is int)
                Result = (int)Perform(Unit._ACM_OPEN, GetActualResHandle(), (int)Id) != 0;
            else
                Result = (int)Perform((uint)Unit._ACM_OPEN, GetActualResHandle(), (string)Id) != 0;
            if (!Center)
                BoundsRect = SaveBounds;
            // Only on success are frame info read and the range reset to the whole clip, e.g. a
            // 20-frame clip gives StartFrame 1 and StopFrame 20; this overwrites any earlier
            // StartFrame and StopFrame values.
            if (Result)
            {
                GetFrameInfo();
                FStartFrame = 1;
                FStopFrame = (short)FFrameCount;
                DoOpen();
            }
            return Result;
        }

        void GetAnimateParams(ref object Params)
        {
            TAnimateParams TempParams;
            TempParams.FileName = FFileName;
            TempParams.CommonAVI = FCommonAVI;
            TempParams.ResHandle = FResHandle;
            TempParams.ResName = FResName;
            TempParams.ResId = FResId;
            Params = TempParams;
        }

        /// <summary>
        /// Picks the module that holds the clip: the shell module for a common clip, else an
        /// explicit ResHandle, else the main instance, else this module's HInstance.
        /// </summary>
        int GetActualResHandle()
        {
            int Result;
            if (FCommonAVI != TCommonAVI.aviNone)
                Result = Unit.GetShellModule();
            else if (FResHandle != 0)
                Result = FResHandle;
            else if (WinUtils.Unit.MainInstance() != 0)
                Result = (int)WinUtils.Unit.MainInstance();
            else
                Result = (int)WinUtils.Unit.HInstance();
            return Result;
        }

        /// <summary>
        /// Chooses what to open, in priority order: common clip id, file name, resource name, then
        /// the numeric resource id, which may be 0 when nothing is set.
        /// </summary>
        object GetActualResId()
        {
            object Result;
            if (FCommonAVI != TCommonAVI.aviNone)
                Result = Unit.CommonAVIId[(int)FCommonAVI];
            else if (!string.IsNullOrEmpty(FFileName))
                Result = FFileName;
            else if (!string.IsNullOrEmpty(FResName))
                Result = FResName;
            else Result = FResId;
            return Result;
        }

        /// <summary>
        /// Fills frame count, width and height with 4-byte reads at fixed offsets from the clip's
        /// start; a field whose seek does not land on its offset keeps its previous value.
        /// </summary>
        void GetFrameInfo()
        {
            TStream Stream = Self_GetStream(this);
            try
            {
                if (Stream.Seek(48, Elrevia.Vcl.Classes.TSeekOrigin.soBeginning) == 48)
                    Stream.ReadBuffer(ref FFrameCount, 4);

                if (Stream.Seek(64, Elrevia.Vcl.Classes.TSeekOrigin.soBeginning) == 64)
                    Stream.ReadBuffer(ref FFrameWidth, 4);

                if (Stream.Seek(68, Elrevia.Vcl.Classes.TSeekOrigin.soBeginning) == 68)
                    Stream.ReadBuffer(ref FFrameHeight, 4);
            }
            finally
            {
                // Self_GetStream always creates a new stream, so it is freed here even when a read
                // throws.
                Stream.Free();
            }

        }

        void SetAnimateParams(object Params)
        {
            TAnimateParams SaveParams = (TAnimateParams)Params;
            FFileName = SaveParams.FileName;
            FCommonAVI = SaveParams.CommonAVI;
            FResHandle = SaveParams.ResHandle;
            FResName = SaveParams.ResName;
            FResId = SaveParams.ResId;
        }

        /// <summary>
        /// While the component is being read, only a true value is stored for Loaded, so a streamed
        /// false never stops anything.
        /// </summary>
        void SetActive(bool Value)
        {
            if ((ComponentState & TComponentState.csReading) != 0)
            {
                if (Value)
                    FStreamedActive = true;
            }
            else if (FActive != Value)
            {
                // Playing uses the stored frame range and repeat count; stopping goes through Stop
                // so OnStop fires.
                if (Value)
                    Play((ushort)FStartFrame, (ushort)FStopFrame, FRepetitions);
                else Stop();
            }
        }

        /// <summary>
        /// Compares case-insensitively, so changing only the letter case of the path does nothing.
        /// </summary>
        void SetFileName(string Value)
        {
            object SaveParams = null;
            TAnimateParams SaveParams1;
            if (SysUtils.Unit.AnsiCompareText(FFileName, Value) != 0)
            {
                GetAnimateParams(ref SaveParams);
                SaveParams1 = (TAnimateParams)SaveParams;
                try
                {
                    FFileName = Value;
                    FCommonAVI = TCommonAVI.aviNone;
                    FResHandle = 0;
                    FResName = "";
                    FResId = 0;
                    // An empty name closes the control; otherwise Reset reopens on the new file
                    // and shows frame 1.
                    if (string.IsNullOrEmpty(FFileName))
                        SetOpen(false);
                    else Reset();
                }
                catch (Exception E)
                {
                    object LocalException0 = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
                    Elrevia.Delphi.System.Unit.CurrentException = LocalException0;
                    SetAnimateParams(SaveParams1);
                    throw;
                }
            }
        }

        void SetCenter(bool Value)
        {
            if (FCenter != Value)
            {
                FCenter = Value;
                RecreateWnd();
            }
        }

        void SetCommonAVI(TCommonAVI Value)
        {
            if (FCommonAVI != Value)
            {
                // Recreation is needed only when the previous source was not a common clip and the
                // control version is below IE4, where the window class carries the resource
                // module.
                FRecreateNeeded = !((FCommonAVI != TCommonAVI.aviNone) || (Unit.GetComCtlVersion() >= Unit.ComCtlVersionIE4));
                FCommonAVI = Value;
                FFileName = "";
                FResHandle = 0;
                FResName = "";
                FResId = 0;
                if (Value == TCommonAVI.aviNone)
                    SetOpen(false);
                else Reset();
            }
        }

        /// <summary>
        /// Opening adjusts size when AutoSize is on, so the control snaps to the frame size given
        /// by CanAutoSize.
        /// </summary>
        void SetOpen(bool Value)
        {
            if (FOpen != Value)
                if (Value)
                {
                    FOpen = InternalOpen();
                    if (AutoSize)
                        AdjustSize();
                }
                else FOpen = InternalClose();
        }

        /// <summary>
        /// Changing the repeat count stops playback outside loading; the new count applies on the
        /// next Play.
        /// </summary>
        void SetRepetitions(int Value)
        {
            if (FRepetitions != Value)
            {
                FRepetitions = Value;
                if ((ComponentState & TComponentState.csLoading) == 0)
                    Stop();
            }
        }

        void SetResHandle(int Value)
        {
            if (FResHandle != Value)
            {
                FResHandle = Value;
                // On control versions below IE4 a new module always needs a new window; ResName
                // and ResId are kept and are looked up in the new module.
                FRecreateNeeded = Unit.GetComCtlVersion() < Unit.ComCtlVersionIE4;
                FCommonAVI = TCommonAVI.aviNone;
                FFileName = "";
                if (FResHandle == 0)
                    SetOpen(false);
                else Reset();
            }
        }

        void SetResId(int Value)
        {
            if (FResId != Value)
            {
                FResId = Value;
                // Recreation is skipped when the version is IE4 or later, or when the old source
                // was already a plain resource (no common clip and no file name).
                FRecreateNeeded = !((FCommonAVI == TCommonAVI.aviNone) && string.IsNullOrEmpty(FFileName) || (Unit.GetComCtlVersion() >= Unit.ComCtlVersionIE4));
                FCommonAVI = TCommonAVI.aviNone;
                FFileName = "";
                FResName = "";
                if (Value == 0)
                    SetOpen(false);
                else
                    Reset();
            }
        }

        void SetResName(string Value)
        {
            if ((FResName ?? "") != (Value ?? ""))
            {
                FResName = Value;
                // Unlike SetResId, a previous common clip always forces recreation here regardless
                // of version; a previous file forces it only below IE4.
                FRecreateNeeded = !((FCommonAVI == TCommonAVI.aviNone) && (string.IsNullOrEmpty(FFileName) || (Unit.GetComCtlVersion() >= Unit.ComCtlVersionIE4)));
                FCommonAVI = TCommonAVI.aviNone;
                FFileName = "";
                FResId = 0;
                if (string.IsNullOrEmpty(Value))
                    SetOpen(false);
                else
                    Reset();
            }
        }

        /// <summary>
        /// Timers and Transparent map to window styles in CreateParams, so changing them needs a
        /// new window.
        /// </summary>
        void SetTimers(bool Value)
        {
            if (FTimers != Value)
            {
                FTimers = Value;
                RecreateWnd();
            }
        }

        void SetTransparent(bool Value)
        {
            if (FTransparent != Value)
            {
                FTransparent = Value;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Outside loading, the change stops playback and shows the new start frame at once.
        /// </summary>
        void SetStartFrame(short Value)
        {
            if (FStartFrame != Value)
            {
                FStartFrame = Value;
                if ((ComponentState & TComponentState.csLoading) == 0)
                {
                    Stop();
                    Seek(Value);
                }
            }
        }

        void SetStopFrame(short Value)
        {
            if (FStopFrame != Value)
            {
                FStopFrame = Value;
                if ((ComponentState & TComponentState.csLoading) == 0)
                    Stop();
            }
        }

        /// <summary>
        /// Called from CreateWnd; FActive is cleared first so SetActive(true) is not skipped by its
        /// equality check and playback restarts.
        /// </summary>
        void UpdateActiveState()
        {
            if ((ComponentState & TComponentState.csLoading) == 0)
            {
                SetOpen(true);
                if (FActive)
                {
                    FActive = false;
                    SetActive(true);
                }
            }
        }

        /// <summary>
        /// Returns a new stream over the clip for GetFrameInfo: a shared-read file stream for a
        /// file name, else an "AVI" resource stream by name or by the id GetActualResId returns;
        /// the caller owns it.
        /// </summary>
        private static TStream Self_GetStream(TAnimate Self)
        {
            const ushort OpenReadShareDenyNone = 0x0040;
            if (!string.IsNullOrEmpty(Self.FFileName))
                return new TFileStream(Self.FFileName, OpenReadShareDenyNone);
            int ResHandle = Self.GetActualResHandle();
            if (!string.IsNullOrEmpty(Self.FResName))
                return new Elrevia.Vcl.TResourceStream(
                                            ResHandle,
                                            Self.FResName,
                                            "AVI");
            else
            {
                object Id = Self.GetActualResId();
                if (Id is string)
                    return new Elrevia.Vcl.TResourceStream(ResHandle, Id as string, "AVI");
                return new Elrevia.Vcl.TResourceStream(ResHandle, (int)Id, "AVI");
            }
        }

        /// <summary>
        /// At design time the client area shrinks by one pixel on every side to leave room for the
        /// dashed frame drawn in WMNCPaint.
        /// </summary>
        [MessageMethod(Messages.Unit.WM_NCCALCSIZE)]
        public virtual void WMNCCalcSize(ref TWMNCCalcSize Message)
        {
            if ((ComponentState & TComponentState.csDesigning) != 0)
            {
                tagNCCALCSIZE_PARAMS NCCalcSize_Params = Message.CalcSize_Params;
                Windows.Unit.InflateRect(ref NCCalcSize_Params.rgrc0, -1, -1);
                Message.CalcSize_Params = NCCalcSize_Params;
            }
            base.WMNCCalcSize(ref Message);
        }

        /// <summary>
        /// At run time the whole window reports itself as client area; at design time the default
        /// hit test applies.
        /// </summary>
        [MessageMethod(Messages.Unit.WM_NCHITTEST)]
        public virtual void WMNCHitTest(ref TWMPosition Message)
        {
            if ((ComponentState & TComponentState.csDesigning) == 0)
                Message.Result = Windows.Unit.HTCLIENT;
            else
                base.WMNCHitTest(ref Message);
        }

        [MessageMethod(Messages.Unit.WM_NCPAINT)]
        public virtual void WMNCPaint(ref TWMNCPaint Message)
        {
            // Design-time only: draws a one-pixel dashed rectangle around the window, excluding
            // the inner area so only the frame is painted.
            if ((ComponentState & TComponentState.csDesigning) != 0)
            {
                uint DC;
                uint Brush;
                uint SaveBrush;
                DC = Windows.Unit.GetDCEx(Handle, 0, Windows.Unit.DCX_WINDOW | Windows.Unit.DCX_CACHE | Windows.Unit.DCX_CLIPSIBLINGS);
                try
                {
                    TRect Rect; Windows.Unit.GetWindowRect(Handle, out Rect); Elrevia.Vcl.Types.Unit.OffsetRect(ref Rect, -Rect.Left, -Rect.Top);
                    Windows.Unit.ExcludeClipRect(DC, Rect.Left + 1, Rect.Top + 1, Rect.Right - 1, Rect.Bottom - 1);
                    Brush = Windows.Unit.CreatePen(Windows.Unit.PS_DASH, 1, 0);
                    SaveBrush = Windows.Unit.SelectObject(DC, Brush);
                    // The background color fills the gaps between dashes, so the frame matches the
                    // control's Color.
                    Windows.Unit.SetBkColor(DC, (uint)Graphics.Unit.ColorToRGB(Color));
                    Windows.Unit.Rectangle(DC, Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
                    if (SaveBrush != 0)
                        Windows.Unit.SelectObject(DC, SaveBrush);
                    Windows.Unit.DeleteObject(Brush);
                }
                finally
                {
                    Windows.Unit.ReleaseDC(Handle, DC);
                }
            }
            else base.WMNCPaint(ref Message);
        }

        [MessageMethod(Messages.Unit.WM_SIZE)]
        public virtual void WMSize(ref TWMSize Message)
        {
            base.WMSize(ref Message);
        }

        /// <summary>
        /// Invalidates the whole window with erase, excludes the frame rectangle, paints the
        /// background at once, then invalidates the frame rectangle without erase, so the clip area
        /// is redrawn without flicker. Example: a 100x80 client with 40x30 frames and Center on
        /// gives the rectangle (30,25)-(70,55).
        /// </summary>
        [MessageMethod(Messages.Unit.WM_WINDOWPOSCHANGED)]
        public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
        {
            base.WMWindowPosChanged(ref Message);
            Windows.Unit.InvalidateRect(Handle, IntPtr.Zero, true);
            TRect Rect = Elrevia.Vcl.Types.Unit.Rect(0, 0, FrameWidth, FrameHeight);
            if (Center)
                Elrevia.Vcl.Types.Unit.OffsetRect(ref Rect, (ClientWidth - (Rect.Right - Rect.Left)) / 2, (ClientHeight - (Rect.Bottom - Rect.Top)) / 2);
            Windows.Unit.ValidateRect(Handle, ref Rect);
            Windows.Unit.UpdateWindow(Handle);
            Windows.Unit.InvalidateRect(Handle, ref Rect, false);
        }

        [MessageMethod(Controls.Unit.CM_COLORCHANGED)]
        public virtual void CMColorChanged(ref TMessage Message)
        {
            base.CMColorChanged(ref Message);
            if ((ComponentState & TComponentState.csLoading) == 0)
                RecreateWnd();
        }

        /// <summary>
        /// The default handler runs first so the control processes the command; notify code 1
        /// raises OnStart, and code 2 raises OnStop unless it answers a Stop already counted in
        /// FStopCount.
        /// </summary>
        [MessageMethod(Controls.Unit.CN_COMMAND)]
        public virtual void CNCommand(ref TWMCommand Message)
        {
            Object TempMessage = (object)Message;
            DefaultHandler(ref TempMessage);
            Message = (TWMCommand)TempMessage;
            switch (Message.NotifyCode)
            {
                case 1:
                    DoStart();
                    break;
                case 2:
                    if (FStopCount == 0)
                        DoStop();
                    else --FStopCount;
                    break;
            }
        }

        /// <summary>
        /// Auto-size follows the clip's frame size only while a clip is open; when closed the
        /// current size stays.
        /// </summary>
        protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
        {
            bool Result;
            if (Open)
            {
                Result = true;
                NewWidth = FrameWidth;
                NewHeight = FrameHeight;
            }
            else Result = false;
            return Result;
        }

        /// <summary>
        /// Style bits come from two-entry tables indexed by the Center, Timers and Transparent
        /// flags. The CS_VREDRAW and CS_HREDRAW bits are removed so resizing does not force a full
        /// repaint.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            Unit.InitCommonControl(CommCtrl.Unit.ICC_ANIMATE_CLASS);
            base.CreateParams(ref Params);
            if (Unit.GetComCtlVersion() < Unit.ComCtlVersionIE4)
                Params.WindowClass.hInstance = (uint)GetActualResHandle();
            CreateSubClass(ref Params, CommCtrl.Unit.ANIMATE_CLASS);
            Params.Style |= Unit.AnimateCenterStyles[FCenter ? 1 : 0] | Unit.AnimateTimerStyles[FTimers ? 1 : 0] | Unit.AnimateTransparentStyles[FTransparent ? 1 : 0];
            Params.WindowClass.style &= ~(uint)(Windows.Unit.CS_VREDRAW | Windows.Unit.CS_HREDRAW);
            // Below IE4 the window class carries a clip module, so its name is made distinct per
            // module instance and thread, formatted as the class name, a dot and two 8-digit hex
            // numbers.
            if (Unit.GetComCtlVersion() < Unit.ComCtlVersionIE4)
                Params.WinClassName = SysUtils.Unit.Format("%s.%.8X:%.8X", new object[] { this.ClassName, Elrevia.Vcl.WinUtils.Unit.HInstance(), Windows.Unit.GetCurrentThreadId() });
        }

        /// <summary>
        /// A fresh window starts closed; UpdateActiveState then reopens the clip and resumes
        /// playback if Active was set.
        /// </summary>
        protected internal override void CreateWnd()
        {
            FRecreateNeeded = false;
            FOpen = false;
            base.CreateWnd();
            UpdateActiveState();
        }

        /// <summary>
        /// Closes the clip before the window goes, then restores the saved flags so CreateWnd can
        /// reopen and resume.
        /// </summary>
        protected internal override void DestroyWnd()
        {
            bool SaveActive = FActive;
            bool SaveOpen = FOpen;
            SetOpen(false);
            base.DestroyWnd();
            FOpen = SaveOpen;
            FActive = SaveActive;
        }

        protected virtual void DoOpen()
        {
            if (FOnOpen != null)
                FOnOpen(this);
        }

        protected virtual void DoClose()
        {
            if (FOnClose != null)
                FOnClose(this);
        }

        protected virtual void DoStart()
        {
            if (FOnStart != null)
                FOnStart(this);
        }

        /// <summary>
        /// Also clears FActive, so a stop reported by the control updates the Active property.
        /// </summary>
        protected virtual void DoStop()
        {
            if (FOnStop != null)
                FOnStop(this);
            FActive = false;
        }

        protected internal override void Loaded()
        {
            base.Loaded();
            if (FStreamedActive)
                SetActive(true);
        }

        /// <summary>
        /// Defaults are a centered, transparent, auto-sized 100x80 control starting at frame 1;
        /// csReflector lets it receive the CN_COMMAND notifications reflected from its parent.
        /// </summary>
        public TAnimate(Component AOwner) : base(AOwner)
        {
            ControlStyle |= TControlStyle.csReflector;
            Width = 100;
            Height = 80;
            AutoSize = true;
            FCenter = true;
            FStartFrame = 1;
            FTransparent = true;
        }
        [Browsable(false)]
        public int FrameCount { get => FFrameCount; }
        [Browsable(false)]
        public int FrameHeight { get => FFrameHeight; }
        [Browsable(false)]
        public int FrameWidth { get => FFrameWidth; }
        [Browsable(false)]
        public bool Open { get => FOpen; set => SetOpen(value); }

        /// <summary>
        /// Frames are 1-based here and 0-based in the message: Play(1, 10, 2) sends a repeat count
        /// of 2 with low word 0 and high word 9. A Count of 0 is sent as -1. FActive is cleared
        /// again if the control does not answer 1.
        /// </summary>
        public void Play(ushort FromFrame, ushort ToFrame, int Count)
        {
            HandleNeeded();
            CheckOpen();
            FActive = true;
            if (Count == 0)
                Count = -1;
            if ((int)Perform(CommCtrl.Unit.ACM_PLAY, Count, Windows.Unit.MakeLong((ushort)((int)FromFrame - 1), (ushort)((int)ToFrame - 1))) != 1)
                FActive = false;
        }

        /// <summary>
        /// Outside loading, closes the clip and shows frame 1; Seek reopens it through CheckOpen.
        /// </summary>
        public void Reset()
        {
            if ((ComponentState & TComponentState.csLoading) == 0)
            {
                SetOpen(false);
                Seek(1);
            }
        }

        /// <summary>
        /// Shows one frame by playing it once from itself to itself; Seek(5) sends low and high
        /// words of 4.
        /// </summary>
        public void Seek(short Frame)
        {
            CheckOpen();
            Unit.SendMessage(Handle, CommCtrl.Unit.ACM_PLAY, 1, Windows.Unit.MakeLong((ushort)((int)Frame - 1), (ushort)((int)Frame - 1)));
        }

        /// <summary>
        /// Rewinds to StartFrame, then raises OnStop directly; FStopCount is raised first so the
        /// matching notification from the control does not raise it again.
        /// </summary>
        public void Stop()
        {
            Unit.SendMessage(Handle, CommCtrl.Unit.ACM_PLAY, 1, Windows.Unit.MakeLong((ushort)(StartFrame - 1), (ushort)(StartFrame - 1)));
            FActive = false;
            FStopCount++;
            DoStop();
        }

        [Browsable(false)]
        public int ResHandle { get => FResHandle; set => SetResHandle(value); }
        [Browsable(false)]
        public int ResId { get => FResId; set => SetResId(value); }
        [Browsable(false)]
        public string ResName { get => FResName; set => SetResName(value); }
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TAlign Align { get => base.Align; set => base.Align = value; }
        [DefaultValue((short)0), Browsable(true)]
        public bool Active { get => FActive; set => SetActive(value); }
        public new TAnchors get_Anchors() => base.Anchors;
        public new void set_Anchors(TAnchors Value) => base.Anchors = Value;
        public new bool stored_Anchors() => base.stored_Anchors();
        [DefaultValue((short)-1), Browsable(true)]
        public new bool AutoSize { get => base.AutoSize; set => base.AutoSize = value; }
        [DefaultValue(0), Browsable(true)]
        public new TBorderWidth BorderWidth { get => base.BorderWidth; set => base.BorderWidth = value; }
        [Browsable(true)]
        [DefaultValue((short)-1)]
        public bool Center { get => FCenter; set => SetCenter(value); }
        public new TColor get_Color() => base.Color;
        public new void set_Color(TColor Value) => base.Color = Value;
        public new bool stored_Color() => base.stored_Color();
        [Browsable(true)]
        [DefaultValue((short)0)]
        public TCommonAVI CommonAVI { get => FCommonAVI; set => SetCommonAVI(value); }
        [Browsable(true)]
        public new TSizeConstraints Constraints { get => base.Constraints; set => base.Constraints = value; }
        [Browsable(true)]
        public string FileName { get => FFileName; set => SetFileName(value); }
        [DefaultValue((short)-1), Browsable(true)]
        public new bool ParentColor { get => base.ParentColor; set => base.ParentColor = value; }
        [DefaultValue((short)-1), Browsable(true)]
        public new bool ParentShowHint { get => base.ParentShowHint; set => base.ParentShowHint = value; }
        [Browsable(true)]
        [DefaultValue(0)]
        public int Repetitions { get => FRepetitions; set => SetRepetitions(value); }
        public new bool get_ShowHint() => base.ShowHint;
        public new void set_ShowHint(bool Value) => base.ShowHint = Value;
        public new bool stored_ShowHint() => base.stored_ShowHint();
        [DefaultValue((short)1)]
        [Browsable(true)]
        public short StartFrame { get => FStartFrame; set => SetStartFrame(value); }
        [DefaultValue((short)0), Browsable(true)]
        public short StopFrame { get => FStopFrame; set => SetStopFrame(value); }
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool Timers { get => FTimers; set => SetTimers(value); }
        [Browsable(true)]
        [DefaultValue((short)-1)]
        public bool Transparent { get => FTransparent; set => SetTransparent(value); }
        public new bool get_Visible() => base.Visible;
        public new void set_Visible(bool Value) => base.Visible = Value;
        public new bool stored_Visible() => base.stored_Visible();
        /// <summary>
        /// Each event holds one handler: add replaces the current one and remove clears it only if
        /// the same delegate is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnOpen() => FOnOpen;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnOpen(TNotifyEvent Value) => FOnOpen = Value;
        public event TNotifyEvent OnOpen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnOpen(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnOpen() == value) set_OnOpen(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClose() => FOnClose;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClose(TNotifyEvent Value) => FOnClose = Value;
        public event TNotifyEvent OnClose
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnClose(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnClose() == value) set_OnClose(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnStart() => FOnStart;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStart(TNotifyEvent Value) => FOnStart = Value;
        public event TNotifyEvent OnStart
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnStart(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnStart() == value) set_OnStart(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnStop() => FOnStop;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStop(TNotifyEvent Value) => FOnStop = Value;
        public event TNotifyEvent OnStop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnStop(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnStop() == value) set_OnStop(null); }
        }
        /// <summary>
        /// Forces the unit's static initialization before any TAnimate member runs.
        /// </summary>
        static TAnimate()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        /// <summary>
        /// Creates TAnimate instances for the component framework and chains to the TWinControl
        /// factory as its parent.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TAnimateFactory : TWinControl.Factory
        {
            public static readonly TAnimateFactory Instance = new TAnimateFactory();
            public TAnimateFactory()
            {
                FInstanceTypeHandle = typeof(TAnimate).TypeHandle;
                FClassParent = TWinControl.Factory.Instance;
            }
            static TAnimateFactory()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.TAnimate).TypeHandle);
            }
            public override object Create(Component AOwner) { return new TAnimate(AOwner); }
        }
    }
}
