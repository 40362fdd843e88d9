// Stand-in for the Win32 standard window classes EDIT, BUTTON, LISTBOX, COMBOBOX and STATIC
// (user32's built-in controls): the WinForms control that is made for each when a VCL control asks
// for that class in CreateParams, and the window procedure that answers the EM_/BM_/LB_/CB_
// messages the VCL sends to it, as the native control does. The control's notifications go back
// to its VCL control as CN_COMMAND (EN_CHANGE, BN_CLICKED, LBN_/CBN_), CN_DRAWITEM and
// CN_MEASUREITEM, the way the VCL reflects WM_COMMAND/WM_DRAWITEM from the parent.
namespace Elrevia.Vcl
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;
  using WF = System.Windows.Forms;
  using SD = System.Drawing;
  using Win = Elrevia.Vcl.Messages.Unit;

  internal static class StdWindows
  {
    static bool Registered;
    static readonly System.Runtime.CompilerServices.ConditionalWeakTable<WF.Control, TWinControl> Owners = new System.Runtime.CompilerServices.ConditionalWeakTable<WF.Control, TWinControl>();

    /// <summary>Registers the window classes and their procedures with the WinForms bridge once.</summary>
    internal static void Register()
    {
      if (Registered) return;
      Registered = true;
      TWinControl.RegisterWindowClass("EDIT", CreateEdit);
      TWinControl.RegisterWindowProc("EDIT", EditProc);
      TWinControl.RegisterWindowClass("BUTTON", CreateButton);
      TWinControl.RegisterWindowProc("BUTTON", ButtonProc);
      TWinControl.RegisterWindowClass("LISTBOX", CreateListBox);
      TWinControl.RegisterWindowProc("LISTBOX", ListBoxProc);
      TWinControl.RegisterWindowClass("COMBOBOX", CreateComboBox);
      TWinControl.RegisterWindowProc("COMBOBOX", ComboBoxProc);
      TWinControl.RegisterWindowClass("STATIC", CreateStatic);
    }

    // ---- common helpers ----

    // Text crosses in the platform's character set (Marshal's Auto: UTF-16 on Windows, the system
    // encoding under Mono), as the Send*Message helpers send and read it; lengths count its units.
    internal static string Str(int LParam) => LParam == 0 ? "" : Marshal.PtrToStringAuto((IntPtr)LParam) ?? "";
    internal static byte[] Bytes(string S) => Marshal.SystemDefaultCharSize == 2 ? System.Text.Encoding.Unicode.GetBytes(S) : System.Text.Encoding.Default.GetBytes(S);
    internal static int TextLen(string S) => Bytes(S).Length / Marshal.SystemDefaultCharSize;

    /// <summary>Copies S into the caller's buffer (at most Max units), with its terminating zero
    /// unless Zero is off; returns the units copied.</summary>
    internal static int PutStr(int LParam, string S, bool Zero = true, int Max = int.MaxValue)
    {
      byte[] B = Bytes(S);
      int N = Math.Min(B.Length, Max * Marshal.SystemDefaultCharSize);
      if (LParam != 0)
      {
        Marshal.Copy(B, 0, (IntPtr)LParam, N);
        if (Zero) for (int I = 0; I < Marshal.SystemDefaultCharSize; I++) Marshal.WriteByte((IntPtr)LParam, N + I, 0);
      }
      return N / Marshal.SystemDefaultCharSize;
    }

    internal static void Notify(TWinControl Owner, int Code)
    {
      if (Owner.HandleAllocated()) Owner.Perform((uint)StdMsg.CN_COMMAND, Code << 16, (int)Owner.Handle);
    }

    internal static TRect Rect(SD.Rectangle R) => new TRect { Left = R.Left, Top = R.Top, Right = R.Right, Bottom = R.Bottom };

    /// <summary>Sends CN_DRAWITEM for one item painted on G: the DRAWITEMSTRUCT's hDC is G.</summary>
    internal static void DrawItem(TWinControl Owner, uint CtlType, SD.Graphics G, int Index, SD.Rectangle Bounds, uint State, int Data)
    {
      uint DC = TCanvas.DCFromGraphics(G);
      // The action is always ODA_DRAWENTIRE and CtlID stays zero in this stub, unlike Windows,
      // which sends ODA_SELECT or ODA_FOCUS when only the state changes and fills CtlID with the
      // control's identifier.
      var S = new tagDRAWITEMSTRUCT { CtlType = CtlType, itemID = (uint)Index, itemAction = (uint)Win.ODA_DRAWENTIRE, itemState = State,
        hwndItem = Owner.Handle, hDC = DC, rcItem = Rect(Bounds), itemData = Data };
      IntPtr P = Elrevia.Vcl.Windows.Unit.LowAlloc(Marshal.SizeOf(typeof(tagDRAWITEMSTRUCT)));
      try
      {
        Marshal.StructureToPtr(S, P, false);
        Owner.Perform((uint)StdMsg.CN_DRAWITEM, 0, (int)P);
      }
      finally { Elrevia.Vcl.Windows.Unit.LowFree(P); TCanvas.ReleaseDC(DC); }
    }

    internal static int MeasureItem(TWinControl Owner, uint CtlType, int Index, int Height)
    {
      // itemData and CtlID stay zero in this stub, unlike Windows, which passes the item's data
      // and the control's identifier in MEASUREITEMSTRUCT.
      var S = new tagMEASUREITEMSTRUCT { CtlType = CtlType, itemID = (uint)Index, itemHeight = (uint)Height };
      IntPtr P = Elrevia.Vcl.Windows.Unit.LowAlloc(Marshal.SizeOf(typeof(tagMEASUREITEMSTRUCT)));
      try
      {
        Marshal.StructureToPtr(S, P, false);
        Owner.Perform((uint)StdMsg.CN_MEASUREITEM, 0, (int)P);
        return (int)((tagMEASUREITEMSTRUCT)Marshal.PtrToStructure(P, typeof(tagMEASUREITEMSTRUCT))).itemHeight;
      }
      finally { Elrevia.Vcl.Windows.Unit.LowFree(P); }
    }

    internal static uint ItemState(WF.DrawItemState S)
    {
      uint R = 0;
      if ((S & WF.DrawItemState.Selected) != 0) R |= (uint)Win.ODS_SELECTED;
      if ((S & WF.DrawItemState.Focus) != 0) R |= (uint)Win.ODS_FOCUS;
      if ((S & WF.DrawItemState.Disabled) != 0) R |= (uint)Win.ODS_DISABLED;
      if ((S & WF.DrawItemState.Checked) != 0) R |= (uint)Win.ODS_CHECKED;
      if ((S & WF.DrawItemState.ComboBoxEdit) != 0) R |= (uint)Win.ODS_COMBOBOXEDIT;
      if ((S & WF.DrawItemState.Default) != 0) R |= (uint)Win.ODS_DEFAULT;
      return R;
    }

    /// <summary>An item of a list or combo window: its text and its item data.</summary>
    internal sealed class Item
    {
      internal string Text;
      internal int Data;
      internal Item(string AText) { Text = AText; }
      public override string ToString() => Text;
    }

    /// <summary>Where S goes in a sorted list (LBS_SORT/CBS_SORT compare without case).</summary>
    internal static int SortedIndex(WF.ListBox.ObjectCollection Items, string S)
    {
      int I = 0;
      while (I < Items.Count && string.Compare(Items[I].ToString(), S, StringComparison.CurrentCultureIgnoreCase) <= 0) I++;
      return I;
    }
    internal static int SortedIndex(WF.ComboBox.ObjectCollection Items, string S)
    {
      int I = 0;
      while (I < Items.Count && string.Compare(Items[I].ToString(), S, StringComparison.CurrentCultureIgnoreCase) <= 0) I++;
      return I;
    }

    /// <summary>LB_FINDSTRING(EXACT)/CB_FINDSTRING(EXACT): from the item after Start, wrapping;
    /// a prefix or the whole text, without case.</summary>
    internal static int Find(System.Collections.IList Items, int Start, string S, bool Exact)
    {
      int N = Items.Count;
      for (int K = 1; K <= N; K++)
      {
        int I = ((Start < 0 ? -1 : Start) + K) % N;
        string T = Items[I].ToString();
        if (Exact ? string.Equals(T, S, StringComparison.CurrentCultureIgnoreCase) : T.StartsWith(S, StringComparison.CurrentCultureIgnoreCase)) return I;
      }
      return -1;
    }

    // ---- EDIT ----

    internal sealed class StdEdit : WF.TextBox
    {
      internal TWinControl Owner;
      // A Return typed in a multi-line edit breaks the line with CR LF, as the native EDIT does
      // (Mono's TextBox breaks it with the platform's LF).
      protected override void OnKeyPress(WF.KeyPressEventArgs e)
      {
        base.OnKeyPress(e);
        if (!e.Handled && e.KeyChar == '\r' && Multiline && AcceptsReturn) { SelectedText = "\r\n"; e.Handled = true; }
      }
    }

    static WF.Control CreateEdit(TWinControl Owner, ref TCreateParams Params)
    {
      uint Style = Params.Style;
      var E = new StdEdit { Owner = Owner };
      E.Multiline = (Style & Win.ES_MULTILINE) != 0;
      if (E.Multiline)
      {
        E.WordWrap = (Style & Win.ES_AUTOHSCROLL) == 0;
        E.AcceptsReturn = (Style & StdMsg.ES_WANTRETURN) != 0;
        bool H = (Style & StdMsg.WS_HSCROLL) != 0, V = (Style & StdMsg.WS_VSCROLL) != 0;
        E.ScrollBars = H && V ? WF.ScrollBars.Both : H ? WF.ScrollBars.Horizontal : V ? WF.ScrollBars.Vertical : WF.ScrollBars.None;
      }
      E.ReadOnly = (Style & Win.ES_READONLY) != 0;
      if ((Style & StdMsg.ES_PASSWORD) != 0) E.PasswordChar = '*';
      E.CharacterCasing = (Style & StdMsg.ES_UPPERCASE) != 0 ? WF.CharacterCasing.Upper : (Style & StdMsg.ES_LOWERCASE) != 0 ? WF.CharacterCasing.Lower : WF.CharacterCasing.Normal;
      E.TextAlign = (Style & 3) == Win.ES_CENTER ? WF.HorizontalAlignment.Center : (Style & 3) == Win.ES_RIGHT ? WF.HorizontalAlignment.Right : WF.HorizontalAlignment.Left;
      E.BorderStyle = (Style & StdMsg.WS_BORDER) != 0 ? WF.BorderStyle.Fixed3D : WF.BorderStyle.None;
      E.HideSelection = (Style & StdMsg.ES_NOHIDESEL) == 0;
      E.TextChanged += (s, e) => Notify(Owner, StdMsg.EN_CHANGE);
      return E;
    }

    /// <summary>The start of each line of T (a line ends at LF, after an optional CR).</summary>
    static List<int> LineStarts(string T)
    {
      var R = new List<int> { 0 };
      for (int I = 0; I < T.Length; I++) if (T[I] == '\n') R.Add(I + 1);
      return R;
    }

    static int LineEnd(string T, List<int> Starts, int Line)
    {
      int E = Line + 1 < Starts.Count ? Starts[Line + 1] - 1 : T.Length;
      if (Line + 1 < Starts.Count && E > Starts[Line] && T[E - 1] == '\r') E--;
      return E;
    }

    static int LineOf(List<int> Starts, int Char)
    {
      int L = 0;
      while (L + 1 < Starts.Count && Starts[L + 1] <= Char) L++;
      return L;
    }

    static int EditProc(WF.Control Window, uint Msg, int WParam, int LParam)
    {
      var E = (WF.TextBoxBase)Window;
      string T = E.Text ?? "";
      switch ((int)Msg)
      {
        case Win.EM_GETSEL:
          {
            int S = E.SelectionStart, F = S + E.SelectionLength;
            if (WParam != 0) Marshal.WriteInt32((IntPtr)WParam, S);
            if (LParam != 0) Marshal.WriteInt32((IntPtr)LParam, F);
            return (S & 0xFFFF) | (F << 16);
          }
        case Win.EM_SETSEL:
          {
            if (WParam == -1) { E.SelectionLength = 0; return 0; }
            int S = Math.Min(Math.Max(0, WParam), T.Length), F = LParam < 0 ? T.Length : Math.Min(LParam, T.Length);
            if (F < S) { int X = S; S = F; F = X; }
            E.Select(S, F - S);
            return 0;
          }
        case Win.EM_REPLACESEL: E.SelectedText = Str(LParam); return 0;
        case Win.EM_LIMITTEXT: E.MaxLength = WParam <= 0 ? int.MaxValue : WParam; return 0;
        case Win.EM_GETLIMITTEXT: return E.MaxLength;
        case Win.EM_SETREADONLY: E.ReadOnly = WParam != 0; return 1;
        case StdMsg.EM_SETPASSWORDCHAR: if (E is WF.TextBox TB) TB.PasswordChar = (char)WParam; return 0;
        case Win.EM_GETMODIFY: return E.Modified ? 1 : 0;
        case Win.EM_SETMODIFY: E.Modified = WParam != 0; return 0;
        case Win.EM_CANUNDO: return E.CanUndo ? 1 : 0;
        case Win.EM_UNDO: case StdMsg.WM_UNDO: E.Undo(); return 1;
        case Win.EM_EMPTYUNDOBUFFER: E.ClearUndo(); return 0;
        case Win.EM_SCROLLCARET: E.ScrollToCaret(); return 1;
        case StdMsg.WM_CUT: E.Cut(); return 0;
        case StdMsg.WM_COPY: E.Copy(); return 0;
        case StdMsg.WM_PASTE: E.Paste(); return 0;
        case StdMsg.WM_CLEAR: E.SelectedText = ""; return 0;
        case Win.EM_GETLINECOUNT: return LineStarts(T).Count;
        case Win.EM_LINEINDEX:
          {
            var Starts = LineStarts(T);
            int Line = WParam == -1 ? LineOf(Starts, E.SelectionStart) : WParam;
            return Line >= 0 && Line < Starts.Count ? Starts[Line] : -1;
          }
        case Win.EM_LINELENGTH:
          {
            var Starts = LineStarts(T);
            // With WParam -1 this gives the whole length of the line that holds the selection
            // start, unlike Windows' EDIT, which then gives the count of unselected characters on
            // the lines the selection touches.
            int Line = LineOf(Starts, WParam == -1 ? E.SelectionStart : Math.Min(Math.Max(0, WParam), T.Length));
            return LineEnd(T, Starts, Line) - Starts[Line];
          }
        case Win.EM_LINEFROMCHAR:
          return LineOf(LineStarts(T), WParam == -1 ? E.SelectionStart : Math.Min(Math.Max(0, WParam), T.Length));
        case Win.EM_GETLINE:
          {
            var Starts = LineStarts(T);
            if (WParam < 0 || WParam >= Starts.Count || LParam == 0) return 0;
            int Size = (ushort)Marshal.ReadInt16((IntPtr)LParam);
            string L = T.Substring(Starts[WParam], LineEnd(T, Starts, WParam) - Starts[WParam]);
            return PutStr(LParam, L, false, Size);
          }
        // For a single-line edit this gives the line at point (1,1), which is always 0, unlike
        // Windows' EDIT, which gives the index of the first visible character there.
        case Win.EM_GETFIRSTVISIBLELINE: return E.GetLineFromCharIndex(E.GetCharIndexFromPosition(new SD.Point(1, 1)));
      }
      return 0;
    }

    // ---- BUTTON ----

    /// <summary>A push button; with BS_OWNERDRAW its VCL control paints it (CN_DRAWITEM).</summary>
    internal sealed class StdButton : WF.Button
    {
      internal TWinControl Owner;
      internal bool OwnerDraw, Pushed, Down;
      protected override void OnPaint(WF.PaintEventArgs e)
      {
        if (!OwnerDraw) { base.OnPaint(e); return; }
        uint State = (Pushed || Down ? (uint)Win.ODS_SELECTED : 0) | (Focused ? (uint)Win.ODS_FOCUS : 0) | (Enabled ? 0 : (uint)Win.ODS_DISABLED);
        DrawItem(Owner, (uint)Win.ODT_BUTTON, e.Graphics, 0, ClientRectangle, State, 0);
      }
      internal void PaintItself() => SetStyle(WF.ControlStyles.UserPaint | WF.ControlStyles.AllPaintingInWmPaint | WF.ControlStyles.OptimizedDoubleBuffer, true);
      protected override void OnMouseDown(WF.MouseEventArgs e) { Down = e.Button == WF.MouseButtons.Left; base.OnMouseDown(e); Invalidate(); }
      protected override void OnMouseUp(WF.MouseEventArgs e) { Down = false; base.OnMouseUp(e); Invalidate(); }
    }

    /// <summary>A radio button as Windows' BS_RADIOBUTTON: a click only tells its VCL control, which
    /// checks it (BM_SETCHECK); Mono's flips itself on a click even without AutoCheck.</summary>
    internal sealed class StdRadioButton : WF.RadioButton
    {
      internal TWinControl Owner;
      protected override void OnClick(EventArgs e) => Notify(Owner, StdMsg.BN_CLICKED);
    }

    static WF.Control CreateButton(TWinControl Owner, ref TCreateParams Params)
    {
      uint Style = Params.Style, Kind = Style & 0xF;
      WF.Control C;
      switch ((int)Kind)
      {
        case Win.BS_CHECKBOX: case Win.BS_AUTOCHECKBOX: case Win.BS_3STATE: case Win.BS_AUTO3STATE:
          // AutoCheck is off even for BS_AUTOCHECKBOX and BS_AUTO3STATE, so a click never changes
          // the check here, unlike Windows, where an auto check box toggles itself.
          var CB = new WF.CheckBox { AutoCheck = false, ThreeState = Kind == Win.BS_3STATE || Kind == Win.BS_AUTO3STATE };
          if ((Style & 0x20) != 0) CB.CheckAlign = SD.ContentAlignment.MiddleRight;
          C = CB;
          break;
        case Win.BS_RADIOBUTTON: case Win.BS_AUTORADIOBUTTON:
          // BS_AUTORADIOBUTTON is not checked by a click here either, unlike Windows, which checks
          // it and unchecks the other auto radio buttons of its group.
          var RB = new StdRadioButton { Owner = Owner, AutoCheck = false };
          if ((Style & 0x20) != 0) RB.CheckAlign = SD.ContentAlignment.MiddleRight;
          C = RB;
          break;
        case Win.BS_GROUPBOX:
          return new WF.GroupBox();
        default:
          var B = new StdButton { Owner = Owner, OwnerDraw = Kind == Win.BS_OWNERDRAW };
          if (B.OwnerDraw) B.PaintItself();
          C = B;
          break;
      }
      C.Click += (s, e) => Notify(Owner, StdMsg.BN_CLICKED);
      Owners.Add(C, Owner);
      return C;
    }

    static int ButtonProc(WF.Control Window, uint Msg, int WParam, int LParam)
    {
      switch ((int)Msg)
      {
        case Win.BM_GETCHECK:
          if (Window is WF.CheckBox GC) return (int)GC.CheckState;
          if (Window is WF.RadioButton GR) return GR.Checked ? 1 : 0;
          return 0;
        case Win.BM_SETCHECK:
          if (Window is WF.CheckBox SC) SC.CheckState = WParam == 2 ? WF.CheckState.Indeterminate : WParam == 1 ? WF.CheckState.Checked : WF.CheckState.Unchecked;
          else if (Window is WF.RadioButton SR) SR.Checked = WParam != 0;
          return 0;
        case Win.BM_GETSTATE:
          // Only the pushed (4) and focus (8) bits are given here, unlike Windows' BM_GETSTATE,
          // which also reports the check state and the hot state.
          return (Window is StdButton B && B.Pushed ? 4 : 0) | (Window.Focused ? 8 : 0);
        case Win.BM_SETSTATE:
          // Check boxes and radio buttons ignore BM_SETSTATE here, unlike Windows, which
          // highlights them too.
          if (Window is StdButton P) { P.Pushed = WParam != 0; P.Invalidate(); }
          return 0;
        case Win.BM_SETSTYLE:
          // Only the default-button flag of a push button that is not owner-drawn changes here,
          // unlike Windows, where BM_SETSTYLE changes the button's style itself.
          if (Window is StdButton D && (WParam & 0xF) != Win.BS_OWNERDRAW && !D.OwnerDraw)
          {
            D.NotifyDefault((WParam & 0xF) == Win.BS_DEFPUSHBUTTON);
            if (LParam != 0) D.Invalidate();
          }
          return 0;
        case Win.BM_CLICK:
          // This only sends BN_CLICKED, without drawing a press or changing a check, unlike
          // Windows' BM_CLICK, which acts as a mouse click and so toggles an auto check box.
          if (Window is WF.ButtonBase BB && BB.Enabled && Owners.TryGetValue(Window, out TWinControl O)) Notify(O, StdMsg.BN_CLICKED);
          return 0;
      }
      return 0;
    }

    // ---- LISTBOX ----

    internal sealed class StdListBox : WF.ListBox
    {
      internal TWinControl Owner;
      internal bool Sort, Quiet, Unpainted;
      internal int Caret = -1;
      static readonly System.Reflection.FieldInfo CtrlPressed = typeof(WF.ListBox).GetField("ctrl_pressed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance),
        ShiftPressed = typeof(WF.ListBox).GetField("shift_pressed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

      // Mono repaints a list box at once when its items change; Windows paints later, once the
      // owner (an owner-draw list's data beside it) is up to date. So a paint inside a message is
      // put off until the message has been handled.
      protected override void WndProc(ref WF.Message m)
      {
        if (m.Msg == 0x0F && Quiet) { Unpainted = true; return; }
        // A drag from the list takes the mouse from it (as from Windows' list box, which then stops
        // moving its selection): the moves go to the drag alone.
        if (m.Msg == 0x200 && Owner.Dragging()) { TWinControlWindows.Send(Owner, 0x200, m.WParam.ToInt32(), m.LParam.ToInt32()); return; }
        // Mono's list box holds Ctrl and Shift down from its own WM_KEYDOWN to its own WM_KEYUP: one let go in
        // another window (Ctrl+F's Ctrl, in the Find dialog) stayed down for it, and the next arrow added to the
        // selection. Windows' list box reads the keys' state as each key comes.
        if (m.Msg == 0x100) { CtrlPressed.SetValue(this, (ModifierKeys & WF.Keys.Control) != 0); ShiftPressed.SetValue(this, (ModifierKeys & WF.Keys.Shift) != 0); }
        base.WndProc(ref m);
      }
      // Windows' list box keeps its keys with Shift held (Shift+Down extends the selection); Mono's gave
      // Shift+arrow to the form, which moved the focus to the next control.
      protected override bool IsInputKey(WF.Keys keyData) => base.IsInputKey(keyData & ~WF.Keys.Shift);
    }

    static WF.Control CreateListBox(TWinControl Owner, ref TCreateParams Params)
    {
      uint Style = Params.Style;
      var L = new StdListBox { Owner = Owner, Sort = (Style & Win.LBS_SORT) != 0, IntegralHeight = (Style & Win.LBS_NOINTEGRALHEIGHT) == 0 };
      L.SelectionMode = (Style & Win.LBS_EXTENDEDSEL) != 0 ? WF.SelectionMode.MultiExtended : (Style & Win.LBS_MULTIPLESEL) != 0 ? WF.SelectionMode.MultiSimple : WF.SelectionMode.One;
      L.MultiColumn = (Style & 0x200) != 0;
      L.BorderStyle = (Style & StdMsg.WS_BORDER) != 0 ? WF.BorderStyle.Fixed3D : WF.BorderStyle.None;
      L.DrawMode = (Style & Win.LBS_OWNERDRAWVARIABLE) != 0 ? WF.DrawMode.OwnerDrawVariable : (Style & Win.LBS_OWNERDRAWFIXED) != 0 ? WF.DrawMode.OwnerDrawFixed : WF.DrawMode.Normal;
      L.HorizontalScrollbar = (Style & StdMsg.WS_HSCROLL) != 0;
      L.SelectedIndexChanged += (s, e) => { L.Caret = L.SelectedIndex; if (!L.Quiet) Notify(Owner, StdMsg.LBN_SELCHANGE); };
      L.DoubleClick += (s, e) => Notify(Owner, StdMsg.LBN_DBLCLK);
      L.DrawItem += (s, e) =>
      {
        if (e.Index < 0 || e.Index >= L.Items.Count) { e.DrawBackground(); return; }
        DrawItem(Owner, (uint)Win.ODT_LISTBOX, e.Graphics, e.Index, e.Bounds, ItemState(e.State), ((Item)L.Items[e.Index]).Data);
      };
      L.MeasureItem += (s, e) => e.ItemHeight = MeasureItem(Owner, (uint)Win.ODT_LISTBOX, e.Index, e.ItemHeight);
      return L;
    }

    static int ListBoxProc(WF.Control Window, uint Msg, int WParam, int LParam)
    {
      var L = (StdListBox)Window;
      var Items = L.Items;
      bool InRange = WParam >= 0 && WParam < Items.Count;
      L.Quiet = true;
      try
      {
        switch ((int)Msg)
        {
          case Win.LB_ADDSTRING:
            {
              string S = Str(LParam);
              if (!L.Sort) return Items.Add(new Item(S));
              int I = SortedIndex(Items, S);
              Items.Insert(I, new Item(S));
              return I;
            }
          case Win.LB_INSERTSTRING:
            {
              int I = WParam == -1 ? Items.Count : WParam;
              if (I < 0 || I > Items.Count) return Win.LB_ERR;
              Items.Insert(I, new Item(Str(LParam)));
              return I;
            }
          case Win.LB_DELETESTRING:
            if (!InRange) return Win.LB_ERR;
            Items.RemoveAt(WParam);
            return Items.Count;
          case Win.LB_RESETCONTENT: Items.Clear(); L.Caret = -1; return 0;
          case Win.LB_GETCOUNT: return Items.Count;
          case Win.LB_GETTEXT: return InRange ? PutStr(LParam, Items[WParam].ToString()) : Win.LB_ERR;
          case Win.LB_GETTEXTLEN: return InRange ? TextLen(Items[WParam].ToString()) : Win.LB_ERR;
          case Win.LB_SETCURSEL:
            if (L.SelectionMode != WF.SelectionMode.One) return Win.LB_ERR;
            L.SelectedIndex = InRange ? WParam : -1;
            return InRange ? WParam : Win.LB_ERR;
          case Win.LB_GETCURSEL: return L.SelectedIndex;
          // The caret index is only stored here, unlike Windows, which also moves the focus
          // rectangle to the item and scrolls the item into view.
          case Win.LB_SETCARETINDEX: if (!InRange) return Win.LB_ERR; L.Caret = WParam; return 0;
          case Win.LB_GETCARETINDEX: return L.Caret >= 0 && L.Caret < Items.Count ? L.Caret : L.SelectedIndex;
          case Win.LB_GETITEMDATA: return InRange ? ((Item)Items[WParam]).Data : Win.LB_ERR;
          case Win.LB_SETITEMDATA: if (!InRange) return Win.LB_ERR; ((Item)Items[WParam]).Data = LParam; return 0;
          case Win.LB_SETSEL:
            if (L.SelectionMode == WF.SelectionMode.One) return Win.LB_ERR;
            if (LParam == -1) { for (int I = 0; I < Items.Count; I++) L.SetSelected(I, WParam != 0); return 0; }
            if (LParam < 0 || LParam >= Items.Count) return Win.LB_ERR;
            L.SetSelected(LParam, WParam != 0);
            return 0;
          case Win.LB_GETSEL: return InRange ? (L.GetSelected(WParam) ? 1 : 0) : Win.LB_ERR;
          case Win.LB_GETSELCOUNT: return L.SelectionMode == WF.SelectionMode.One ? Win.LB_ERR : L.SelectedIndices.Count;
          case Win.LB_GETSELITEMS:
            {
              int N = Math.Min(WParam, L.SelectedIndices.Count);
              for (int I = 0; I < N; I++) Marshal.WriteInt32((IntPtr)LParam, I * 4, L.SelectedIndices[I]);
              return N;
            }
          case Win.LB_SETTOPINDEX: if (!InRange) return Win.LB_ERR; L.TopIndex = WParam; return 0;
          case Win.LB_GETTOPINDEX: return L.TopIndex;
          case Win.LB_FINDSTRING: return Find(Items, WParam, Str(LParam), false);
          case Win.LB_FINDSTRINGEXACT: return Find(Items, WParam, Str(LParam), true);
          case Win.LB_SELECTSTRING:
            {
              int I = Find(Items, WParam, Str(LParam), false);
              if (I >= 0 && L.SelectionMode == WF.SelectionMode.One) L.SelectedIndex = I;
              return I;
            }
          // WParam is ignored, so every item gets the new height, unlike Windows, which sets only
          // the height of item WParam in an LBS_OWNERDRAWVARIABLE list.
          case Win.LB_SETITEMHEIGHT: if (LParam > 0 && LParam < 256) L.ItemHeight = LParam; return 0;
          case Win.LB_GETITEMHEIGHT: return L.ItemHeight;
          case Win.LB_SETCOLUMNWIDTH: if (WParam > 0) L.ColumnWidth = WParam; return 0;
          case Win.LB_SETHORIZONTALEXTENT: L.HorizontalExtent = WParam; return 0;
          case Win.LB_GETHORIZONTALEXTENT: return L.HorizontalExtent;
          // The list is refilled with empty items whatever its style, unlike Windows, which takes
          // LB_SETCOUNT only for an LBS_NODATA list.
          case Win.LB_SETCOUNT:
            Items.Clear();
            for (int I = 0; I < WParam; I++) Items.Add(new Item(""));
            return 0;
          case Win.LB_ITEMFROMPOINT:
            {
              int X = (short)(LParam & 0xFFFF), Y = (short)(LParam >> 16);
              int I = L.IndexFromPoint(X, Y);
              if (I >= 0) return I;
              // A point on no item gives the last item with a high word of 1, unlike Windows,
              // which gives the nearest item and sets the high word only for a point outside the
              // client area.
              return (1 << 16) | (Items.Count > 0 ? Items.Count - 1 : 0);
            }
          case Win.LB_GETITEMRECT:
            {
              if (!InRange && !(WParam == 0 && Items.Count == 0)) return Win.LB_ERR;
              TRect R = Items.Count == 0 ? new TRect { Right = L.ClientSize.Width, Bottom = L.ItemHeight } : Rect(L.GetItemRectangle(WParam));
              Marshal.StructureToPtr(R, (IntPtr)LParam, false);
              return 1;
            }
          case 0x0B: // WM_SETREDRAW
            if (WParam == 0) L.BeginUpdate(); else L.EndUpdate();
            return 0;
        }
        return 0;
      }
      finally { L.Quiet = false; if (L.Unpainted) { L.Unpainted = false; L.Invalidate(); } }
    }

    // ---- COMBOBOX ----

    internal sealed class StdComboBox : WF.ComboBox
    {
      internal TWinControl Owner;
      internal bool Sort, Quiet;
    }

    static WF.Control CreateComboBox(TWinControl Owner, ref TCreateParams Params)
    {
      uint Style = Params.Style, Kind = Style & 3;
      var C = new StdComboBox { Owner = Owner, Sort = (Style & Win.CBS_SORT) != 0 };
      C.DropDownStyle = Kind == Win.CBS_SIMPLE ? WF.ComboBoxStyle.Simple : Kind == Win.CBS_DROPDOWNLIST ? WF.ComboBoxStyle.DropDownList : WF.ComboBoxStyle.DropDown;
      C.DrawMode = (Style & Win.CBS_OWNERDRAWVARIABLE) != 0 ? WF.DrawMode.OwnerDrawVariable : (Style & Win.CBS_OWNERDRAWFIXED) != 0 ? WF.DrawMode.OwnerDrawFixed : WF.DrawMode.Normal;
      C.SelectedIndexChanged += (s, e) => { if (!C.Quiet) Notify(Owner, StdMsg.CBN_SELCHANGE); };
      C.TextUpdate += (s, e) => Notify(Owner, StdMsg.CBN_EDITCHANGE);
      C.DropDown += (s, e) => Notify(Owner, StdMsg.CBN_DROPDOWN);
      C.DropDownClosed += (s, e) => Notify(Owner, StdMsg.CBN_CLOSEUP);
      C.GotFocus += (s, e) => Notify(Owner, StdMsg.CBN_SETFOCUS);
      C.LostFocus += (s, e) => Notify(Owner, StdMsg.CBN_KILLFOCUS);
      C.DoubleClick += (s, e) => Notify(Owner, StdMsg.CBN_DBLCLK);
      C.DrawItem += (s, e) =>
      {
        uint State = ItemState(e.State);
        if (e.Index < 0 || e.Index >= C.Items.Count) { e.DrawBackground(); return; }
        DrawItem(Owner, (uint)Win.ODT_COMBOBOX, e.Graphics, e.Index, e.Bounds, State, ((Item)C.Items[e.Index]).Data);
      };
      C.MeasureItem += (s, e) => e.ItemHeight = MeasureItem(Owner, (uint)Win.ODT_COMBOBOX, e.Index, e.ItemHeight);
      return C;
    }

    static int ComboBoxProc(WF.Control Window, uint Msg, int WParam, int LParam)
    {
      var C = (StdComboBox)Window;
      var Items = C.Items;
      bool InRange = WParam >= 0 && WParam < Items.Count;
      C.Quiet = true;
      try
      {
        switch ((int)Msg)
        {
          case Win.CB_ADDSTRING:
            {
              string S = Str(LParam);
              if (!C.Sort) return Items.Add(new Item(S));
              int I = SortedIndex(Items, S);
              Items.Insert(I, new Item(S));
              return I;
            }
          case Win.CB_INSERTSTRING:
            {
              int I = WParam == -1 ? Items.Count : WParam;
              if (I < 0 || I > Items.Count) return Win.CB_ERR;
              Items.Insert(I, new Item(Str(LParam)));
              return I;
            }
          case Win.CB_DELETESTRING:
            if (!InRange) return Win.CB_ERR;
            Items.RemoveAt(WParam);
            return Items.Count;
          case Win.CB_RESETCONTENT: Items.Clear(); return 0;
          case Win.CB_GETCOUNT: return Items.Count;
          case Win.CB_GETLBTEXT: return InRange ? PutStr(LParam, Items[WParam].ToString()) : Win.CB_ERR;
          case Win.CB_GETLBTEXTLEN: return InRange ? TextLen(Items[WParam].ToString()) : Win.CB_ERR;
          case Win.CB_SETCURSEL:
            C.SelectedIndex = InRange ? WParam : -1;
            if (!InRange && C.DropDownStyle != WF.ComboBoxStyle.DropDownList) C.Text = "";
            return InRange ? WParam : Win.CB_ERR;
          case Win.CB_GETCURSEL: return C.SelectedIndex;
          case Win.CB_GETITEMDATA: return InRange ? ((Item)Items[WParam]).Data : Win.CB_ERR;
          case Win.CB_SETITEMDATA: if (!InRange) return Win.CB_ERR; ((Item)Items[WParam]).Data = LParam; return 0;
          case Win.CB_FINDSTRING: return Find(Items, WParam, Str(LParam), false);
          case Win.CB_FINDSTRINGEXACT: return Find(Items, WParam, Str(LParam), true);
          case Win.CB_SELECTSTRING:
            {
              int I = Find(Items, WParam, Str(LParam), false);
              if (I >= 0) C.SelectedIndex = I;
              return I;
            }
          case Win.CB_SHOWDROPDOWN: C.DroppedDown = WParam != 0; return 1;
          case Win.CB_GETDROPPEDSTATE: return C.DroppedDown ? 1 : 0;
          case Win.CB_LIMITTEXT: if (C.DropDownStyle != WF.ComboBoxStyle.DropDownList) C.MaxLength = WParam <= 0 ? 0 : WParam; return 1;
          case Win.CB_GETEDITSEL:
            {
              int S = C.DropDownStyle == WF.ComboBoxStyle.DropDownList ? 0 : C.SelectionStart, F = S + (C.DropDownStyle == WF.ComboBoxStyle.DropDownList ? 0 : C.SelectionLength);
              if (WParam != 0) Marshal.WriteInt32((IntPtr)WParam, S);
              if (LParam != 0) Marshal.WriteInt32((IntPtr)LParam, F);
              return (S & 0xFFFF) | (F << 16);
            }
          case Win.CB_SETEDITSEL:
            {
              if (C.DropDownStyle == WF.ComboBoxStyle.DropDownList) return Win.CB_ERR;
              int Len = (C.Text ?? "").Length, S = (short)(LParam & 0xFFFF), F = (short)(LParam >> 16);
              if (S < 0) { C.SelectionLength = 0; return 1; }
              if (F < 0 || F > Len) F = Len;
              S = Math.Min(S, Len);
              C.Select(S, Math.Max(0, F - S));
              return 1;
            }
          // WParam -1 is ignored here, unlike Windows, which then sets the height of the selection
          // field rather than the list items.
          case Win.CB_SETITEMHEIGHT: if (LParam > 0 && LParam < 256 && WParam != -1) C.ItemHeight = LParam; return 0;
          case Win.CB_GETITEMHEIGHT: return C.ItemHeight;
          case Win.CB_SETDROPPEDWIDTH: C.DropDownWidth = Math.Max(WParam, C.Width); return C.DropDownWidth;
          case 0x161: // CB_SETMINVISIBLE
            if (WParam > 0) C.MaxDropDownItems = Math.Min(100, WParam);
            return 1;
          case Win.CB_GETDROPPEDCONTROLRECT:
            {
              SD.Rectangle B = C.RectangleToScreen(C.ClientRectangle);
              var R = new TRect { Left = B.Left, Top = B.Top, Right = B.Right, Bottom = B.Bottom + C.DropDownHeight };
              Marshal.StructureToPtr(R, (IntPtr)LParam, false);
              return 1;
            }
          case 0x0B: // WM_SETREDRAW
            if (WParam == 0) C.BeginUpdate(); else C.EndUpdate();
            return 0;
        }
        return 0;
      }
      finally { C.Quiet = false; }
    }

    // ---- STATIC ----

    static WF.Control CreateStatic(TWinControl Owner, ref TCreateParams Params)
    {
      uint Style = Params.Style;
      // Every STATIC becomes a text label that only reads its alignment, mnemonic and border bits,
      // unlike Windows' STATIC, which also draws icons, bitmaps, frames and filled rectangles by
      // style.
      var L = new WF.Label { AutoSize = false, UseMnemonic = (Style & 0x80) == 0 };
      L.TextAlign = (Style & 3) == 1 ? SD.ContentAlignment.TopCenter : (Style & 3) == 2 ? SD.ContentAlignment.TopRight : SD.ContentAlignment.TopLeft;
      L.BorderStyle = (Style & StdMsg.WS_BORDER) != 0 ? WF.BorderStyle.FixedSingle : (Style & 0x1000) != 0 ? WF.BorderStyle.Fixed3D : WF.BorderStyle.None;
      return L;
    }
  }
}
