/*
 * A list box that shows colors: each item pairs a display name with its TColor, which is stored as
 * the item's object. Items are appended through ColorCallBack, and the box draws every row itself
 * as a framed swatch followed by the name. The Selected property works through the item list once
 * a window handle exists; before that it only reads and writes the cached FSelectedColor, and
 * Loaded and CreateWnd bring the list up to date later. Changing Style rebuilds the list, and when
 * cbCustomColor is set, item 0 is the slot that holds a custom color.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
#pragma warning disable 108


  namespace Elrevia.Vcl.ExtCtrls
  {
    #region Classes

    /// <summary>
    /// Base component class for style-consistent customized color list boxes.
    /// </summary>
    public partial class TCustomColorListBox : TCustomListBox
    {
      #region Type Definitions

      /// <summary>
      /// Class-reference object for TCustomColorListBox; its single shared Instance is created in
      /// the static constructor.
      /// </summary>
      [ComVisible(false)]
      [CLSCompliant(false)]
      public class MetaClass : TCustomListBox.rx
      {
        #region Class Fields

        public static TCustomColorListBox.MetaClass Instance;

        #endregion

        #region Class Constructor

        static MetaClass()
        {
          // Instance is assigned before the TCustomColorListBox class constructor is forced to
          // run, so that constructor, which in turn initializes Unit, already sees the metaclass.
          Instance = new MetaClass();
          Type type = typeof(TCustomColorListBox);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
        }

        #endregion

        #region Notification Methods

        public MetaClass()
        {
          FInstanceTypeHandle = typeof(TCustomColorListBox).TypeHandle;
          FClassParent = TCustomListBox.rx.bix;
        }

        #endregion

        #region Public And Internal Section

        /// <summary>
        /// Lets code that holds only the metaclass create a new list box for the given owner.
        /// </summary>
        public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
        {
          return new TCustomColorListBox(AOwner);
        }

        #endregion
      }

      #endregion

      #region Internal Instance Fields

      /// <summary>
      /// Which color groups the list holds and whether names are prettified; read through Style,
      /// which rebuilds the list when it changes.
      /// </summary>
      internal TColorBoxStyle FStyle;

      /// <summary>
      /// When set, CreateWnd repopulates the list once the window exists.
      /// </summary>
      internal bool FNeedToPopulate;

      /// <summary>
      /// Cleared on every key press before the base class handles the key.
      /// </summary>
      internal bool FListSelected;

      internal TColor FDefaultColorColor;

      internal TColor FNoneColorColor;

      /// <summary>
      /// Cached selection, used while no handle is allocated and reapplied by Loaded.
      /// </summary>
      internal TColor FSelectedColor;

      internal TLBGetColorsEvent FOnGetColors;

      #endregion

      #region Class Constructor

      static TCustomColorListBox()
      {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
      }

      #endregion

      /// <summary>
      /// Deletes from AMax down to AMin so that each removal leaves the indices still to be deleted
      /// unchanged; AMin 2, AMax 4 deletes 4, then 3, then 2. If AMax is below AMin, nothing is
      /// deleted.
      /// </summary>
      private static void DeleteItemRange(
        [In] TCustomColorListBox Self, 
        [In] int AMin, 
        [In] int AMax)
      {
        for (int index = AMax; index >= AMin; index--)
          Self.Items.Delete(index);
      }

      /// <summary>
      /// Removes the first item whose object equals AColor and does nothing when no item matches.
      /// </summary>
      private static void DeleteColor(
        [In] TCustomColorListBox Self, 
        [In] TColor AColor)
      {
        int index = Self.Items.IndexOfObject((object) AColor);
        if (index == -1)
          return;
        Self.Items.Delete(index);
      }

      internal string GetColorName(int Index)
      {
        return Items.get_Strings(Index);
      }

      internal TColor GetSelected()
      {
        // With a handle, the answer comes from the current item, and a fixed constant means
        // nothing is selected; without a handle it falls back to the cached value.
        if (HandleAllocated())
        {
          if (ItemIndex != -1)
            return this[ItemIndex];

          return (TColor)(-16777216);
        }

        return FSelectedColor;
      }

      internal void SetSelected([In] TColor AColor)
      {
        if (HandleAllocated())
        {
          // A color not found in the list, in custom-color mode and not equal to the constant, is
          // stored in slot 0, and that slot is selected.
          int index = Items.IndexOfObject((object) AColor);
          if (index == -1 && (Style & TColorBoxStyle.cbCustomColor) != 0 && AColor != (TColor)(-16777216))
          {
            Items.set_Objects(0, (object) AColor);
            index = 0;
          }
          else if (((Style & TColorBoxStyle.cbCustomColor) != 0 && index == 0))
          {
            int count = Items.Count;
            for (int i = 1; i < count; i++)
            {
              if (object.Equals(Items.get_Objects(i), (object) AColor))
              {
                index = i;
                break;
              }
            }
          }

          // When the index stays 0, assigning ItemIndex would change nothing, so the box repaints
          // instead to show the new swatch in slot 0.
          if (ItemIndex == 0 && index == 0)
            Invalidate();
          else
            ItemIndex = index;
        }
        // Cached even when a handle exists, so Loaded or later handle creation can reapply it.
        FSelectedColor = AColor;
      }

      /// <summary>
      /// Turns a color name into an item. In pretty-name mode the ColorToPrettyName table is tried
      /// first; otherwise a leading "cl" is skipped and a space goes before each capital after the
      /// first kept character, so "clDeepSeaBlue" becomes "Deep Sea Blue". Without pretty names,
      /// the raw name is used.
      /// </summary>
      internal void ColorCallBack([In] string AName)
      {
        TColor color = Elrevia.Vcl.Graphics.Unit.StringToColor(AName);
        string s = default(string);
        if ((Style & TColorBoxStyle.cbPrettyNames) != 0)
        {
          if (!Elrevia.Vcl.Classes.Unit.IntToIdent((int) color, ref s, Unit.ColorToPrettyName))
          {
            int start;
            // Copy and start are 1-based, so start 3 skips the two prefix characters, and AName[i
            // - 1] converts back to 0-based indexing.
            if (Elrevia.Delphi.System.Unit.WStrCmp(Elrevia.Delphi.System.Unit.Copy(AName, 1, 2), "cl") == 0)
              start = 3;
            else
              start = 1;
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(AName?.Length ?? 0);
            int length = AName?.Length ?? 0;
            for (int i = start; i <= length; i++)
            {
              char ch = AName[i - 1];
              if (ch >= 'A' && ch <= 'Z' && stringBuilder.Length > 0)
                stringBuilder.Append(' ');
              stringBuilder.Append(ch);
            }
            s = stringBuilder.ToString();
          }
        }
        else
        {
          s = AName;
        }

        Items.AddObject(s, (object) color);
      }

      /// <summary>
      /// Repaints only when the value actually changes.
      /// </summary>
      internal void SetDefaultColorColor([In] TColor Value)
      {
        if (Value == FDefaultColorColor)
          return;
        FDefaultColorColor = Value;
        Invalidate();
      }

      internal void SetNoneColorColor([In] TColor Value)
      {
        if (Value == FNoneColorColor)
          return;
        FNoneColorColor = Value;
        Invalidate();
      }

      protected internal override void CreateWnd()
      {
        base.CreateWnd();
        if (!FNeedToPopulate)
          return;
        PopulateList();
      }

      protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
      {
        TCanvas canvas = Canvas;
        canvas.FillRect(Rect);
        TColor color1 = canvas.Brush.Color;
        TRect rect = Rect;
        // The swatch is the row height plus 5 pixels wide, then shrunk by 1 on each side: a row
        // (0,0,100,16) gives Right 21, then (1,1,20,15).
        rect.Right = rect.Bottom - rect.Top + rect.Left + 5;
        Elrevia.Vcl.Windows.Unit.InflateRect(ref rect, -1, -1);
        canvas.Brush.Color = this[Index];
        // Two reserved color values are painted with DefaultColorColor or NoneColorColor instead
        // of their literal value.
        if (canvas.Brush.Color == (TColor) 536870912)
        {
          canvas.Brush.Color = DefaultColorColor;
        }
        else
        {
          if (canvas.Brush.Color == (TColor) 536870911)
            canvas.Brush.Color = NoneColorColor;
        }
        canvas.FillRect(rect);
        // The frame color depends on the item's draw state and is derived from the RGB form of the
        // fill.
        canvas.Brush.Color = Unit.ColorToBorderColor((TColor) Elrevia.Vcl.Graphics.Unit.ColorToRGB(canvas.Brush.Color), State);
        canvas.FrameRect(rect);
        // Restores the brush so the text background matches the row fill.
        canvas.Brush.Color = color1;
        Rect.Left = rect.Right + 5;
        int x = Rect.Left;
        // Centers the text vertically: a row height of 16 with text height 13 gives y = Top + 1; x
        // starts 5 pixels right of the swatch, which is 25 in the example.
        int y = Rect.Top + (Rect.Bottom - Rect.Top - canvas.TextHeight(Items.get_Strings(Index))) / 2;
        string text = Items.get_Strings(Index);
        canvas.TextRect(Rect, x, y, text);
      }

      protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
      {
        FListSelected = false;
        base.KeyDown(ref Key, Shift);
      }

      protected internal override void KeyPress(ref char Key)
      {
        base.KeyPress(ref Key);
        // Enter on slot 0 in custom-color mode opens the custom color picker; OnClick fires only
        // when a color was picked.
        if ((Style & TColorBoxStyle.cbCustomColor) != 0 && Key == '\r' && ItemIndex == 0)
        {
          if (PickCustomColor())
            get_OnClick()?.Invoke(this);
          // The Enter key is consumed whether or not a color was picked.
          Key = char.MinValue;
        }
      }

      protected internal override void Loaded()
      {
        base.Loaded();
        // Properties streamed in before the handle existed only set the cache, so the selection is
        // applied here.
        Selected = FSelectedColor;
      }

      protected internal void SetStyle(TColorBoxStyle AStyle)
      {
        // Setting the same style again does not rebuild the list.
        if (AStyle == Style)
          return;
        FStyle = AStyle;
        Enabled = (167 & (byte) Elrevia.Delphi.System.Unit.ConvertSet((byte) FStyle, 1, 0, 1, 0)) != 0;
        PopulateList();
        // After a rebuild, the first item is selected when nothing is selected.
        if (Items.Count > 0 && ItemIndex == -1)
          ItemIndex = 0;
      }

      #region Public Instance Constructors

      /// <summary>
      /// Creates a new color list box instance.
      /// </summary>
      /// <param name="AOwner">The owner of the new window. The owner is responsible for freeing this instance.</param>
      public TCustomColorListBox(Component AOwner)
        : base(AOwner)
      {
        // Owner-draw fixed mode makes DrawItem paint every row at a uniform height.
        base.Style = TListBoxStyle.lbOwnerDrawFixed;
        FStyle = TColorBoxStyle.cbStandardColors | TColorBoxStyle.cbExtendedColors | TColorBoxStyle.cbSystemColors;
        FSelectedColor = (TColor) 0;
        FDefaultColorColor = (TColor) 0;
        FNoneColorColor = (TColor) 0;
        PopulateList();
      }

      #endregion
      #region Public Instance Properties

      /// <summary>
      /// Determines which colors the list box shows and how their names are displayed.
      /// </summary>
      [Browsable(false)]
      public TColorBoxStyle Style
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

      /// <summary>
      /// Returns the color of the specified Index in the color list box.
      /// </summary>
      [IndexerName("Colors")]
      [Browsable(false)]
      public TColor this[[In] int Index]
      {
        get
        {
          return GetColor(Index);
        }
      }

      /// <summary>
      /// Returns the name of the color at the specified Index in the color list box.
      /// </summary>
      public string get_ColorNames(int Index)
      {
        return GetColorName(Index);
      }

      /// <summary>
      /// Identifies the selected item in the color list box.
      /// </summary>
      [Browsable(false)]
      public TColor Selected
      {
        get
        {
          return GetSelected();
        }
        [param: In]
        set
        {
          SetSelected(value);
        }
      }

      /// <summary>
      /// Color used to draw the swatch of the default color item.
      /// </summary>
      [Browsable(false)]
      public TColor DefaultColorColor
      {
        get
        {
          return FDefaultColorColor;
        }
        [param: In]
        set
        {
          SetDefaultColorColor(value);
        }
      }

      /// <summary>
      /// Color used to draw the swatch of the none color item.
      /// </summary>
      [Browsable(false)]
      public TColor NoneColorColor
      {
        get
        {
          return FNoneColorColor;
        }
        [param: In]
        set
        {
          SetNoneColorColor(value);
        }
      }

      #endregion

      #region Public/internal Properties

      /// <summary>
      /// Synchronized accessors lock on the instance, so the handler field is read and written
      /// under one lock.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public TLBGetColorsEvent get_OnGetColors()
      {
        return FOnGetColors;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnGetColors(TLBGetColorsEvent Value)
      {
        FOnGetColors = Value;
      }

      /// <summary>
      /// OnGetColors is an event handler for a custom GetColors callback function.
      /// </summary>
      [Browsable(false)]
      public event TLBGetColorsEvent OnGetColors
      {
        // Adding replaces the handler rather than combining it, so only the most recent handler is
        // kept.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
          set_OnGetColors(value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
          // Removal clears the field only if the given delegate is the one currently stored.
          if ((object) get_OnGetColors() == (object) value)
            set_OnGetColors(null);
        }
      }

      #endregion
    }

    #endregion
  }
