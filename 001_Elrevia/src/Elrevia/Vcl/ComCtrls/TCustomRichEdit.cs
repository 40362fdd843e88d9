/*
 * Wraps a rich edit window in a memo-derived control. Text, selection and caret queries are
 * answered by sending messages to the window handle, while the attribute objects, the line list
 * and the event handlers are kept in fields. CreateParams picks the window class and the style
 * bits. When the window is recreated, DestroyWnd saves a flag byte and the text into FMemStream,
 * and CreateWnd reads them back and restores Modified. Print lays the text out on the printer one
 * page at a time. The static Unit holds the handle wrapper, the Painting flag and the style
 * tables, and the static constructors run its initializer first.
 */
namespace Elrevia.Vcl.ComCtrls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Drawing;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Printers;
    using Elrevia.Vcl.RichEdit;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.Windows;

    /// <summary>
    /// Most getters and setters act on the live window, so they touch Handle. The attribute
    /// objects, paragraph object and line list are created once in the constructor and freed in
    /// Dispose.
    /// </summary>
    public class TCustomRichEdit : TCustomMemo
    {
        internal bool FHideScrollBars;
        internal TTextAttributes FSelAttributes;
        internal TTextAttributes FDefAttributes;
        internal TParaAttributes FParagraph;
        internal Elrevia.Vcl.Classes.TAlignment FOldParaAlignment;
        /// <summary>
        /// Holds the screen's device capability 90, read once in the constructor from the screen
        /// DC, which is released right after.
        /// </summary>
        internal int FScreenLogPixels;
        internal TStrings FRichEditStrings;
        /// <summary>
        /// Non-null only between DestroyWnd and the next CreateWnd. It holds one flag byte followed
        /// by the text in Unicode, positioned at 0 for reading.
        /// </summary>
        internal TMemoryStream FMemStream;
        internal TNotifyEvent FOnSelChange;
        internal bool FHideSelection;
        /// <summary>
        /// Receives Modified in DestroyWnd, before the window goes away.
        /// </summary>
        internal bool FModified;
        internal TConversion.mo FDefaultConverter;
        internal TRichEditResizeEvent FOnResizeRequest;
        internal TRichEditProtectChange FOnProtectChange;
        internal TRichEditSaveClipboard FOnSaveClipboard;
        /// <summary>
        /// An empty rectangle means Print uses the whole printer page. Otherwise Print scales each
        /// edge by the printer's device capabilities.
        /// </summary>
        internal Elrevia.Vcl.Types.TRect FPageRect;

        /// <summary>
        /// HandleNeeded runs first because the paragraph attributes are read from and written to
        /// the window.
        /// </summary>
        [MessageMethod(0xb03c)]
        public virtual void CMBiDiModeChanged(ref TMessage Message)
        {
            PARAFORMAT2 paraFormat = new PARAFORMAT2();
            paraFormat.__Initialize__();
            this.HandleNeeded();
            base.CMBiDiModeChanged(ref Message);
            this.Paragraph.GetAttributes(ref paraFormat);
            // Only the alignment is written back. Its value is the Alignment ordinal plus one, so
            // ordinal 0 is sent as 1 and ordinal 2 as 3.
            paraFormat.dwMask = 8;
            paraFormat.wAlignment = (ushort) (this.Alignment + 1);
            this.Paragraph.SetAttributes(ref paraFormat);
        }

        [MessageMethod(0xb00d)]
        public virtual void CMColorChanged(ref TMessage Message)
        {
            base.CMColorChanged(ref Message);
            // The Color is converted with ColorToRGB and sent to the window, because the window
            // keeps its own background value. CreateWnd sends the same message for a new handle.
            Unit.SendMessage(this.Handle, 0x443, 0, Elrevia.Vcl.Graphics.Unit.ColorToRGB(this.Color));
        }

        /// <summary>
        /// The font is not applied directly. It is copied into the default text attributes.
        /// </summary>
        [MessageMethod(0xb00e)]
        public virtual void CMFontChanged(ref TMessage Message) => 
            this.FDefAttributes.Assign(this.Font);

        internal bool GetPlainText() => 
            ((TRichEditStrings) this.Lines).PlainText;

        /// <summary>
        /// Asks the OnProtectChange handler whether a change in StartPos..EndPos should be refused.
        /// The result is false when no handler is set, or when the handler leaves the flag
        /// unchanged.
        /// </summary>
        internal bool ProtectChange(int StartPos, int EndPos)
        {
            bool no = false;
            if (this.get_OnProtectChange() != null)
            {
                this.get_OnProtectChange()(this, StartPos, EndPos, ref no);
            }
            return no;
        }

        /// <summary>
        /// Starts allow at true, so clipboard saving is allowed unless a handler sets it to false.
        /// </summary>
        internal bool SaveClipboard(int NumObj, int NumChars)
        {
            bool allow = true;
            if (this.get_OnSaveClipboard() != null)
            {
                this.get_OnSaveClipboard()(this, NumObj, NumChars, ref allow);
            }
            return allow;
        }

        /// <summary>
        /// The scroll bar flag is only turned into a window style in CreateParams, so a change
        /// needs RecreateWnd to take effect. Setting the same value does nothing.
        /// </summary>
        internal void SetHideScrollBars(bool Value)
        {
            if (this.HideScrollBars != Value)
            {
                this.FHideScrollBars = Value;
                this.RecreateWnd();
            }
        }

        /// <summary>
        /// Unlike HideScrollBars, this is applied by a message to the live window without
        /// recreating it. CreateParams also reads HideSelection, so a later recreate keeps the
        /// setting.
        /// </summary>
        internal void SetHideSelection(bool Value)
        {
            if (this.HideSelection != Value)
            {
                this.FHideSelection = Value;
                Unit.SendMessage(this.Handle, 0x43f, this.HideSelection ? 1 : 0, 1);
            }
        }

        internal void SetPlainText(bool Value)
        {
            ((TRichEditStrings) this.Lines).PlainText = Value;
        }

        /// <summary>
        /// Assign copies the given lines into the existing list, so the control keeps ownership of
        /// FRichEditStrings.
        /// </summary>
        internal void SetRichEditStrings(TStrings Value)
        {
            this.FRichEditStrings.Assign(Value);
        }

        internal void SetDefAttributes(TTextAttributes Value)
        {
            this.DefAttributes.Assign(Value);
        }

        internal void SetSelAttributes(TTextAttributes Value)
        {
            this.SelAttributes.Assign(Value);
        }

        [MessageMethod(0x82)]
        public virtual void WMNCDestroy(ref TWMNoParams Message)
        {
            base.WMNCDestroy(ref Message);
        }

        [MessageMethod(0x20)]
        public virtual void WMSetCursor(ref TWMSetCursor Message)
        {
            // The rest runs only if the base handler left Result at 0. Result is set to 1 so the
            // message counts as handled.
            base.WMSetCursor(ref Message);
            if (Message.Result == 0)
            {
                Message.Result = 1;
                Elrevia.Vcl.Types.TPoint point;
                Elrevia.Vcl.Windows.Unit.GetCursorPos(out point);
                Elrevia.Vcl.Types.TSmallPoint smallPoint = Elrevia.Vcl.Windows.Unit.PointToSmallPoint(point);
                // Sends message 0x84 to itself with the screen cursor position packed as two
                // 16-bit values. A result of 1 selects screen cursor -4, and results 6 and 7
                // select cursor -2. Any other result sets no cursor.
                switch (this.Perform(0x84, 0, Elrevia.Vcl.Windows.Unit.MakeLong((ushort) smallPoint.X, (ushort) smallPoint.Y)))
                {
                    case 1:
                        Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(-4));
                        break;

                    case 6:
                    case 7:
                        Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Forms.Unit.Screen.get_Cursors(-2));
                        break;
                }
            }
        }

        [MessageMethod(15)]
        public virtual void WMPaint(ref TWMPaint Message)
        {
            Elrevia.Vcl.Types.TRect updateRect;
            // If a pending update region exists, the 3-pixel strip at the right edge of the client
            // area is invalidated whenever it overlaps that region. With a client width of 185,
            // the strip runs from x 182 to 185.
            if ((int) Elrevia.Vcl.Windows.Unit.GetUpdateRect(this.Handle, out updateRect, (LongBool) (-1)) != 0)
            {
                Elrevia.Vcl.Types.TRect clientRect = this.ClientRect;
                Elrevia.Vcl.Types.TRect rect = Elrevia.Vcl.Types.Unit.Rect(clientRect.Right - 3, clientRect.Top, clientRect.Right, clientRect.Bottom);
                if (Elrevia.Vcl.Types.Unit.IntersectRect(out updateRect, updateRect, rect))
                {
                    Elrevia.Vcl.Windows.Unit.InvalidateRect(this.Handle, ref rect, (LongBool) (-1));
                }
            }
            // Unit.Painting is static and shared by every instance. A paint that arrives while
            // another paint is in progress only invalidates, and the finally block clears the flag
            // even if painting throws.
            if (Unit.Painting)
            {
                this.Invalidate();
            }
            else
            {
                Unit.Painting = true;
                try
                {
                    base.WMPaint(ref Message);
                }
                finally
                {
                    Unit.Painting = false;
                }
            }
        }

        [MessageMethod(0x30)]
        public virtual void WMSetFont(ref TWMSetFont Message)
        {
            // Copies the font into the default attributes and does not pass the message to the
            // base handler.
            this.FDefAttributes.Assign(this.Font);
        }

        [MessageMethod(0x205)]
        public virtual void WMRButtonUp(ref TWMMouse Message)
        {
            Elrevia.Vcl.Types.TSmallPoint point = new Elrevia.Vcl.Types.TSmallPoint();
            if (Elrevia.Vcl.SysUtils.Unit.Win32MajorVersion < 5)
            {
                this.Perform(0x7b, (int) this.Handle, Elrevia.Vcl.Windows.Unit.MakeLong((ushort) point.X, (ushort) point.Y));
            }
            base.WMRButtonUp(ref Message);
        }

        /// <summary>
        /// The shared HandleWrapper is created on first use, and InitializeRichEd20 runs before the
        /// base builds the parameters.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            string lpModuleName;
            if (Unit.HandleWrapper == null)
            {
                Unit.HandleWrapper = new THandleWrapper();
            }
            Unit.HandleWrapper.InitializeRichEd20();
            base.CreateParams(ref Params);
            // A one-byte system character size selects the ANSI class name. Otherwise the
            // wide-character name is used.
            if (Marshal.SystemDefaultCharSize == 1)
            {
                lpModuleName = "RICHEDIT20A";
            }
            else
            {
                lpModuleName = "RICHEDIT20W";
            }
            this.CreateSubClass(ref Params, lpModuleName);
            // Each style table is indexed by a flag: 0 when false, 1 when true. The two selected
            // bits are OR-ed into the style.
            Params.Style |= Unit.REHideScrollBars[this.FHideScrollBars ? 1 : 0] | Unit.REHideSelections[this.HideSelection ? 1 : 0];
            // Clears the two lowest bits of the window class style and keeps all the others.
            Params.WindowClass.style &= 0xfffffffC;
        }

        protected internal override void CreateWnd()
        {
            // Modified is captured before the base creates the window and is written back at the
            // end, so reloading the saved text does not change it.
            bool modified = this.Modified;
            base.CreateWnd();
            if (Elrevia.Vcl.SysUtils.Unit.SysLocale.FarEast && (Elrevia.Vcl.SysUtils.Unit.SysLocale.PriLangID != 0x11))
            {
                this.Font.Charset = Elrevia.Vcl.Graphics.Unit.GetDefFontCharSet();
            }
            Unit.SendMessage(this.Handle, 0x445, 0, 0x2c0001);
            Unit.SendMessage(this.Handle, 0x443, 0, Elrevia.Vcl.Graphics.Unit.ColorToRGB(this.Color));
            // Present only after a DestroyWnd. The flag byte is read first because DestroyWnd
            // wrote it before the text.
            if (this.FMemStream != null)
            {
                bool plainText = this.PlainText;
                byte storedFlag = 0;
                this.FMemStream.ReadBuffer(ref storedFlag, 1);
                // Text saved at design time, when the flag is 1, is loaded as plain text.
                // Otherwise the current PlainText setting applies. The finally block restores the
                // original setting.
                this.PlainText = (storedFlag != 0) | plainText;
                try
                {
                    this.Lines.LoadFromStream(this.FMemStream, System.Text.Encoding.Unicode);
                    // The stream is freed and set to null only after a successful load. If
                    // LoadFromStream throws, FMemStream stays set.
                    this.FMemStream.Free();
                    this.FMemStream = null;
                }
                finally
                {
                    this.PlainText = plainText;
                }
            }
            this.Modified = modified;
        }

        protected internal override void DestroyWnd()
        {
            this.FModified = this.Modified;
            // The saved layout is one byte, set to 1 when the component is being designed,
            // followed by the lines in Unicode.
            this.FMemStream = new TMemoryStream();
            bool plainText = this.PlainText;
            bool designing = (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
            // At design time the lines are saved as plain text. The previous PlainText value is
            // restored in the finally block.
            this.PlainText = designing | plainText;
            this.FMemStream.WriteBuffer((uint) (designing ? 1 : 0), 1);
            try
            {
                this.Lines.SaveToStream(this.FMemStream, System.Text.Encoding.Unicode);
                // Rewinds the stream so CreateWnd reads it from the flag byte.
                this.FMemStream.Position = 0L;
            }
            finally
            {
                this.PlainText = plainText;
            }
            // The text is saved before base.DestroyWnd, while the window still exists to supply
            // it.
            base.DestroyWnd();
        }

        public TCustomRichEdit(Component AOwner) : base(AOwner)
        {
            this.ControlStyle |= TControlStyle.csNeedsBorderPaint;
            this.FSelAttributes = new TTextAttributes(this, TAttributeType.atSelected);
            this.FDefAttributes = new TTextAttributes(this, TAttributeType.atDefaultText);
            this.FParagraph = new TParaAttributes(this);
            // The line list gets a back reference to this control, which PlainText and Lines
            // operations go through.
            this.FRichEditStrings = new TRichEditStrings();
            ((TRichEditStrings) this.FRichEditStrings).RichEdit = this;
            this.TabStop = true;
            this.Width = 185;
            this.Height = 89;
            this.AutoSize = false;
            this.DoubleBuffered = false;
            this.FHideSelection = true;
            // The property setter is used here, so SetHideScrollBars compares the value with the
            // false default before storing it.
            this.HideScrollBars = true;
            uint screenDC = Elrevia.Vcl.Windows.Unit.GetDC(0);
            this.FScreenLogPixels = Elrevia.Vcl.Windows.Unit.GetDeviceCaps(screenDC, 90);
            this.DefaultConverter = TConversion.mo.bdx;
            Elrevia.Vcl.Windows.Unit.ReleaseDC(0, screenDC);
            this.FOldParaAlignment = this.Alignment;
            // Sends message 0xb03d to itself with zero arguments once the fields are set up.
            this.Perform(0xb03d, 0, 0);
        }

        public override void Dispose()
        {
            // Disposed_ guards against a second call, so the owned objects are freed only once.
            if (!this.Disposed_)
            {
                this.FSelAttributes.Free();
                this.FDefAttributes.Free();
                this.FParagraph.Free();
                this.FRichEditStrings.Free();
                this.FMemStream.Free();
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        public override void Clear()
        {
            base.Clear();
            // Modified is reset after the base clears the text, so an emptied control reads as
            // unmodified.
            this.Modified = false;
        }

        public int GetSelTextBuf(ref string Buffer, int BufSize)
        {
            int count = 0;
            string selText = this.GetSelText();
            // Returns at most BufSize - 1 characters. For a selection of "hello" with BufSize 10,
            // count is 5. With BufSize 3, count is 2 and Buffer becomes "he". Copy counts from
            // position 1.
            if (BufSize > ((selText != null) ? selText.Length : 0))
            {
                count = (selText != null) ? selText.Length : 0;
            }
            else
            {
                count = BufSize - 1;
            }
            Buffer = Elrevia.Delphi.System.Unit.Copy(selText, 1, count);
            return count;
        }

        public virtual void Print([In] string Caption)
        {
            System.IntPtr ptr;
            GETTEXTLENGTHEX ex = new GETTEXTLENGTHEX();
            TPrinter printer = Elrevia.Vcl.Printers.Unit.Printer();
            printer.Title = Caption;
            printer.BeginDoc();
            _formatrange lParam = new _formatrange();
            lParam.hdc = printer.Handle;
            lParam.hdcTarget = lParam.hdc;
            int deviceCaps = Elrevia.Vcl.Windows.Unit.GetDeviceCaps(printer.Handle, 88);
            int logPixelsY = Elrevia.Vcl.Windows.Unit.GetDeviceCaps(printer.Handle, 90);
            if (Elrevia.Vcl.Types.Unit.IsRectEmpty(this.PageRect))
            {
                // Pixels are scaled by 1440 divided by the printer capability. A PageWidth of 4800
                // at a capability of 600 gives 4800 * 1440 / 600 = 11520. Left and Right use
                // capability 88, and Top and Bottom use 90.
                lParam.rc.Right = (printer.PageWidth * 0x5a0) / deviceCaps;
                lParam.rc.Bottom = (printer.PageHeight * 0x5a0) / logPixelsY;
            }
            else
            {
                lParam.rc.Left = (this.PageRect.Left * 0x5a0) / deviceCaps;
                lParam.rc.Top = (this.PageRect.Top * 0x5a0) / logPixelsY;
                lParam.rc.Right = (this.PageRect.Right * 0x5a0) / deviceCaps;
                lParam.rc.Bottom = (this.PageRect.Bottom * 0x5a0) / logPixelsY;
            }
            // printArea keeps the computed rectangle so that each page resets rc to the same area.
            lParam.rcPage = lParam.rc;
            Elrevia.Vcl.Types.TRect printArea = lParam.rc;
            int min = 0;

            // The codepage depends on the system character size, just as the class name does in
            // CreateParams.
            ex.flags = 8;
            if (Marshal.SystemDefaultCharSize == 1)
            {
                ex.codepage = 0;
            }
            else
            {
                ex.codepage = 0x4b0;
            }
            // The struct is marshalled into unmanaged memory for the length request and freed in
            // finally. The returned length is where page output stops.
            ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GETTEXTLENGTHEX)));
            int length;
            try
            {
                Marshal.StructureToPtr(ex, ptr, false);
                length = Unit.SendMessage(this.Handle, 0x45f, ptr.ToInt32(), 0);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            // A cpMax of -1 lets each page run to the end of the text, starting at cpMin.
            lParam.chrg.cpMax = -1;
            int oldMapMode = Elrevia.Vcl.Windows.Unit.SetMapMode(lParam.hdc, 1);

            // Message 0x439 is sent with zero arguments before the loop and again in finally,
            // around the per-page calls that pass 1 and the struct.
            Unit.SendMessage(this.Handle, 0x439, 0, 0);
            try
            {
                while (true)
                {
                    lParam.rc = printArea;
                    lParam.chrg.cpMin = min;
                    // The returned value is the character at which the next page starts. For a
                    // text of length 5000, pages might start at 0, 2100 and 4300, and the loop
                    // ends when a return of 5000 or more, or -1, ends the document.
                    min = Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, 0x439, 1, lParam);
                    if ((min >= length) || (min == -1))
                    {
                        printer.EndDoc();
                        break;
                    }
                    // A new page is started only when there is more text, so no blank page follows
                    // the last one.
                    printer.NewPage();
                }
            }
            finally
            {
                Unit.SendMessage(this.Handle, 0x439, 0, 0);
                // The mapping mode is restored from the value saved before the loop, whether or
                // not an exception occurred.
                Elrevia.Vcl.Windows.Unit.SetMapMode(lParam.hdc, oldMapMode);
            }
        }

        /// <summary>
        /// Forwards the extension and the conversion class to Unit.AppendConversionFormat.
        /// </summary>
        public static void RegisterConversionFormat(TCustomRichEdit.abh Self, [In] string AExtension, [TAliasType(typeof(TConversionClass))] TConversion.mo AConversionClass)
        {
            Unit.AppendConversionFormat(AExtension, AConversionClass);
        }

        [TAliasType(typeof(TConversionClass)), Browsable(false)]
        public TConversion.mo DefaultConverter
        {
            [return: TAliasType(typeof(TConversionClass))]
            get => 
                this.FDefaultConverter;
            [param: TAliasType(typeof(TConversionClass))]
            set => 
                this.FDefaultConverter = value;
        }

        /// <summary>
        /// The handler accessors are synchronized, and each event holds a single handler, not a
        /// multicast list.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TRichEditSaveClipboard get_OnSaveClipboard() => 
            this.FOnSaveClipboard;

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnSaveClipboard(TRichEditSaveClipboard Value)
        {
            this.FOnSaveClipboard = Value;
        }

        [Browsable(false)]
        protected internal event TRichEditSaveClipboard OnSaveClipboard
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Adding a handler replaces any handler already stored.
                this.set_OnSaveClipboard(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removal clears the slot only when the given handler is the one stored. Otherwise
                // the call does nothing.
                if (this.get_OnSaveClipboard() == value)
                {
                    this.set_OnSaveClipboard(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnSelectionChange() => 
            this.FOnSelChange;

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnSelectionChange(TNotifyEvent Value)
        {
            this.FOnSelChange = Value;
        }

        [Browsable(false)]
        protected internal event TNotifyEvent OnSelectionChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // As with OnSaveClipboard, a new handler replaces the previous one.
                this.set_OnSelectionChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnSelectionChange() == value)
                {
                    this.set_OnSelectionChange(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TRichEditProtectChange get_OnProtectChange() => 
            this.FOnProtectChange;

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnProtectChange(TRichEditProtectChange Value)
        {
            this.FOnProtectChange = Value;
        }

        [Browsable(false)]
        protected internal event TRichEditProtectChange OnProtectChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Stored handler is invoked by ProtectChange.
                this.set_OnProtectChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnProtectChange() == value)
                {
                    this.set_OnProtectChange(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TRichEditResizeEvent get_OnResizeRequest() => 
            this.FOnResizeRequest;

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnResizeRequest(TRichEditResizeEvent Value)
        {
            this.FOnResizeRequest = Value;
        }

        [Browsable(false)]
        protected internal event TRichEditResizeEvent OnResizeRequest
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Stored handler is invoked by RequestSize.
                this.set_OnResizeRequest(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (this.get_OnResizeRequest() == value)
                {
                    this.set_OnResizeRequest(null);
                }
            }
        }

        [Browsable(false)]
        public TTextAttributes DefAttributes
        {
            get => 
                this.FDefAttributes;
            // Assignment copies the values into the existing attribute object and does not replace
            // it.
            set => 
                this.SetDefAttributes(value);
        }

        [Browsable(false)]
        public Elrevia.Vcl.Types.TRect PageRect
        {
            get => 
                this.FPageRect;
            set => 
                this.FPageRect = value;
        }

        [Browsable(false)]
        public TParaAttributes Paragraph =>
            this.FParagraph;

        [Browsable(false)]
        public TTextAttributes SelAttributes
        {
            get => 
                this.FSelAttributes;
            // Assignment copies the values into the selection attribute object, like
            // DefAttributes.
            set => 
                this.SetSelAttributes(value);
        }

        protected internal bool HideScrollBars
        {
            get => 
                this.FHideScrollBars;
            set => 
                this.SetHideScrollBars(value);
        }

        protected internal TStrings Lines
        {
            get => 
                this.FRichEditStrings;
            set => 
                this.SetRichEditStrings(value);
        }

        protected internal bool PlainText
        {
            // PlainText is stored on the line list, not on this control.
            get => 
                this.GetPlainText();
            set => 
                this.SetPlainText(value);
        }

        protected internal bool HideSelection
        {
            get => 
                this.FHideSelection;
            set => 
                this.SetHideSelection(value);
        }

        /// <summary>
        /// Passes Rect to OnResizeRequest if a handler is set. Otherwise nothing happens.
        /// </summary>
        protected internal virtual void RequestSize([In] Elrevia.Vcl.Types.TRect Rect)
        {
            if (this.get_OnResizeRequest() != null)
            {
                this.get_OnResizeRequest()(this, Rect);
            }
        }

        protected internal virtual void SelectionChange()
        {
            if (this.get_OnSelectionChange() != null)
            {
                this.get_OnSelectionChange()(this);
            }
        }

        protected internal override void DoSetMaxLength(int Value)
        {
            // The limit is sent as the message's lParam.
            Unit.SendMessage(this.Handle, 0x435, 0, Value);
        }

        protected internal override Elrevia.Vcl.Types.TPoint GetCaretPos()
        {
            Elrevia.Vcl.Types.TPoint point = new Elrevia.Vcl.Types.TPoint();
            object range = new _charrange();
            // Reads the current selection range from the window.
            Elrevia.Vcl.Messages.Unit.SendGetStructMessage(this.Handle, 0x434, 0, ref range, false);
            _charrange wParam = (_charrange) range;
            // The caret is taken to be at the selection end, cpMax.
            point.X = wParam.cpMax;
            point.Y = Unit.SendMessage(this.Handle, 0x436, 0, point.X);
            // Converts the absolute offset into a column by subtracting the offset returned for
            // line -1. If the caret is at 27 and that offset is 20, X becomes 7.
            point.X -= Unit.SendMessage(this.Handle, 0xbb, -1, 0);
            return point;
        }

        protected internal override int GetSelLength()
        {
            object range = new _charrange();
            Elrevia.Vcl.Messages.Unit.SendGetStructMessage(this.Handle, 0x434, 0, ref range, false);
            _charrange selection = (_charrange) range;
            // For a selection from 5 to 12, the length is 7. With no selection, it is 0.
            return (selection.cpMax - selection.cpMin);
        }

        protected internal override int GetSelStart()
        {
            object range = new _charrange();
            Elrevia.Vcl.Messages.Unit.SendGetStructMessage(this.Handle, 0x434, 0, ref range, false);
            _charrange wParam = (_charrange) range;
            return wParam.cpMin;
        }

        protected internal override string GetSelText()
        {
            string item = "";
            // The buffer size is the selection length plus one.
            Elrevia.Vcl.Messages.Unit.SendGetTextMessage(this.Handle, 0x43e, 0, ref item, this.GetSelLength() + 1, true);
            return item;
        }

        protected internal override void SetCaretPos([In] Elrevia.Vcl.Types.TPoint Value)
        {
            _charrange lParam = new _charrange();
            // The offset returned for line Value.Y is the base, and the column is added to it.
            // cpMax equals cpMin, so the caret is placed with nothing selected.
            lParam.cpMin = Unit.SendMessage(this.Handle, 0xbb, Value.Y, 0) + Value.X;
            lParam.cpMax = lParam.cpMin;
            Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, 0x437, 0, lParam);
        }

        protected internal override void SetSelLength(int Value)
        {
            object range = new _charrange();
            Elrevia.Vcl.Messages.Unit.SendGetStructMessage(this.Handle, 0x434, 0, ref range, false);
            _charrange wParam = (_charrange) range;
            // The start is kept and only the end moves. Start 10 with Value 4 selects 10..14.
            wParam.cpMax = wParam.cpMin + Value;
            Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, 0x437, 0, wParam);
            // After the new range is set, message 0xb7 is sent with zero arguments.
            Unit.SendMessage(this.Handle, 0xb7, 0, 0);
        }

        protected internal override void SetSelStart(int Value)
        {
            _charrange lParam = new _charrange();
            // Both ends are equal, so any existing selection collapses to a caret at Value.
            lParam.cpMin = Value;
            lParam.cpMax = Value;
            Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, 0x437, 0, lParam);
        }

        static TCustomRichEdit()
        {
            // Runs Unit's static initializer so HandleWrapper, Painting and the style tables are
            // set up before any instance uses them.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class abh : TCustomMemo.sm
        {
            public static TCustomRichEdit.abh bry;

            public abh()
            {
                this.FInstanceTypeHandle = typeof(TCustomRichEdit).TypeHandle;
                this.FClassParent = TCustomMemo.sm.bjm;
            }

            static abh()
            {
                // Creates the bry singleton first, then runs TCustomRichEdit's static constructor.
                bry = new TCustomRichEdit.abh();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomRichEdit).TypeHandle);
            }

            /// <summary>
            /// Factory that builds a TCustomRichEdit for the given owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner) => 
                new TCustomRichEdit(AOwner);
        }
    }
}
