/*
 * Draws a scrollable vertical list of categories, each a header row followed by one row per button
 * unless the category is collapsed. TCategoryButtons owns a TButtonCategories collection, and each
 * category in turn owns a TButtonCollection. A change in either collection goes through Update and
 * walks back up the owner links to repaint the control. Row positions are never stored: ForEachRow
 * recomputes every rectangle from FTopOffset, the caption height and FButtonHeight, and painting,
 * hit-testing and scrolling all rely on it. A left press on a header toggles it; a press on a
 * button selects that button, and releasing over the same button runs its click.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

// The CategoryButtons unit's control and collections, which the copy (001 CategoryButtons.cs
// TBaseButtonItem, TButtonItem.cs) uses but does not declare: a list of categories, each a
// header that collapses, holding buttons (image + caption) that are selected and clicked.
namespace Elrevia.Delphi
{
  /// <summary>Marks a property whose value is an interface reference (Delphi.NET's IInterface).</summary>
  [AttributeUsage(AttributeTargets.All)]
  public class IInterfaceAttribute : Attribute { }
}

namespace Elrevia.Vcl
{
  /// <summary>The element type of the TButtonDrawState set.</summary>
  public enum apv : byte { bdsSelected, bdsHot, bdsFocused, bdsDown, bdsDragged, bdsInsertLeft, bdsInsertTop, bdsInsertRight, bdsInsertBottom }

  /// <summary>The buttons of one category.</summary>
  public class TButtonCollection : TCollection
  {
    /// <summary>
    /// The category that owns these buttons; when it or any link further up is null, Update does
    /// nothing.
    /// </summary>
    internal TButtonCategory FCategory;
    public TButtonCollection(TButtonCategory ACategory) : base(TButtonItem.MetaTButtonItem.Instance) { FCategory = ACategory; }
    public TButtonCategory Category => FCategory;
    public new TButtonItem Add() => (TButtonItem)base.Add();
    public TButtonItem this[int Index] => (TButtonItem)get_Items(Index);
    /// <summary>
    /// Returns the category, so the chain of owners runs from a button to its category to the
    /// control.
    /// </summary>
    protected internal override MarshalByRefObject GetOwner() => FCategory;
    /// <summary>
    /// Every change to a button repaints the whole control, because rows are only ever drawn all
    /// together.
    /// </summary>
    protected internal override void Update(TCollectionItem Item) { FCategory?.Categories?.ButtonGroup?.Invalidate(); }
  }

  /// <summary>A category: a caption header and its buttons.</summary>
  public class TButtonCategory : TCollectionItem
  {
    internal string FCaption = "";
    internal TColor FColor = TColor.clNone;
    internal bool FCollapsed;
    internal TButtonCollection FItems;
    internal object FData;

    /// <summary>
    /// The category creates its own button collection and frees it in Dispose.
    /// </summary>
    public TButtonCategory(TCollection Collection) : base(Collection) { FItems = new TButtonCollection(this); }

    public string Caption { get => FCaption; set { if (FCaption != value) { FCaption = value; Changed(false); } } }
    /// <summary>
    /// Unlike Caption and Collapsed, Color has no equality check, so assigning the same colour
    /// still raises a change.
    /// </summary>
    public TColor Color { get => FColor; set { FColor = value; Changed(false); } }
    /// <summary>
    /// Collapsing changes the layout of every row below this header, because ForEachRow skips the
    /// buttons of collapsed categories.
    /// </summary>
    public bool Collapsed { get => FCollapsed; set { if (FCollapsed != value) { FCollapsed = value; Changed(true); } } }
    /// <summary>
    /// The setter copies the buttons into the existing collection, so the category keeps the
    /// instance it owns.
    /// </summary>
    public TButtonCollection Items { get => FItems; set => FItems.Assign(value); }
    public object Data { get => FData; set => FData = value; }
    public TButtonCategories Categories => Collection as TButtonCategories;
    /// <summary>
    /// An empty caption falls back to the base display name.
    /// </summary>
    protected internal override string GetDisplayName() => FCaption != "" ? FCaption : base.GetDisplayName();
    public void ScrollIntoView() => Categories?.ButtonGroup?.ScrollIntoView(this);

    public override void Assign(MarshalByRefObject Source)
    {
      // Data is not copied; only the caption, colour, collapsed state and buttons are.
      if (Source is TButtonCategory S) { FCaption = S.FCaption; FColor = S.FColor; FCollapsed = S.FCollapsed; FItems.Assign(S.FItems); Changed(true); }
      else base.Assign(Source);
    }

    public override void Dispose() { FItems.Dispose(); base.Dispose(); }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTButtonCategory : TCollectionItem.hd
    {
      /// <summary>
      /// Shared factory passed to the TButtonCategories constructor so that the collection creates
      /// TButtonCategory items.
      /// </summary>
      public static new MetaTButtonCategory Instance = new MetaTButtonCategory();
      public MetaTButtonCategory() { FInstanceTypeHandle = typeof(TButtonCategory).TypeHandle; FClassParent = TCollectionItem.hd.Instance; }
      public override object __n44d8890f883820620ec58307(TCollection Collection) => new TButtonCategory(Collection);
    }
  }

  /// <summary>The categories of a TCategoryButtons.</summary>
  public class TButtonCategories : TCollection
  {
    internal TCategoryButtons FButtonGroup;
    public TButtonCategories(TCategoryButtons AButtonGroup) : base(TButtonCategory.MetaTButtonCategory.Instance) { FButtonGroup = AButtonGroup; }
    public TCategoryButtons ButtonGroup => FButtonGroup;
    public new TButtonCategory Add() => (TButtonCategory)base.Add();
    public TButtonCategory this[int Index] => (TButtonCategory)get_Items(Index);
    protected internal override MarshalByRefObject GetOwner() => FButtonGroup;
    protected internal override void Update(TCollectionItem Item) { FButtonGroup?.Invalidate(); }
    public int IndexOf(string Caption)
    {
      // Matching is ordinal and ignores case; the first match wins, and -1 means no match,
      // including on an empty collection.
      for (int I = 0; I < Count; I++) if (string.Compare(this[I].Caption, Caption, StringComparison.OrdinalIgnoreCase) == 0) return I;
      return -1;
    }
  }

  /// <summary>A vertical list of collapsible categories of buttons; clicking a button selects it
  /// and raises OnButtonClicked (after the button's own OnClick or action).</summary>
  [TUnitName("Elrevia.Vcl.CategoryButtons")]
  public class TCategoryButtons : TCustomControl
  {
    internal TButtonCategories FCategories;
    internal TButtonItem FSelectedItem, FDownItem;
    internal TCustomImageList FImages;
    /// <summary>
    /// FTopOffset is the number of pixels scrolled past the top of the list and starts at 0.
    /// </summary>
    internal int FButtonHeight = 24, FButtonWidth = 24, FTopOffset;
    internal TCatButtonEvent FOnButtonClicked, FOnSelectedItemChange;

    public TCategoryButtons(Component AOwner) : base(AOwner)
    {
      FCategories = new TButtonCategories(this);
      // Sets a default size of 150 by 200 and keeps the current position.
      SetBounds(Left, Top, 150, 200);
      Color = TColor.clWindow;
      TabStop = true;
    }

    public TButtonCategories Categories { get => FCategories; set => FCategories.Assign(value); }
    /// <summary>
    /// Clamped to at least 1 so that no row has zero height, for example 0 or -5 becomes 1.
    /// </summary>
    public int ButtonHeight { get => FButtonHeight; set { FButtonHeight = Math.Max(value, 1); Invalidate(); } }
    public int ButtonWidth { get => FButtonWidth; set { FButtonWidth = Math.Max(value, 1); Invalidate(); } }
    public TCustomImageList Images
    {
      get => FImages;
      // Registering for free notification lets Notification clear this reference when the image
      // list is removed.
      set { FImages = value; if (value != null) TComponentHelper.FreeNotification(value, this); Invalidate(); }
    }
    public TButtonItem SelectedItem
    {
      get => FSelectedItem;
      set
      {
        // The early return means setting the current item neither scrolls, repaints nor fires
        // OnSelectedItemChange.
        if (FSelectedItem == value) return;
        FSelectedItem = value;
        // Scrolling may expand a collapsed category so the selected button becomes visible.
        if (value != null) ScrollIntoView(value);
        Invalidate();
        if (FOnSelectedItemChange != null) FOnSelectedItemChange(this, value);
      }
    }

    public TCatButtonEvent get_OnButtonClicked() => FOnButtonClicked;
    public void set_OnButtonClicked(TCatButtonEvent Value) => FOnButtonClicked = Value;
    /// <summary>
    /// Adding a handler replaces the current one, so only one handler is held at a time; removing
    /// clears it only if it is that same delegate.
    /// </summary>
    public event TCatButtonEvent OnButtonClicked { add => FOnButtonClicked = value; remove { if (FOnButtonClicked == value) FOnButtonClicked = null; } }
    public TCatButtonEvent get_OnSelectedItemChange() => FOnSelectedItemChange;
    public void set_OnSelectedItemChange(TCatButtonEvent Value) => FOnSelectedItemChange = Value;
    public event TCatButtonEvent OnSelectedItemChange { add => FOnSelectedItemChange = value; remove { if (FOnSelectedItemChange == value) FOnSelectedItemChange = null; } }

    protected internal override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      // Goes through the Images setter so the control also repaints.
      if (Operation == TOperation.opRemove && AComponent == FImages) Images = null;
    }

    /// <summary>
    /// The height of "Wg" covers both ascenders and descenders, and 6 pixels are added as padding;
    /// the value is recomputed from the canvas font on each call.
    /// </summary>
    internal int CaptionHeight => Canvas.TextHeight("Wg") + 6;

    /// <summary>Each row of the list (a category header or a button) with its rectangle.</summary>
    internal void ForEachRow(Func<TButtonCategory, TButtonItem, TRect, bool> Visit)
    {
      // Rows scrolled above the top get negative Y values. For example, with FTopOffset 30 and
      // caption height 20, the first header spans -30 to -10 and the first button -10 to 14.
      int Y = -FTopOffset, W = ClientWidth;
      for (int C = 0; C < FCategories.Count; C++)
      {
        TButtonCategory Cat = FCategories[C];
        int H = CaptionHeight;
        // A visitor returns true to stop the walk early.
        if (Visit(Cat, null, Types.Unit.Rect(0, Y, W, Y + H))) return;
        Y += H;
        if (Cat.Collapsed) continue;
        for (int I = 0; I < Cat.Items.Count; I++)
        {
          if (Visit(Cat, Cat.Items[I], Types.Unit.Rect(0, Y, W, Y + FButtonHeight))) return;
          Y += FButtonHeight;
        }
      }
    }

    /// <summary>The button at a client point, or null.</summary>
    public TButtonItem GetButtonAt(int X, int Y)
    {
      TButtonItem Result = null;
      // Only Y is tested, because every row spans the full client width. The result is null on a
      // header row or below the last row.
      ForEachRow((C, B, R) => { if (Y >= R.Top && Y < R.Bottom) { Result = B; return true; } return false; });
      return Result;
    }

    internal TButtonCategory GetCategoryHeaderAt(int X, int Y)
    {
      TButtonCategory Result = null;
      // Stops at the first row covering Y and returns the category only when that row is a header.
      ForEachRow((C, B, R) => { if (Y >= R.Top && Y < R.Bottom) { if (B == null) Result = C; return true; } return false; });
      return Result;
    }

    public void ScrollIntoView(TBaseButtonItem Button)
    {
      // The category is expanded first so that the button's row appears in the walk below.
      if (Button is TButtonItem B && B.Category.Collapsed) B.Category.Collapsed = false;
      ForEachRow((C, It, R) =>
      {
        if (It != Button) return false;
        // If the row is above the top, the offset shrinks by that overhang. If it is below the
        // bottom, the list scrolls by the overflow, capped at R.Top so the row's top stays
        // visible. For a client height of 100 and a row from 90 to 114, the list scrolls 14; for a
        // row from 50 to 200, it scrolls only 50.
        if (R.Top < 0) FTopOffset += R.Top;
        else if (R.Bottom > ClientHeight) FTopOffset += Math.Min(R.Bottom - ClientHeight, R.Top);
        return true;
      });
      Invalidate();
    }

    public void ScrollIntoView(TButtonCategory Category)
    {
      ForEachRow((C, It, R) =>
      {
        if (C != Category || It != null) return false;
        // A header that is even partly out of view is aligned to the top edge.
        if (R.Top < 0 || R.Bottom > ClientHeight) FTopOffset += R.Top;
        return true;
      });
      Invalidate();
    }

    protected internal override void Paint()
    {
      TCanvas Cv = Canvas;
      Cv.Brush.Color = Color;
      Cv.FillRect(ClientRect);
      Cv.Font = Font;
      ForEachRow((C, B, R) =>
      {
        // The first row at or below the bottom ends the walk; rows wholly above the top are
        // skipped.
        if (R.Top >= ClientHeight) return true;
        if (R.Bottom <= 0) return false;
        if (B == null)
        {
          // clNone means the header uses the button-face colour.
          Cv.Brush.Color = C.Color != TColor.clNone ? C.Color : TColor.clBtnFace;
          Cv.FillRect(R);
          Cv.Font.Style = TFontStyles.fsBold;
          Cv.Font.Color = TColor.clBtnText;
          Cv.TextOut(R.Left + 4, R.Top + 3, (C.Collapsed ? "+ " : "- ") + C.Caption);
          // Resets the style so that the button rows after this header are not drawn bold.
          Cv.Font.Style = 0;
          return false;
        }
        bool Selected = B == FSelectedItem;
        Cv.Brush.Color = Selected ? TColor.clHighlight : Color;
        Cv.FillRect(R);
        Cv.Font.Color = Selected ? TColor.clHighlightText : Font.Color;
        int X = R.Left + 6;
        // An ImageIndex outside the list's range draws text only.
        if (FImages != null && B.ImageIndex >= 0 && B.ImageIndex < FImages.Count)
        {
          // Centres the image vertically; a 24-pixel row with a 16-pixel image places it 4 pixels
          // down.
          FImages.Draw(Cv, X, R.Top + (R.Bottom - R.Top - FImages.Height) / 2, B.ImageIndex, true);
          X += FImages.Width + 4;
        }
        Cv.TextOut(X, R.Top + (R.Bottom - R.Top - Cv.TextHeight(B.Caption)) / 2, B.Caption);
        return false;
      });
    }

    protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      if (CanFocus()) SetFocus();
      base.MouseDown(Button, Shift, X, Y);
      if (Button != TMouseButton.mbLeft) return;
      TButtonCategory Header = GetCategoryHeaderAt(X, Y);
      if (Header != null)
      {
        // A header press only toggles the header, and FDownItem stays null, so the release clicks
        // nothing.
        Header.Collapsed = !Header.Collapsed;
        return;
      }
      FDownItem = GetButtonAt(X, Y);
      // Selection happens on the press; the click waits for the release.
      if (FDownItem != null) SelectedItem = FDownItem;
    }

    protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      base.MouseUp(Button, Shift, X, Y);
      TButtonItem Down = FDownItem;
      // Cleared on every release, so a release never reuses an earlier press.
      FDownItem = null;
      // A click needs the left button released over the same button that was pressed; dragging off
      // the button cancels it.
      if (Button == TMouseButton.mbLeft && Down != null && Down == GetButtonAt(X, Y)) DoItemClicked(Down);
    }

    /// <summary>Runs a clicked button: its OnClick, else its action; then OnButtonClicked.</summary>
    protected internal virtual void DoItemClicked(TButtonItem Button)
    {
      TNotifyEvent OnClick = Button.get_OnClick();
      // A button's OnClick takes precedence, and its Action runs only when there is no OnClick.
      if (OnClick != null) OnClick(Button);
      else Button.Action?.Execute();
      // OnButtonClicked fires after either path, even when neither OnClick nor Action exists.
      if (FOnButtonClicked != null) FOnButtonClicked(this, Button);
    }

    public override void Dispose()
    {
      // The guard makes a second Dispose call do nothing.
      if (Disposed_) return;
      FCategories.Dispose();
      base.Dispose();
    }

    [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class MetaTCategoryButtons : TCustomControl.kk
    {
      /// <summary>
      /// Shared factory that creates TCategoryButtons for a given owner.
      /// </summary>
      public static MetaTCategoryButtons Instance = new MetaTCategoryButtons();
      public MetaTCategoryButtons() { FInstanceTypeHandle = typeof(TCategoryButtons).TypeHandle; FClassParent = TCustomControl.kk.bby; }
      public override object __n44d8890f883820620ec58307(Component AOwner) => new TCategoryButtons(AOwner);
    }

    /// <summary>
    /// Forces the unit's class constructor to run before this type is first used.
    /// </summary>
    static TCategoryButtons() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle); }
  }
}
