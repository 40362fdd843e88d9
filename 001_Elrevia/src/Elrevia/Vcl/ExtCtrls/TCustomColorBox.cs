/*
 * Shows a list of colors in an owner-drawn combo box: each item's text is a color name and its
 * object slot holds the TColor value. When the style includes cbCustomColor, item 0 is a custom
 * slot whose stored color SetSelected can overwrite and PickCustomColor can fill. The selected
 * color is cached in FSelectedColor while no window handle exists, and Loaded reapplies it once
 * the items are there. FListSelected tracks whether the last selection came from closing the
 * drop-down list rather than from the keyboard, and Select uses it to decide whether to open the
 * custom color picker. DrawItem paints a square swatch followed by the name.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl.ExtCtrls
{
    public partial class TCustomColorBox : TCustomComboBox
    {
        /// <summary>
        /// Set of TColorBoxStyle flags that decides which colors are listed and whether the custom
        /// slot and pretty names are used.
        /// </summary>
        internal TColorBoxStyle FStyle;

        /// <summary>
        /// Checked in CreateWnd; when set, the list is populated again as the window is created.
        /// </summary>
        internal bool FNeedToPopulate;

        /// <summary>
        /// Set by CloseUp and cleared by KeyDown and Select, so only a selection made by closing
        /// the list opens the custom color picker.
        /// </summary>
        internal bool FListSelected;

        /// <summary>
        /// Drawn in place of the special item color 536870912; setters repaint only when the value
        /// changes.
        /// </summary>
        internal TColor FDefaultColorColor;

        internal TColor FNoneColorColor;

        /// <summary>
        /// The selected color while no handle exists; SetSelected updates it even when a handle
        /// exists, so Loaded can apply it again.
        /// </summary>
        internal TColor FSelectedColor;

        internal TGetColorsEvent FOnGetColors;

        internal string GetColorName(int Index) => Items.get_Strings(Index);

        /// <summary>
        /// With a handle, the color is read from the selected item's object slot, or -16777216 when
        /// nothing is selected; without a handle, the cached value is returned.
        /// </summary>
        internal TColor GetSelected()
        {
            if (HandleAllocated())
            {
                if (ItemIndex != -1)
                    return this[ItemIndex];
                else
                    return (TColor)(-16777216);
            }
            else
                return FSelectedColor;
        }

        internal void SetSelected([In] TColor AColor)
        {
            if (HandleAllocated())
            {
                // A color not in the list is put in the custom slot, but only with cbCustomColor
                // set and when it is not the -16777216 value that GetSelected returns for no
                // selection.
                int Index = IndexOfColor(AColor);
                if (Index == -1 && (Style & TColorBoxStyle.cbCustomColor) != 0 && AColor != (TColor)(-16777216))
                {
                    Items.set_Objects(0, (object)AColor);
                    Index = 0;
                }
                else if ((Style & TColorBoxStyle.cbCustomColor) != 0 && Index == 0)
                {
                    // The color matched the custom slot at index 0, so later items are searched
                    // for the same value; a listed entry is preferred over the custom slot.
                    for (int i = 1, stop = Items.Count - 1; i <= stop; i++)
                        if (object.Equals(Items.get_Objects(i), (object)AColor))
                        {
                            Index = i;
                            break;
                        }
                }
                // When item 0 is already selected and stays selected, assigning ItemIndex would
                // not repaint, so Invalidate redraws the new custom swatch.
                if (ItemIndex == 0 && Index == 0)
                    Invalidate();
                else
                    ItemIndex = Index;
            }
            FSelectedColor = AColor;
        }

        /// <summary>
        /// Adds one item for a color name: the text is the display name and the object is the color
        /// parsed from AName.
        /// </summary>
        internal void ColorCallBack([In] string AName)
        {
            int i, stop;
            string S = default;
            TColor C = Elrevia.Vcl.Graphics.Unit.StringToColor(AName);
            int start;
            if ((Style & TColorBoxStyle.cbPrettyNames) != 0)
            {
                // Without a pretty name for this color, one is built from AName: a leading "cl"
                // (any case) is dropped and a space is put before each A–Z letter except the
                // first; "clMoneyGreen" becomes "Money Green".
                if (!Elrevia.Vcl.Classes.Unit.IntToIdent((int)C, ref S, Unit.ColorToPrettyName))
                {
                    if (Elrevia.Delphi.System.Unit.CompareText(Elrevia.Delphi.System.Unit.Copy(AName, 1, 2), "cl") == 0)
                        start = 3;
                    else
                        start = 1;
                    S = "";
                    for (i = start, stop = AName?.Length ?? 0; i <= stop; i++)
                    {
                        // The unsigned compare is true only for 'A' through 'Z'; the space is
                        // added only once S is non-empty, so the name never starts with a space.
                        if ((uint)(((int)AName[i - 1] - 65)) < 26u)
                            if (Elrevia.Delphi.System.Unit.CompareText(S, "") != 0) S += " ";
                        S += Elrevia.Delphi.System.Unit.CharToString(AName[i - 1]);
                    }
                }
            }
            else
                S = AName;
            Items.AddObject(S, (object)C);
        }

        internal void SetDefaultColorColor([In] TColor Value)
        {
            if (Value != FDefaultColorColor)
            {
                FDefaultColorColor = Value;
                Invalidate();
            }
        }

        internal void SetNoneColorColor([In] TColor Value)
        {
            if (Value != FNoneColorColor)
            {
                FNoneColorColor = Value;
                Invalidate();
            }
        }

        [BrowsableAttribute(false)]
        public TColorBoxStyle Style
        {
            get => FStyle;
            set => SetStyle(value);
        }

        [IndexerName("Colors")]
        [BrowsableAttribute(false)]
        public TColor this[int Index] => GetColor(Index);

        [SpecialName]
        public string get_ColorNames(int Index) => GetColorName(Index);

        [BrowsableAttribute(false)]
        public TColor Selected
        {
            get => GetSelected();
            [param: In]
            set => SetSelected(value);
        }

        [BrowsableAttribute(false)]
        public TColor DefaultColorColor
        {
            get => FDefaultColorColor;
            [param: In]
            set => SetDefaultColorColor(value);
        }

        [BrowsableAttribute(false)]
        public TColor NoneColorColor
        {
            get => FNoneColorColor;
            [param: In]
            set => SetNoneColorColor(value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetColorsEvent get_OnGetColors() => FOnGetColors;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetColors(TGetColorsEvent Value) => FOnGetColors = Value;

        [BrowsableAttribute(false)]
        public event TGetColorsEvent OnGetColors
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetColors(value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnGetColors() == value)
                    set_OnGetColors(null);
            }

        }

        protected internal override void CloseUp()
        {
            base.CloseUp();
            FListSelected = true;
        }

        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            if (FNeedToPopulate)
                PopulateList();
        }

        protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
        {
            // The cell is cleared first with the brush CNDrawItem set up, so the selection color
            // shows behind the text.
            TCanvas LCanvas = Canvas;
            LCanvas.FillRect(Rect);
            TColor SaveColor = LCanvas.Brush.Color;

            TRect LRect = Rect;
            // The swatch is a square as wide as the row is tall; for a row (0,0,200,16) it becomes
            // (0,0,16,16) and, after the inset, (1,1,15,15).
            LRect.Right = LRect.Bottom - LRect.Top + LRect.Left;
            Elrevia.Vcl.Windows.Unit.InflateRect(ref LRect, -1, -1);

            LCanvas.Brush.Color = this[Index];
            // Two special color values are not painted as they are; the DefaultColorColor and
            // NoneColorColor properties supply the swatch color instead.
            if (LCanvas.Brush.Color == (TColor)(536870912))
                LCanvas.Brush.Color = DefaultColorColor;
            else if (LCanvas.Brush.Color == (TColor)(536870911))
                LCanvas.Brush.Color = NoneColorColor;
            LCanvas.FillRect(LRect);
            // The frame color comes from the swatch's RGB value and the draw state, and the brush
            // is restored afterwards so the text background keeps the row color.
            LCanvas.Brush.Color = Unit.ColorToBorderColor((TColor)(Elrevia.Vcl.Graphics.Unit.ColorToRGB(LCanvas.Brush.Color)), State);
            LCanvas.FrameRect(LRect);
            LCanvas.Brush.Color = SaveColor;
            // Text starts 5 pixels right of the swatch (20 in the example above) and is centered
            // vertically: with a 16-pixel row and 13-pixel text the top is 0 + (16 - 13) / 2 = 1.
            Rect.Left = LRect.Right + 5;
            LCanvas.TextRect(Rect, Rect.Left, Rect.Top + (Rect.Bottom - Rect.Top - LCanvas.TextHeight(Items.get_Strings(Index))) / 2, Items.get_Strings(Index));
        }

        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            // Cleared before the base handling, so a selection changed by arrow keys does not open
            // the custom color picker in Select.
            FListSelected = false;
            base.KeyDown(ref Key, Shift);
        }

        protected internal override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            // Enter on the custom slot opens the picker; OnSelect fires only if a color was
            // picked, and the key is cleared in both cases so it is not handled again.
            if ((Style & TColorBoxStyle.cbCustomColor) != 0 && Key == '\r' && ItemIndex == 0)
            {
                if (PickCustomColor() && get_OnSelect() != null)
                    get_OnSelect()(this);
                Key = '\0';
            }
        }
        /// <summary>
        /// Deletes items AMax down to AMin inclusive; going downward keeps the indexes still to be
        /// deleted from shifting.
        /// </summary>
        private static void DeleteRange([In] TCustomColorBox Self, [In] int AMin, [In] int AMax)
        {
            for (int i = AMax, stop = AMin - 1; i > stop; i--)
                Self.Items.Delete(i);
        }

        private static void DeleteColor([In] TCustomColorBox Self, [In] TColor AColor)
        {
            // Removes the item at the index IndexOfColor returns; nothing happens when it returns
            // -1.
            int Index = Self.IndexOfColor(AColor);
            if (Index != -1)
                Self.Items.Delete(Index);
        }

        protected internal override void Loaded()
        {
            base.Loaded();
            // Assigning through the property runs SetSelected now that loading is done, applying
            // the color stored while the form was streamed in.
            Selected = FSelectedColor;
        }

        protected internal override void Select()
        {
            // Only a selection made by closing the list is checked; if the custom slot was chosen
            // and the picker is cancelled, base.Select is skipped, so no selection event fires.
            if (FListSelected)
            {
                FListSelected = false;
                if ((Style & TColorBoxStyle.cbCustomColor) != 0 && ItemIndex == 0 && !PickCustomColor())
                {
                    return;
                }
            }
            base.Select();
        }

        protected internal void SetStyle(TColorBoxStyle AStyle)
        {
            if (AStyle != Style)
            {
                FStyle = AStyle;
                // Enabled is recomputed from the new style flags on every style change.
                Enabled = ((167 & (byte)Elrevia.Delphi.System.Unit.ConvertSet((byte)FStyle, 1, 0, 1, 0)) != 0);
                PopulateList();
                // After repopulating, the first item is selected if the list has items and none is
                // selected, so the box never shows an empty selection after a style change.
                if (Items.Count > 0 && ItemIndex == -1)
                    ItemIndex = 0;
            }
        }

        public TCustomColorBox(Component AOwner) : base(AOwner)
        {
            // Assigning base.Style goes through TCustomComboBox.SetStyle, which sets the
            // fixed-height style flag and recreates the window.
            base.Style = Elrevia.Vcl.TComboBoxStyle.csOwnerDrawFixed;
            // The default style lists the standard, extended and system colors, with no custom
            // slot and no pretty names.
            FStyle = ((TColorBoxStyle.cbStandardColors | TColorBoxStyle.cbExtendedColors) | TColorBoxStyle.cbSystemColors);
            FSelectedColor = (TColor)(0);
            FDefaultColorColor = (TColor)(0);
            FNoneColorColor = (TColor)(0);
            PopulateList();
        }

        /// <summary>
        /// Class object for TCustomColorBox: it records the instance type and parent class and
        /// builds instances through __CreateInstance.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public new class Class : Elrevia.Vcl.StdCtrls.TCustomComboBox.Class
        {
            public static new TCustomColorBox.Class TheClass;

            public Class() : base()
            {
                FInstanceTypeHandle = typeof(TCustomColorBox).TypeHandle;
                FClassParent = Elrevia.Vcl.StdCtrls.TCustomComboBox.Class.TheClass;
            }

            /// <summary>
            /// The single TheClass instance is created once, and TCustomColorBox's static
            /// constructor is run from here as well.
            /// </summary>
            static Class()
            {
                TheClass = new TCustomColorBox.Class();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomColorBox).TypeHandle);
            }

            public override object __CreateInstance(Component AOwner) => new TCustomColorBox(AOwner);
        }
        /// <summary>
        /// Runs Unit's static constructor first, so its members such as ColorToPrettyName are set
        /// up before any color box uses them.
        /// </summary>
        static TCustomColorBox() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
}
