/*
 * Builds and shows message dialogs. The static constructor fills the caption and button tables
 * from resource strings, runs the static constructors of the units it depends on, and calls
 * InitDialogs. CreateMessageDialog lays out a TMessageForm from the message text, dialog type and
 * button set. It uses GetAveCharSize to turn dialog units into pixels and keeps measured caption
 * widths in ButtonWidths across calls. MessageDlg, MessageDlgPos, ShowMessage and ShowMessagePos
 * all end in MessageDlgPosHelp, which places the form, shows it modally, frees it and returns its
 * modal result.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units {
    public class Dialogs {
        static Dialogs() {
            // Indexed by the TMsgDlgType ordinal. The fifth, empty entry lines up with mtCustom,
            // which CreateMessageDialog never reads because custom dialogs take Application.Title
            // instead.
            Units.Dialogs.Captions = new string[] { Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgWarning"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgError"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgInformation"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgConfirm"), "" }
            ;
            // ButtonNames, ButtonCaptions, ModalResults and ButtonWidths are parallel arrays of 11
            // entries indexed by the TMsgDlgBtn ordinal, mbYes through mbHelp, so they must keep
            // the same order.
            Units.Dialogs.ButtonNames = new string[] { "Yes", "No", "OK", "Cancel", "Abort", "Retry", "Ignore", "All", "NoToAll", "YesToAll", "Help" }
            ;
            Units.Dialogs.ButtonCaptions = new string[] { Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgYes"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgNo"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgOK"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgCancel"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgAbort"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgRetry"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgIgnore"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgAll"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgNoToAll"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgYesToAll"), Elrevia.Delphi.Units.System.LoadResString((typeof(Consts)), "Elrevia.Vcl.Consts:SMsgDlgHelp") }
            ;
            // A zero entry means that caption has not been measured yet; CreateMessageDialog fills
            // each entry once and then reuses it for every later dialog.
            Units.Dialogs.ButtonWidths = new int[11];
            foreach (Type Unit in new Type[] { (typeof(Elrevia.Delphi.Units.System)), (typeof(Windows)), (typeof(WinUtils)), (typeof(Messages)), (typeof(SysUtils)), (typeof(CommDlg)), (typeof(Printers)), (typeof(Classes)), (typeof(Graphics)), (typeof(Controls)), (typeof(Forms)), (typeof(StdCtrls)), (typeof(Variants)), (typeof(Types)), (typeof(Dlgs)), (typeof(Math)), (typeof(ExtCtrls)), (typeof(StrUtils)), (typeof(Consts)) }) {
                RuntimeHelpers.RunClassConstructor(Unit.TypeHandle);
            }
            InitDialogs();
        }
        internal static readonly uint[] FindOptions = new uint[] { 1u, 8u, 32768u, 65536u, 16384u, 4u, 2048u, 1024u, 4096u, 16u, 32u, 2u, 128u }
        ;
        internal static string[] Captions;
        /// <summary>
        /// Indexed by TMsgDlgType and passed to LoadIcon; the -1 entry belongs to mtCustom, which
        /// creates no image, so it is never loaded.
        /// </summary>
        internal static int[] IconIDs = new int[] { 32515, 32513, 32516, 32514, -1 };
        internal static string[] ButtonNames;
        internal static string[] ButtonCaptions;
        /// <summary>
        /// Maps each TMsgDlgBtn ordinal to the modal result its button returns; MessageDlgPosHelp
        /// hands the clicked button's value back to the caller.
        /// </summary>
        internal static int[] ModalResults = new int[] { 6, 7, 1, 2, 3, 4, 5, 8, 9, 10, 0 }
        ;
        internal static int[] ButtonWidths;
        /// <summary>
        /// Measures the 52 letters A–Z and a–z in one string. X is the total width divided by 52
        /// with integer division, and Y is the text height. For example, a reported width of 312
        /// gives X = 6.
        /// </summary>
        internal static TPoint GetAveCharSize(TCanvas Canvas) {
            TPoint @Result = default (TPoint);
            char[] DC = new char[52];
            int i = 0;
            TSize S = default (TSize);
            i = 0;
            // The first loop fills slots 0–25 with 'A'..'Z', and the second fills slots 26–51 with
            // 'a'..'z'.
            do {
                DC[i] = ((char)(((int)('A')) + i));
                i++;
            } while (!(i == 26));
            i = 0;
            do {
                DC[i + 26] = ((char)(((int)('a')) + i));
                i++;
            } while (!(i == 26));
            Windows.GetTextExtentPoint(Canvas.Handle, new string(DC), 52, out S);
            @Result.X = (S.cx / 52);
            @Result.Y = S.cy;
            return @Result;
        }
        /// <summary>
        /// The returned form is owned by the caller, who must free it, as MessageDlgPosHelp does.
        /// Sizes are in dialog units: horizontal values are quarters of the average character width
        /// and vertical values are eighths of its height.
        /// </summary>
        public static TForm CreateMessageDialog(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons) {
            TForm @Result = default (TForm);
            int HSpacing = 0;
            int VSpacing = 0;
            int HMargin = 0;
            int VMargin = 0;
            int ButtonWidth = 0;
            TMsgDlgBtn DefaultButton = default (TMsgDlgBtn);
            TMsgDlgBtn CancelButton = default (TMsgDlgBtn);
            int ButtonHeight = 0;
            int ButtonSpacing = 0;
            TPoint IconTextWidth = default (TPoint);
            int IconTextHeight = 0;
            int ButtonGroupWidth = 0;
            int IconID = 0;
            TButton B = default (TButton);
            TMsgDlgBtn I = default (TMsgDlgBtn);
            TLabel MessageTextLabel = default (TLabel);
            int X = 0;
            TRect MaxWidthLogicalCharsRect = default (TRect);
            @Result = new TMessageForm(Forms.Application, 0, default (InternalControlFlag));
            Result.BiDiMode = Forms.Application.BiDiMode;
            Result.BorderStyle = TFormBorderStyle.bsDialog;
            Result.Canvas.Font = Result.Font;
            // KeyPreview lets the form see key presses before its buttons do, so CustomKeyDown
            // runs first.
            Result.KeyPreview = true;
            Result.Position = TPosition.poDesigned;
            Result.set_OnKeyDown(new TKeyEvent(((TMessageForm)Result).CustomKeyDown));
            IconTextWidth = GetAveCharSize(Result.Canvas);
            // Example with an average character of 6×16 pixels: HSpacing = 15, VSpacing = 20,
            // HMargin = 12, VMargin = 16 and ButtonWidth = 75, with MulDiv rounding each result.
            HSpacing = Windows.MulDiv(10, IconTextWidth.X, 4);
            VSpacing = Windows.MulDiv(10, IconTextWidth.Y, 8);
            HMargin = Windows.MulDiv(8, IconTextWidth.X, 4);
            VMargin = Windows.MulDiv(8, IconTextWidth.Y, 8);
            ButtonWidth = Windows.MulDiv(50, IconTextWidth.X, 4);
            // Bit n of Buttons selects the TMsgDlgBtn with ordinal n. Every selected button shares
            // one width: the 50-unit default or the widest selected caption, whichever is larger.
            for (I = TMsgDlgBtn.mbYes; I <= TMsgDlgBtn.mbHelp; I++) {
                if ((((int)Buttons) & (1 << ((int)I))) != 0) {
                    // A caption is measured only the first time it is needed. The width DrawText
                    // reports, plus 8 pixels, is stored and reused even when later dialogs use
                    // another font.
                    if (Units.Dialogs.ButtonWidths[((int)I)] == 0) {
                        Windows.SetRect(out MaxWidthLogicalCharsRect, 0, 0, 0, 0);
                        Windows.DrawText(Result.Canvas.Handle, Units.Dialogs.ButtonCaptions[((int)I)], -1, ref MaxWidthLogicalCharsRect, ((uint)(1056 | Result.DrawTextBiDiModeFlagsReadingOnly())));
                        Units.Dialogs.ButtonWidths[((int)I)] = MaxWidthLogicalCharsRect.Right - MaxWidthLogicalCharsRect.Left + 8;
                    }
                    if (Units.Dialogs.ButtonWidths[((int)I)] > ButtonWidth) ButtonWidth = Units.Dialogs.ButtonWidths[((int)I)];
                }
            }
            ButtonHeight = Windows.MulDiv(14, IconTextWidth.Y, 8);
            ButtonSpacing = Windows.MulDiv(4, IconTextWidth.X, 4);
            // The measuring rect starts half a screen wide and zero high. DrawText then leaves the
            // size the message needs in it, and that rect later becomes the label's bounds.
            Windows.SetRect(out MaxWidthLogicalCharsRect, 0, 0, (Forms.Screen.Width / 2), 0);
            Windows.DrawText(Result.Canvas.Handle, Msg, 1 + ((Msg == null) ? 0 : Msg.Length), ref MaxWidthLogicalCharsRect, ((uint)(1104 | Result.DrawTextBiDiModeFlagsReadingOnly())));
            IconID = Units.Dialogs.IconIDs[((int)DlgType)];
            IconTextWidth.X = MaxWidthLogicalCharsRect.Right;
            IconTextHeight = MaxWidthLogicalCharsRect.Bottom;
            // Every type except mtCustom reserves a 32-pixel icon plus HSpacing to the left of the
            // text, and makes the text block at least 32 pixels tall.
            if (DlgType != TMsgDlgType.mtCustom) {
                IconTextWidth.X = IconTextWidth.X + (32 + HSpacing);
                if (IconTextHeight < 32) {
                    IconTextHeight = 32;
                }
            }
            // Counts the selected buttons. With n buttons the row width is n·ButtonWidth +
            // (n−1)·ButtonSpacing; for example, 2 buttons of 75 with spacing 6 give 156. An empty
            // set stays 0, so no negative spacing is added.
            ButtonGroupWidth = 0;
            for (I = TMsgDlgBtn.mbYes; I <= TMsgDlgBtn.mbHelp; I++) {
                if ((((int)Buttons) & (1 << ((int)I))) != 0) ButtonGroupWidth = ButtonGroupWidth + 1;
            }
            if (ButtonGroupWidth != 0) {
                ButtonGroupWidth = ButtonWidth * ButtonGroupWidth + (ButtonSpacing * (ButtonGroupWidth - 1));
            } else {
                ButtonGroupWidth = 0;
            }
            // The client area is as wide as the wider of the text block and the button row, plus a
            // margin on each side. Its height is the text or icon block, one button height, the
            // gap between them, and top and bottom margins.
            Result.ClientWidth = Math.Max(IconTextWidth.X, ButtonGroupWidth) + (HMargin * 2);
            Result.ClientHeight = IconTextHeight + ButtonHeight + VSpacing + (VMargin * 2);
            // The form is centred by hand because Position is poDesigned; MessageDlgPosHelp may
            // later override Left, Top or Position.
            Result.Left = (Forms.Screen.Width / 2) - (Result.Width / 2);
            Result.Top = (Forms.Screen.Height / 2) - (Result.Height / 2);
            if (DlgType != TMsgDlgType.mtCustom) {
                Result.Caption = Units.Dialogs.Captions[((int)DlgType)];
            } else {
                Result.Caption = Forms.Application.Title;
            }
            if (DlgType != TMsgDlgType.mtCustom) {
                TImage Image = new TImage(Result);
                Image.Name = "Image";
                Image.Parent = Result;
                Image.Picture.Icon.Handle = Windows.LoadIcon(0, IconID);
                Image.SetBounds(HMargin, VMargin, 32, 32);
            }
            ((TMessageForm)Result).Message = new TLabel(Result);
            MessageTextLabel = ((TMessageForm)Result).Message;
            MessageTextLabel.Name = "Message";
            MessageTextLabel.Parent = Result;
            MessageTextLabel.WordWrap = true;
            MessageTextLabel.Caption = Msg;
            MessageTextLabel.BoundsRect = MaxWidthLogicalCharsRect;
            MessageTextLabel.BiDiMode = Result.BiDiMode;
            // IconTextWidth.X minus the text width leaves 32 + HSpacing when an icon is shown and
            // 0 for mtCustom, so the label starts just right of the icon. Right-to-left layouts
            // mirror this offset from the right edge.
            X = IconTextWidth.X - MaxWidthLogicalCharsRect.Right + HMargin;
            if (MessageTextLabel.UseRightToLeftAlignment()) X = Result.ClientWidth - X - MessageTextLabel.Width;
            MessageTextLabel.SetBounds(X, VMargin, MaxWidthLogicalCharsRect.Right, MaxWidthLogicalCharsRect.Bottom);
            // The Default button is picked in the order OK, Yes, Retry. If none of these is
            // selected, no button receives Default.
            if ((Buttons & TMsgDlgButtons.mbOK) != 0) {
                DefaultButton = TMsgDlgBtn.mbOK;
            } else if ((Buttons & TMsgDlgButtons.mbYes) != 0) {
                DefaultButton = TMsgDlgBtn.mbYes;
            } else {
                DefaultButton = TMsgDlgBtn.mbRetry;
            }
            // The Cancel button is picked in the order Cancel, No, OK, so Escape maps to one of
            // these when it is present.
            if ((Buttons & TMsgDlgButtons.mbCancel) != 0) {
                CancelButton = TMsgDlgBtn.mbCancel;
            } else if ((Buttons & TMsgDlgButtons.mbNo) != 0) {
                CancelButton = TMsgDlgBtn.mbNo;
            } else {
                CancelButton = TMsgDlgBtn.mbOK;
            }
            // Buttons are centred as a group and placed left to right in enum order, each
            // ButtonWidth + ButtonSpacing after the previous one. The row sits just below the text
            // block.
            X = (Result.ClientWidth - ButtonGroupWidth) / 2;
            for (I = TMsgDlgBtn.mbYes; I <= TMsgDlgBtn.mbHelp; I++) {
                if ((((int)Buttons) & (1 << ((int)I))) != 0) {
                    B = new TButton(Result);
                    B.Name = Units.Dialogs.ButtonNames[((int)I)];
                    B.Parent = Result;
                    B.Caption = Units.Dialogs.ButtonCaptions[((int)I)];
                    B.ModalResult = ((TModalResult)(Units.Dialogs.ModalResults[((int)I)]));
                    if (I == DefaultButton) {
                        B.Default = true;
                    }
                    if (I == CancelButton) {
                        B.Cancel = true;
                    }
                    ((TWinControl)(B)).SetBounds(X, (IconTextHeight + VMargin + VSpacing), ButtonWidth, ButtonHeight);
                    X = X + (ButtonWidth + ButtonSpacing);
                    if (I == TMsgDlgBtn.mbHelp) {
                        B.set_OnClick(new TNotifyEvent(((TMessageForm)Result).HelpButtonClick));
                    }
                }
            }
            return @Result;
        }
        /// <summary>
        /// Passing -1 for both X and Y makes MessageDlgPosHelp centre the dialog on the screen, and
        /// the empty file name is stored as HelpFile.
        /// </summary>
        public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx) {
            int @Result = MessageDlgPosHelp(Msg, DlgType, Buttons, HelpCtx, -1, -1, @"");
            return @Result;
        }
        public static int MessageDlgPos(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, int X, int Y) {
            int @Result = MessageDlgPosHelp(Msg, DlgType, Buttons, HelpCtx, X, Y, @"");
            return @Result;
        }
        /// <summary>
        /// X and Y are applied independently when they are zero or more. Only when both are
        /// negative does the form switch to poScreenCenter; if just one is negative, that axis
        /// keeps the manual centring from CreateMessageDialog.
        /// </summary>
        public static int MessageDlgPosHelp(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, int X, int Y, string HelpFileName) {
            int @Result = 0;
            TForm dialog = CreateMessageDialog(Msg, DlgType, Buttons);
            try {
                dialog.HelpContext = ((THelpContext)(HelpCtx));
                dialog.HelpFile = HelpFileName;
                if (X >= 0) {
                    dialog.Left = X;
                }
                if (Y >= 0) {
                    dialog.Top = Y;
                }
                if ((Y < 0) && (X < 0)) dialog.Position = TPosition.poScreenCenter;
                Result = dialog.ShowModal();
            }
            finally {
                // Runs even when ShowModal throws, so the form is always released. The value
                // returned is the clicked button's entry from ModalResults.
                dialog.Free();
            }
            return @Result;
        }
        public static void ShowMessage(string Msg) {
            ShowMessagePos(Msg, -1, -1);
        }
        /// <summary>
        /// Uses mtCustom, so the dialog has no icon and its caption is Application.Title. It offers
        /// a single OK button and help context 0, and the modal result is discarded.
        /// </summary>
        public static void ShowMessagePos(string Msg, int X, int Y) {
            MessageDlgPos(Msg, TMsgDlgType.mtCustom, TMsgDlgButtons.mbOK, 0, X, Y);
        }
        public static void InitDialogs() {
        }
    }
}
