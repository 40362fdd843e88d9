/*
 * Lets a user customize the action bars of an action manager: it groups the manager's actions by
 * category, lists the manager's action bars with visibility check boxes, and applies hint, icon,
 * caption, animation and recently-used options to those bars. Assigning ActionManager clears the
 * category data, registers free notifications and fills ListCombo. Showing the form or changing
 * ActiveActionList runs UpdateDialog, which rebuilds CatList through AddActionsFromList and
 * AddAction and rebuilds the bar list through FindActionBars. Each CatList entry owns a
 * TStringList of actions that is copied into the owner-drawn ActionsList when the entry is
 * selected. Notification keeps these lists in step as actions, bars or the manager go away, and
 * FormClose restores the manager state and frees the form.
 */
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl
{
    /// <summary>
    /// Customization form. Its state is the attached action manager, the optional active action
    /// list that narrows which actions are shown, and a lazily created scratch action bar item that
    /// is used for separator drags.
    /// </summary>
    [Elrevia.Delphi.TUnitName(@"Elrevia.Vcl.CustomizeDlg")]

    public class TCustomizeFrm : Elrevia.Vcl.TForm
    {
        /// <summary>
        /// Controls and actions created with the form. The handlers below read and write them
        /// directly.
        /// </summary>
        public Elrevia.Vcl.TButton CloseBtn;
        public TPageControl Tabs;
        public TTabSheet ToolbarsTab;
        public TTabSheet ActionsTab;
        public TTabSheet OptionsTab;
        public Elrevia.Vcl.TLabel ToolbarsLbl;
        public Elrevia.Vcl.TCheckListBox ActionBarList;
        public Elrevia.Vcl.TButton ResetBtn;
        public TPopupMenu CloseMenu;
        public Elrevia.Vcl.TMenuItem CloseItem;
        public Elrevia.Vcl.TLabel PersonalizeLbl;
        public Elrevia.Vcl.TBevel OptionsBevel2;
        public Elrevia.Vcl.TCheckBox RecentlyUsedChk;
        public Elrevia.Vcl.TButton ResetUsageBtn;
        public Elrevia.Vcl.TCheckBox LargeIconsChk;
        public Elrevia.Vcl.TCheckBox ShowTipsChk;
        public Elrevia.Vcl.TCheckBox ShortCutTipsChk;
        public Elrevia.Vcl.TBevel OptionsBevel1;
        public Elrevia.Vcl.TLabel OtherLbl;
        public Elrevia.Vcl.TImageList ActionImages;
        public Elrevia.Vcl.TLabel Label1;
        public Elrevia.Vcl.TComboBox MenuAnimationStyles;
        public Elrevia.Vcl.TLabel InfoLbl;
        public Elrevia.Vcl.TGroupBox DescGroupBox;
        public Elrevia.Vcl.TLabel HintLbl;
        public Elrevia.Vcl.TLabel ActionsCatLbl;
        public Elrevia.Vcl.TListBox CatList;
        public Elrevia.Vcl.TListBox ActionsList;
        public Elrevia.Vcl.TLabel ActionsActionsLbl;
        public TActionList ActionList1;
        public Elrevia.Vcl.TAction ResetActn;
        public Elrevia.Vcl.TAction CloseActn;
        public Elrevia.Vcl.TAction ResetUsageDataActn;
        public Elrevia.Vcl.TAction RecentlyUsedActn;
        public Elrevia.Vcl.TAction FullMenusActn;
        public Elrevia.Vcl.TAction ShowHintsActn;
        public Elrevia.Vcl.TAction ShowShortCutsInTipsActn;
        public Elrevia.Vcl.TPanel ListPanel;
        public Elrevia.Vcl.TPanel ComboPanel;
        public Elrevia.Vcl.TComboBox ListCombo;
        public Elrevia.Vcl.TAction ApplyToAllActn;
        public Elrevia.Vcl.TGroupBox CaptionOptionsGrp;
        public Elrevia.Vcl.TCheckBox ApplyToAllChk;
        public Elrevia.Vcl.TLabel Label4;
        public Elrevia.Vcl.TAction LargeIconsActn;
        public Elrevia.Vcl.TComboBox CaptionOptionsCombo;
        public Elrevia.Vcl.TLabel Label2;
        public Elrevia.Vcl.TButton SeparatorBtn;
        /// <summary>
        /// Action bar item that SeparatorBtnStartDrag adds to the manager's ActionBars on first use
        /// to hold temporary separator clients. FormClose frees it.
        /// </summary>
        internal TActionBarItem FScratchBar;
        /// <summary>
        /// Written through SetActionManager. Notification also sets it to null when the manager is
        /// destroyed.
        /// </summary>
        internal Elrevia.Vcl.TCustomActionManager FActionManager;
        /// <summary>
        /// Null means that the manager's actions and the actions of every linked list are shown
        /// together. Otherwise only this list's actions are shown.
        /// </summary>
        internal Elrevia.Vcl.TCustomActionList FActiveActionList;
        /// <summary>
        /// Swaps the attached manager. Nothing happens when the same manager is assigned again.
        /// </summary>
        internal void SetActionManager([In]Elrevia.Vcl.TCustomActionManager Value)
        {
            if (!object.Equals(FActionManager, Value))
            {
                // Runs before the swap so that the free notifications placed on the old manager's
                // actions are removed and the per-category lists are freed.
                ClearCatList();
                // Stops the old manager from notifying this form, so destroying that manager later
                // no longer closes the form.
                if (FActionManager != null)
                    FActionManager.RemoveFreeNotification(this);
                FActionManager = Value;
                if (FActionManager != null)
                {
                    // At run time the manager is held in asSuspendedEnabled while the dialog is
                    // open. FormClose sets it back to asNormal.
                    if ((TComponentHelper.get_ComponentState(FActionManager) & TComponentState.csDesigning) == 0)
                        FActionManager.State = TActionListState.asSuspendedEnabled;
                    // Lets Notification close the form if this manager is destroyed.
                    FActionManager.FreeNotification(this);
                    SetupListCombo();
                }
            }
        }

        /// <summary>
        /// Fills ListCombo with the action lists the user can filter by, or hides the combo when
        /// there is nothing to choose from.
        /// </summary>
        internal void SetupListCombo()
        {
            if (FActionManager != null)
            {
                // At run time, with no linked lists, only the manager's own actions exist. The
                // combo panel is hidden and the list panel is stretched down to 5 pixels above the
                // description group.
                if ((TComponentHelper.get_ComponentState(FActionManager) & TComponentState.csDesigning) == 0 && FActionManager.LinkedActionLists.Count == 0)
                {
                    ComboPanel.Visible = false;
                    ListPanel.Height = DescGroupBox.Top - 5;
                }
                else
                {
                    // Entry 0 is the "all actions" choice. Its null object makes ListComboSelect
                    // set ActiveActionList to null. Entry 1 is the manager itself.
                    ListCombo.Items.AddObject(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), @"Elrevia.Vcl.Consts:SAllActions"), null);
                    ListCombo.Items.AddObject(FActionManager.Name, FActionManager);
                    int Counter = 0;
                    int Last = FActionManager.LinkedActionLists.Count - 1;
                    for (Counter = 0; Counter <= Last; Counter++)
                    {
                        // Linked entries whose ActionList is null are skipped, so the combo can
                        // hold fewer entries than LinkedActionLists.
                        if (FActionManager.LinkedActionLists[Counter].ActionList != null)
                            ListCombo.Items.AddObject(FActionManager.LinkedActionLists[Counter].Caption, FActionManager.LinkedActionLists[Counter].ActionList);
                    }
                    // Shows the "all actions" entry, which matches the initial null
                    // ActiveActionList.
                    ListCombo.ItemIndex = 0;
                    // Two entries means no linked list was added, so the manager is made the
                    // active list directly, and that runs UpdateDialog. With two linked lists of
                    // which one has a null ActionList, the count is 3 and ActiveActionList stays
                    // null.
                    if (ListCombo.Items.Count == 2)
                        ActiveActionList = FActionManager;
                }
            }
        }

        /// <summary>
        /// Shows the actions of the selected category. Each CatList object is a TStringList whose
        /// strings are empty and whose objects are the actions, and ActionsList draws from those
        /// objects.
        /// </summary>
        public void CatListClick(object Sender)
        {
            if (CatList.Items.Count != 0 && CatList.ItemIndex != -1)
            {
                if (CatList.Items.get_Objects(CatList.ItemIndex) != null)
                    ActionsList.Items.Assign((CatList.Items.get_Objects(CatList.ItemIndex) as TStringList));
                // Clears the hint first, so an empty category does not keep the previous action's
                // hint.
                HintLbl.Caption = "";
                if (ActionsList.Items.Count > 0)
                {
                    // Selects and highlights the first action, then calls ActionsListClick to show
                    // that action's hint.
                    ActionsList.ItemIndex = 0;
                    ActionsList.set_Selected(0, true);
                    ActionsListClick(Sender);
                }
            }
        }

        /// <summary>
        /// Starts a drag of the selected actions. Every selected row is added, so a multi-row
        /// selection drags several actions at once. When nothing is selected, DragObject is left as
        /// it was passed in.
        /// </summary>
        public void ActionsListStartDrag(object Sender, ref TDragObject DragObject)
        {
            if (ActionsList.Items.Count != 0 && ActionsList.ItemIndex != -1)
            {
                DragObject = new TActionDragObject();
                ((object)DragObject as Elrevia.Vcl.TActionDragObject).ActionManager = ActionManager;
                int Counter = 0;
                int Last = ActionsList.Items.Count - 1;
                for (Counter = 0; Counter <= Last; Counter++)
                {
                    if (ActionsList.get_Selected(Counter))
                        ((object)DragObject as Elrevia.Vcl.TActionDragObject).AddAction(ActionsList.Items.get_Objects(Counter) as Elrevia.Vcl.TCustomAction);
                }
            }
        }

        /// <summary>
        /// Files one action under its category and under the "all actions" entry, and returns the
        /// category name used. An action with an empty Category goes under the SNoCategory resource
        /// string. A null action adds nothing and returns null.
        /// </summary>
        protected internal string AddAction(Elrevia.Vcl.TContainedAction AnAction)
        {
            string Result = default(string);
            if (AnAction != null)
            {
                // Lets Notification remove the action from the lists if it is destroyed while
                // shown. ClearCatList removes this notification again.
                AnAction.FreeNotification(this);
                if (Elrevia.Delphi.Units.System.WStrCmp(AnAction.Category, "") == 0)
                    Result = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), @"Elrevia.Vcl.Consts:SNoCategory");
                else
                    Result = AnAction.Category;
                Elrevia.Vcl.TStrings Cats;
                int Position;
                Cats = CatList.Items;
                Position = CatList.Items.IndexOf(Result);
                // A new category gets its own TStringList as the item object. ClearCatList frees
                // it.
                if (Position == -1)
                    Position = CatList.Items.AddObject(Result, new TStringList());
                (Cats.get_Objects(Position) as TStringList).AddObject("", AnAction);
                // The "all actions" entry is found by its resource caption and created on first
                // use.
                Position = Cats.IndexOf(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), @"Elrevia.Vcl.Consts:SAllActions"));
                if (Position == -1)
                    Position = Cats.AddObject(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), @"Elrevia.Vcl.Consts:SAllActions"), new TStringList());
                (Cats.get_Objects(Position) as TStringList).AddObject("", AnAction);
                // Keeps "all actions" as the last category. For example, with CatList [Edit, All],
                // adding a File action first gives [Edit, All, File]. The action then joins All at
                // index 1, and All is moved to the end, giving [Edit, File, All].
                Cats.Move(Position, Cats.Count - 1);
            }
            return Result;
        }

        /// <summary>
        /// Sizes every row alike. With 16-pixel images a row is 20 pixels. Without images the font
        /// height is used, and Abs allows for a negative height, so -11 gives 19.
        /// </summary>
        public void ActionsListMeasureItem(Elrevia.Vcl.TWinControl Control, int Index, ref int Height)
        {
            if (ActionManager != null && ActionManager.Images != null)
                Height = ActionManager.Images.Height + 4;
            else
                Height = System.Math.Abs(ActionsList.Font.Height) + 8;
        }

        /// <summary>
        /// Draws one action row: background, optional glyph, caption or name, right-aligned
        /// shortcut text, and an inverted frame on the selected row.
        /// </summary>
        public void ActionsListDrawItem(Elrevia.Vcl.TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
        {
            if (ActionManager != null && ActionsList.Items.Count != 0)
            {
                // TextColor is indexed 1 for a selected row and 0 otherwise.
                Canvas.Font.Color = Elrevia.Vcl.Units.CustomizeDlg.TextColor[((short)(State & TOwnerDrawState.odSelected) != 0) ? 1 : 0];
                if ((short)(State & TOwnerDrawState.odSelected) != 0)
                    ActionsList.Canvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clHighlight;
                else
                    ActionsList.Canvas.Brush.Color = ActionsList.Color;
                // Fills the whole row first, so text drawn later sits on the highlight or list
                // color.
                ActionsList.Canvas.FillRect(Rect);
                Elrevia.Vcl.TCustomAction Action = null;
                if (ActionsList.Items.get_Objects(Index) is Elrevia.Vcl.TCustomAction)
                    Action = ((object)ActionsList.Items.get_Objects(Index) as Elrevia.Vcl.TCustomAction);
                if (Action != null)
                {
                    Elrevia.Vcl.TCustomImageList Images;
                    Elrevia.Vcl.TColor s;
                    TRect br;
                    string txt;
                    int TextLen;
                    TRect TempRect;
                    TRect Corner;
                    string Txt2;
                    int Txt2Len;
                    TRect aRect;
                    aRect = Rect;
                    // The text offset depends only on whether the action's list has images, so
                    // captions stay in one column even for actions without a glyph.
                    if (Action.ActionList.Images != null)
                    {
                        // ImageIndex is range-checked against the image list, so out-of-range
                        // indexes draw no glyph.
                        if (ActionsList.Items.get_Objects(Index) is Elrevia.Vcl.TCustomAction && Action.ImageIndex > -1 && Action.ImageIndex < Action.ActionList.Images.Count)
                        {
                            // A selected row gets its glyph box refilled in the plain list color
                            // with a soft raised edge, and the brush is restored afterwards.
                            if ((short)(State & TOwnerDrawState.odSelected) != 0)
                            {
                                s = ActionsList.Canvas.Brush.Color;
                                ActionsList.Canvas.Brush.Color = ActionsList.Color;
                                br = Elrevia.Vcl.Units.Types.Rect(1, Rect.Top + 1, Action.ActionList.Images.Width + 4, Rect.Top + Action.ActionList.Images.Height + 3);
                                ActionsList.Canvas.FillRect(br);
                                Elrevia.Vcl.Units.Windows.DrawEdge(ActionsList.Canvas.Handle, ref br, (uint)Elrevia.Vcl.Units.Windows.BDR_RAISEDINNER, (uint)(Elrevia.Vcl.Units.Windows.BF_SOFT | Elrevia.Vcl.Units.Windows.BF_RECT));
                                ActionsList.Canvas.Brush.Color = s;
                            }
                            Images = Action.ActionList.Images;
                            // Draws the glyph 2 pixels in from the left and top, with the list
                            // color as background.
                            Elrevia.Vcl.Units.CommCtrl.ImageList_DrawEx((uint)Images.Handle, Action.ImageIndex, ActionsList.Canvas.Handle, 2, Rect.Top + 2, Action.ActionList.Images.Width, Action.ActionList.Images.Height, (int)Elrevia.Vcl.Units.Graphics.ColorToRGB(ActionsList.Color), (int)Elrevia.Vcl.Units.Graphics.clNone, (uint)Elrevia.Vcl.Units.CommCtrl.ILD_NORMAL);
                        }
                        TempRect = aRect;
                        // With 16-pixel images the text starts at 22. Without images it starts at
                        // 6.
                        TempRect.Left = Action.ActionList.Images.Width + 6;
                    }
                    else
                    {
                        TempRect = aRect;
                        TempRect.Left = 6;
                    }
                    // Falls back to the component Name when the caption is empty.
                    if (Elrevia.Delphi.Units.System.WStrCmp(Action.Caption, "") != 0)
                        txt = Action.Caption;
                    else
                        txt = Action.Name;
                    TextLen = txt != null ? txt.Length : 0;
                    Elrevia.Vcl.Units.Windows.DrawText(ActionsList.Canvas.Handle, txt, TextLen, ref TempRect, (uint)Elrevia.Vcl.Units.Windows.DT_VCENTER | (uint)Elrevia.Vcl.Units.Windows.DT_SINGLELINE);
                    // A zero ShortCut means none, so no shortcut text is drawn.
                    if ((ushort)Action.ShortCut != 0)
                    {
                        Corner = TempRect;
                        // The shortcut text is right-aligned 10 pixels in from the text
                        // rectangle's right edge.
                        Corner.Right = Corner.Right - 10;
                        Txt2 = Elrevia.Vcl.Units.Menus.ShortCutToText(Action.ShortCut);
                        Txt2Len = Txt2 != null ? Txt2.Length : 0;
                        Elrevia.Vcl.Units.Windows.DrawText(ActionsList.Canvas.Handle, Txt2, Txt2Len, ref Corner, (uint)Elrevia.Vcl.Units.Windows.DT_RIGHT | (uint)Elrevia.Vcl.Units.Windows.DT_VCENTER | (uint)Elrevia.Vcl.Units.Windows.DT_SINGLELINE);
                    }
                    // Only while the Actions tab is showing: four 1-pixel PATINVERT strokes draw a
                    // frame about 3 to 4 pixels inside the selected row.
                    if (object.Equals(Tabs.ActivePage, ActionsTab) && (short)(State & TOwnerDrawState.odSelected) != 0)
                    {
                        ActionsList.Canvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clHighlight;
                        Elrevia.Vcl.Units.Windows.PatBlt(ActionsList.Canvas.Handle, Rect.Left + 4, Rect.Top + 2, Rect.Right - Rect.Left - 8, 1, (uint)Elrevia.Vcl.Units.Windows.PATINVERT);
                        Elrevia.Vcl.Units.Windows.PatBlt(ActionsList.Canvas.Handle, Rect.Left + 4, Rect.Bottom - 3, Rect.Right - Rect.Left - 8, 1, (uint)Elrevia.Vcl.Units.Windows.PATINVERT);
                        Elrevia.Vcl.Units.Windows.PatBlt(ActionsList.Canvas.Handle, Rect.Left + 3, Rect.Top + 2, 1, Rect.Bottom - Rect.Top - 4, (uint)Elrevia.Vcl.Units.Windows.PATINVERT);
                        Elrevia.Vcl.Units.Windows.PatBlt(ActionsList.Canvas.Handle, Rect.Right - Rect.Left - 4, Rect.Top + 2, 1, Rect.Bottom - Rect.Top - 4, (uint)Elrevia.Vcl.Units.Windows.PATINVERT);
                    }
                }
            }
        }

        /// <summary>
        /// Cleans up on close in a fixed order: free the scratch bar, restore the manager, drop bar
        /// notifications, detach the manager, then free the form.
        /// </summary>
        public void FormClose(object Sender, ref Elrevia.Vcl.TCloseAction Action)
        {
            int Last;
            {
                // FreeAndNil takes a ref object variable, so the field goes through a temporary
                // and is written back as null.
                object temp_object = FScratchBar;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref temp_object);
                FScratchBar = temp_object as TActionBarItem;
            }
            if (FActionManager != null)
            {
                // Undoes what the run-time path set up: the manager's suspended state and the
                // DesignMode that FindActionBars turns on for each listed bar.
                if ((TComponentHelper.get_ComponentState(FActionManager) & TComponentState.csDesigning) == 0)
                {
                    FActionManager.State = TActionListState.asNormal;
                    int Counter = 0;
                    int Last1 = ActionBarList.Items.Count - 1;
                    for (Counter = 0; Counter <= Last1; Counter++)
                        (ActionBarList.Items.get_Objects(Counter) as Elrevia.Vcl.TCustomActionBar).DesignMode = false;
                }
                // Removes the free notifications that FindActionBars placed on each bar.
                int Counter1 = 0;
                Last = ActionManager.ActionBars.Count - 1;
                for (Counter1 = 0; Counter1 <= Last; Counter1++)
                {
                    if (ActionManager.ActionBars[Counter1].ActionBar != null)
                        ActionManager.ActionBars[Counter1].ActionBar.RemoveFreeNotification(this);
                }
            }
            // Goes through SetActionManager, which clears the category lists and drops the
            // manager's notification. When Notification has already set the field to null, this
            // does nothing.
            ActionManager = null;
            // The form frees itself after closing, and the unit-level CustomizeFrm reference is
            // cleared so it does not point at a freed form.
            Action = TCloseAction.caFree;
            Elrevia.Vcl.Units.CustomizeDlg.CustomizeFrm = null;
        }

        public void CloseBtnClick(object Sender)
        {
            Close();
        }

        /// <summary>
        /// Starts a drag of the whole selected category. The drag is cancelled when there is
        /// nothing to drag or when the selection is the "no category" or "all actions" entry, which
        /// are compared case-insensitively with CompareText because they are not real categories.
        /// </summary>
        public void CatListStartDrag(object Sender, ref TDragObject DragObject)
        {
            if (CatList.Items.Count == 0 || ActionsList.Items.Count == 0 || CatList.ItemIndex == -1 || Elrevia.Vcl.Units.SysUtils.CompareText(CatList.Items.get_Strings(CatList.ItemIndex), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), @"Elrevia.Vcl.Consts:SNoCategory")) == 0 || Elrevia.Vcl.Units.SysUtils.CompareText(CatList.Items.get_Strings(CatList.ItemIndex), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), @"Elrevia.Vcl.Consts:SAllActions")) == 0)
                Elrevia.Vcl.Units.Controls.CancelDrag();
            else
            {
                DragObject = new TCategoryDragObject(CatList.Items.get_Strings(CatList.ItemIndex));
                ((object)DragObject as Elrevia.Vcl.TCategoryDragObject).ActionManager = ActionManager;
                // Every action in ActionsList is added, not only the selected ones, because the
                // whole category is being dragged.
                int Counter = 0;
                int Last = ActionsList.Items.Count - 1;
                for (Counter = 0; Counter <= Last; Counter++)
                {
                    Elrevia.Vcl.TStrings Strings;
                    Strings = ActionsList.Items;
                    ((object)DragObject as Elrevia.Vcl.TActionDragObject).AddAction(Strings.get_Objects(Counter) as Elrevia.Vcl.TContainedAction);
                }
            }
        }

        /// <summary>
        /// Applies a check box change to the bar. Only bars with AllowHiding react. A bar with an
        /// ActionClient has the client's Visible set, and any other bar has its own Visible set.
        /// </summary>
        public void ActionBarListClickCheck(object Sender)
        {
            Elrevia.Vcl.TCheckListBox Check = ActionBarList;
            if (Check.Items.Count != 0 && Check.ItemIndex >= 0 && (Check.Items.get_Objects(Check.ItemIndex) as Elrevia.Vcl.TCustomActionBar).AllowHiding)
            {
                if ((Check.Items.get_Objects(Check.ItemIndex) as Elrevia.Vcl.TCustomActionBar).ActionClient != null)
                    (Check.Items.get_Objects(Check.ItemIndex) as Elrevia.Vcl.TCustomActionBar).ActionClient.Visible = Check[Check.ItemIndex];
                else
                    (Check.Items.get_Objects(Check.ItemIndex) as Elrevia.Vcl.TCustomActionBar).Visible = Check[Check.ItemIndex];
                // Lets pending messages run, so the bar appears or disappears before the handler
                // returns.
                Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
            }
        }

        /// <summary>
        /// Opens on the Actions tab with the category list focused and no hint shown.
        /// </summary>
        public void FormCreate(object Sender)
        {
            Tabs.ActivePage = ActionsTab;
            ActiveControl = CatList;
            HintLbl.Caption = "";
        }

        /// <summary>
        /// Shows the long part of the selected action's hint, as returned by GetLongHint.
        /// Non-TCustomAction entries leave the hint unchanged.
        /// </summary>
        public void ActionsListClick(object Sender)
        {
            Elrevia.Vcl.TCustomAction Action;
            if (ActionsList.Items.Count != 0 && ActionsList.ItemIndex != -1 && ActionsList.Items.get_Objects(ActionsList.ItemIndex) is Elrevia.Vcl.TCustomAction)
            {
                Action = (Elrevia.Vcl.TCustomAction)(ActionsList.Items.get_Objects(ActionsList.ItemIndex));
                HintLbl.Caption = Elrevia.Vcl.Units.Controls.GetLongHint(Action.Hint);
            }
        }

        /// <summary>
        /// Applies the chosen style to every menu bar in the list. The combo index is cast straight
        /// to TAnimationStyle, so the combo's item order must follow that enum's order.
        /// </summary>
        public void MenuAnimationStylesChange(object Sender)
        {
            Elrevia.Vcl.TCustomActionMenuBar TheMenu;
            int Counter = 0;
            int Last = ActionBarList.Items.Count - 1;
            for (Counter = 0; Counter <= Last; Counter++)
            {
                if (ActionBarList.Items.get_Objects(Counter) is Elrevia.Vcl.TCustomActionMenuBar)
                {
                    TheMenu = (Elrevia.Vcl.TCustomActionMenuBar)(ActionBarList.Items.get_Objects(Counter));
                    TheMenu.AnimationStyle = (Elrevia.Vcl.Controls.TAnimationStyle)(byte)(MenuAnimationStyles.ItemIndex);
                }
            }
        }

        /// <summary>
        /// Sender is cast to TCustomAction, so this handler must belong to an action. It stays
        /// enabled only when there is a manager with DefaultActionBars and a bar is selected.
        /// </summary>
        public void ResetActnUpdate(object Sender)
        {
            Elrevia.Vcl.TCustomAction act;
            act = (Elrevia.Vcl.TCustomAction)Sender;
            if (ActionManager == null || ActionManager.DefaultActionBars == null || ActionBarList.ItemIndex == -1)
                act.Enabled = false;
            else
                act.Enabled = true;
        }

        /// <summary>
        /// Passes ActionBarList's selected index to ResetActionBar. ResetActnUpdate disables the
        /// action when nothing is selected.
        /// </summary>
        public void ResetActnExecute(object Sender)
        {
            ActionManager.ResetActionBar(ActionBarList.ItemIndex);
        }

        /// <summary>
        /// Asks for confirmation first and resets usage data only when the user presses OK and a
        /// manager is still attached.
        /// </summary>
        public void ResetUsageDataActnExecute(object Sender)
        {
            if (Elrevia.Vcl.Units.Dialogs.MessageDlg(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), @"Elrevia.Vcl.Consts:SResetUsageData"), TMsgDlgType.mtConfirmation, (TMsgDlgButtons.mbOK | TMsgDlgButtons.mbCancel), 0) == Elrevia.Vcl.Units.Controls.mrOk && FActionManager != null)
                ActionManager.ResetUsageData();
        }

        /// <summary>
        /// Copies RecentlyUsedChk into HideUnused on every menu bar that has an ActionClient.
        /// Toolbars are not affected.
        /// </summary>
        public void RecentlyUsedActnExecute(object Sender)
        {
            int Counter = 0;
            int Last = ActionBarList.Items.Count - 1;
            for (Counter = 0; Counter <= Last; Counter++)
            {
                Elrevia.Vcl.TStrings Strings;
                Strings = ActionBarList.Items;
                if ((Strings.get_Objects(Counter) as Elrevia.Vcl.TCustomActionBar) is Elrevia.Vcl.TCustomActionMenuBar && (Strings.get_Objects(Counter) as Elrevia.Vcl.TCustomActionBar).ActionClient != null)
                    (Strings.get_Objects(Counter) as Elrevia.Vcl.TCustomActionBar).ActionClient.Items.HideUnused = RecentlyUsedChk.Checked;
            }
        }

        /// <summary>
        /// Applies the hint setting to all of the manager's bars at once.
        /// </summary>
        public void ShowHintsActnExecute(object Sender)
        {
            ActionManager.ActionBars.ShowHints = ShowHintsActn.Checked;
        }

        /// <summary>
        /// Hints can be toggled only when the manager has bars. Shortcut-in-tips is usable only
        /// while hints are both enabled and checked.
        /// </summary>
        public void ShowHintsActnUpdate(object Sender)
        {
            ShowHintsActn.Enabled = ActionManager.ActionBars.Count > 0;
            if (!ShowHintsActn.Enabled || !ShowHintsActn.Checked)
                ShowShortCutsInTipsActn.Enabled = false;
            else
                ShowShortCutsInTipsActn.Enabled = true;
        }

        /// <summary>
        /// Applies the shortcut-in-tips setting to all of the manager's bars.
        /// </summary>
        public void ShowShortCutsInTipsActnExecute(object Sender)
        {
            ActionManager.ActionBars.HintShortCuts = ShowShortCutsInTipsActn.Checked;
        }

        /// <summary>
        /// Enables the action if any listed bar is a menu bar with an ActionClient. The loop writes
        /// false for each non-match and stops at the first match, so [toolbar, menu bar] ends
        /// enabled.
        /// </summary>
        public void RecentlyUsedActnUpdate(object Sender)
        {
            if (ActionBarList.Items.Count == 0)
                RecentlyUsedActn.Enabled = false;
            else
            {
                int Counter = 0;
                int Last = ActionBarList.Items.Count - 1;
                for (Counter = 0; Counter <= Last; Counter++)
                {
                    Elrevia.Vcl.TStrings Strings;
                    Strings = ActionBarList.Items;
                    if ((Strings.get_Objects(Counter) as Elrevia.Vcl.TCustomActionBar) is Elrevia.Vcl.TCustomActionMenuBar && (Strings.get_Objects(Counter) as Elrevia.Vcl.TCustomActionBar).ActionClient != null)
                    {
                        RecentlyUsedActn.Enabled = true;
                        break;
                    }
                    else
                        RecentlyUsedActn.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Syncs CaptionOptionsCombo with the selected bar. The combo index is the TCaptionOptions
        /// ordinal, as it is in CaptionOptionsComboChange.
        /// </summary>
        public void ActionBarListClick(object Sender)
        {
            if (ActionBarList.Items.Count != 0 && ActionBarList.ItemIndex != -1)
            {
                Elrevia.Vcl.TCustomActionBar Item;
                Item = (ActionBarList.Items.get_Objects(ActionBarList.ItemIndex) as Elrevia.Vcl.TCustomActionBar);
                CaptionOptionsCombo.ItemIndex = (int)(byte)Item.ActionClient.Items.CaptionOptions;
            }
        }

        /// <summary>
        /// Supplies row text from the selected category's list, which assumes a category is
        /// selected. The texts are the empty strings AddAction stores, so visible text comes from
        /// ActionsListDrawItem.
        /// </summary>
        public void ActionsListData(Elrevia.Vcl.TWinControl Control, int Index, ref string Data)
        {
            TStringList Strings;
            Strings = (CatList.Items.get_Objects(CatList.ItemIndex) as TStringList);
            Data = Strings.get_Strings(Index);
        }

        /// <summary>
        /// Reports whether AShortCut is already in use, checking the selected action first and then
        /// every other TCustomAction of the manager. On a match, Action is the owner of the
        /// shortcut. On no match it still holds the selected action, and it is null only when
        /// nothing is selected.
        /// </summary>
        protected internal bool IsDupShortCut(Elrevia.Vcl.TShortCut AShortCut, ref TContainedAction Action)
        {
            ShortCutHolder s;
            s.AShortCut = AShortCut;
            Action = null;
            int Last;
            bool Result = false;
            if (ActionsList.ItemIndex != -1)
            {
                Action = ActionsList.Items.get_Objects(ActionsList.ItemIndex) as Elrevia.Vcl.TContainedAction;
                Result = MatchesShortCut(ref s, ActionsList.Items.get_Objects(ActionsList.ItemIndex) as Elrevia.Vcl.TContainedAction);
                if (!Result)
                {
                    int Counter1 = 0;
                    Last = ActionManager.ActionCount - 1;
                    for (Counter1 = 0; Counter1 <= Last; Counter1++)
                    {
                        // The selected action is skipped because it was checked above. Only
                        // TCustomAction entries carry shortcuts.
                        if (!object.Equals(ActionManager[Counter1], ActionsList.Items.get_Objects(ActionsList.ItemIndex)) && ActionManager[Counter1] is Elrevia.Vcl.TCustomAction)
                        {
                            Result = MatchesShortCut(ref s, ActionManager[Counter1]);
                            if (Result)
                            {
                                Action = ActionManager[Counter1];
                                break;
                            }
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Applies the large-icon setting to toolbars only. SmallIcons is the inverse of the
        /// checked state.
        /// </summary>
        public void LargeIconsActnExecute(object Sender)
        {
            Elrevia.Vcl.TCustomActionBar TheBar;
            int Counter = 0;
            int Last = ActionBarList.Items.Count - 1;
            for (Counter = 0; Counter <= Last; Counter++)
            {
                if (ActionBarList.Items.get_Objects(Counter) is Elrevia.Vcl.TCustomActionToolBar)
                {
                    TheBar = (ActionBarList.Items.get_Objects(Counter) as Elrevia.Vcl.TCustomActionBar);
                    TheBar.ActionClient.Items.SmallIcons = !LargeIconsActn.Checked;
                }
            }
        }

        /// <summary>
        /// Mirrors the first toolbar found. If there is no toolbar, the action is unchecked.
        /// </summary>
        public void LargeIconsActnUpdate(object Sender)
        {
            Elrevia.Vcl.TCustomActionBar TheBar;
            int Counter = 0;
            int Last = ActionBarList.Items.Count - 1;
            for (Counter = 0; Counter <= Last; Counter++)
            {
                if (ActionBarList.Items.get_Objects(Counter) is Elrevia.Vcl.TCustomActionToolBar)
                {
                    TheBar = (ActionBarList.Items.get_Objects(Counter) as Elrevia.Vcl.TCustomActionBar);
                    LargeIconsActn.Checked = !TheBar.ActionClient.Items.SmallIcons;
                    return;
                }
            }
            LargeIconsActn.Checked = false;
        }

        /// <summary>
        /// Starts dragging a new separator. A temporary control is used to create a "-" client on
        /// the scratch bar, and the drag object keeps that client.
        /// </summary>
        public void SeparatorBtnStartDrag(object Sender, ref TDragObject DragObject)
        {
            Elrevia.Vcl.TCustomActionControl ScratchControl;
            // The scratch bar is added to the manager's ActionBars once and reused for later
            // separator drags.
            if (FScratchBar == null)
                FScratchBar = FActionManager.ActionBars.Add();
            ScratchControl = new TCustomActionControl(null);
            try
            {
                ((IControl)ScratchControl).DragMode = Elrevia.Vcl.TDragMode.dmAutomatic;
                // The new client belongs to the scratch bar's Items, so it stays after the
                // temporary control is freed below.
                ScratchControl.ActionClient = FScratchBar.Items.Add();
                ScratchControl.Visible = false;
                ScratchControl.Parent = this;
                ScratchControl.Align = Elrevia.Vcl.TAlign.alCustom;
                ScratchControl.ActionClient.Caption = "-";
                ((IControl)ScratchControl).DragMode = Elrevia.Vcl.TDragMode.dmAutomatic;
                // Only the ActionClient is handed to the drag object, which is why freeing
                // ScratchControl in finally is done once the object is built.
                DragObject = new TActionSeparatorDragObject(this, ScratchControl.ActionClient);
                ((object)DragObject as Elrevia.Vcl.TActionSeparatorDragObject).ActionManager = ActionManager;
            }
            finally
            {
                ScratchControl.Free();
            }
        }

        /// <summary>
        /// Sender is cast to TCustomAction. The action and the caption option group are enabled
        /// only while a bar is selected.
        /// </summary>
        public void ApplyToAllActnUpdate(object Sender)
        {
            Elrevia.Vcl.TCustomAction Action;
            Action = (Elrevia.Vcl.TCustomAction)Sender;
            Action.Enabled = !(ActionBarList.ItemIndex == -1);
            CaptionOptionsGrp.Enabled = Action.Enabled;
        }

        /// <summary>
        /// Applies the combo's caption option. With "apply to all" checked, every toolbar gets it.
        /// Otherwise only the selected bar does, whatever its type.
        /// </summary>
        public void CaptionOptionsComboChange(object Sender)
        {
            Elrevia.Vcl.TCustomActionBar Item;
            if (ApplyToAllActn.Checked)
            {
                int Counter = 0;
                int Last = ActionBarList.Items.Count - 1;
                for (Counter = 0; Counter <= Last; Counter++)
                {
                    if (ActionBarList.Items.get_Objects(Counter) is Elrevia.Vcl.TCustomActionToolBar)
                    {
                        Item = (ActionBarList.Items.get_Objects(Counter) as Elrevia.Vcl.TCustomActionBar);
                        Item.ActionClient.Items.CaptionOptions = (TCaptionOptions)(byte)CaptionOptionsCombo.ItemIndex;
                    }
                }
            }
            else
            {
                Item = (ActionBarList.Items.get_Objects(ActionBarList.ItemIndex) as Elrevia.Vcl.TCustomActionBar);
                Item.ActionClient.Items.CaptionOptions = (TCaptionOptions)(byte)CaptionOptionsCombo.ItemIndex;
            }
        }

        /// <summary>
        /// Picking "all actions" yields a null object and so shows every list. SetActiveActionList
        /// rebuilds the dialog only when the choice changes.
        /// </summary>
        public void ListComboSelect(object Sender)
        {
            ActiveActionList = ListCombo.Items.get_Objects(ListCombo.ItemIndex) as Elrevia.Vcl.TCustomActionList;
        }

        /// <summary>
        /// Empties CatList and releases what AddAction set up: the free notification on each listed
        /// action and each category's TStringList. It is wrapped in BeginUpdate and EndUpdate so
        /// the list is not repainted at every step.
        /// </summary>
        protected internal virtual void ClearCatList()
        {
            CatList.Items.BeginUpdate();
            try
            {
                int Counter = 0;
                TStringList ts;
                int Last;
                int Last1 = CatList.Items.Count - 1;
                for (Counter = 0; Counter <= Last1; Counter++)
                {
                    if (CatList.Items.get_Objects(Counter) != null)
                    {
                        ts = (TStringList)(CatList.Items.get_Objects(Counter));
                        int Counter1 = 0;
                        Last = ts.Count - 1;
                        for (Counter1 = 0; Counter1 <= Last; Counter1++)
                            TComponentHelper.RemoveFreeNotification(ts.get_Objects(Counter1) as System.ComponentModel.Component, this);
                        TObjectHelper.Free(CatList.Items.get_Objects(Counter));
                    }
                }
                // Clear runs only after the loop has freed each item object, because clearing
                // first would lose the references to those lists.
                CatList.Clear();
            }
            finally
            {
                CatList.Items.EndUpdate();
            }
        }

        /// <summary>
        /// Repaints the owner-drawn rows, since the right-aligned shortcut text depends on the row
        /// width.
        /// </summary>
        public void FormResize(object Sender)
        {
            ActionsList.Invalidate();
        }

        /// <summary>
        /// Keeps the dialog consistent with components that are being destroyed: the manager, an
        /// action shown in a category, or a listed action bar.
        /// </summary>
        protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                if (object.Equals(AComponent, FActionManager))
                {
                    // The field is set to null before Close, so FormClose skips the manager branch
                    // and does not touch a manager that is being destroyed.
                    FActionManager = null;
                    Close();
                }
                else if (AComponent is TBasicAction && (TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
                {
                    int Counter;
                    TStrings cats;
                    int Position;
                    bool CatsDeleted = false;
                    cats = CatList.Items;
                    // Walks backwards so that deleting an empty category does not shift entries
                    // that have not been visited yet.
                    for (Counter = cats.Count - 1; Counter >= 0; Counter--)
                    {
                        Position = (cats.get_Objects(Counter) as TStringList).IndexOfObject(AComponent);
                        if (Position != -1)
                        {
                            (cats.get_Objects(Counter) as TStringList).Delete(Position);
                            CatsDeleted = true;
                        }
                        // A category left with no actions is removed, and ActionsList is emptied
                        // because it may still hold that category's rows.
                        if ((cats.get_Objects(Counter) as TStringList).Count == 0)
                        {
                            CatList.Items.Delete(Counter);
                            ActionsList.Items.BeginUpdate();
                            try
                            {
                                ActionsList.Items.Clear();
                            }
                            finally
                            {
                                ActionsList.Items.EndUpdate();
                            }
                        }
                    }
                    // Rebuilds ActionsList from the current selection so the removed action no
                    // longer appears.
                    if (CatsDeleted)
                        CatListClick(null);
                }
                else if (AComponent is TCustomActionBar)
                {
                    int Counter1 = 0;
                    int Last1 = ActionBarList.Items.Count - 1;
                    for (Counter1 = 0; Counter1 <= Last1; Counter1++)
                    {
                        if (object.Equals(AComponent, ActionBarList.Items.get_Objects(Counter1)))
                        {
                            ActionBarList.Items.Delete(Counter1);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds ActionBarList from the manager's bars, skipping items without an ActionBar.
        /// Each bar gets a free notification and DesignMode true, its check box shows Visible, and
        /// the row is enabled only if the bar allows hiding.
        /// </summary>
        protected internal void FindActionBars()
        {
            if (ActionManager != null)
            {
                ActionBarList.Items.BeginUpdate();
                TActionBarItem Item;
                int Last;
                int temp = ActionBarList.ItemIndex;
                try
                {
                    ActionBarList.Clear();
                    int Counter1 = 0;
                    Last = ActionManager.ActionBars.Count - 1;
                    for (Counter1 = 0; Counter1 <= Last; Counter1++)
                    {
                        if (ActionManager.ActionBars[Counter1].ActionBar != null)
                        {
                            Item = ActionManager.ActionBars[Counter1];
                            Item.ActionBar.FreeNotification(this);
                            Item.ActionBar.DesignMode = true;
                            ActionBarList.Items.AddObject(Item.ActionBar.Caption, Item.ActionBar);
                            ActionBarList[ActionBarList.Items.Count - 1] = Item.ActionBar.Visible;
                            ActionBarList.set_ItemEnabled(ActionBarList.Items.Count - 1, Item.ActionBar.AllowHiding);
                            // A main menu bar also sets the recently-used check and the animation
                            // combo. If several exist, the last one wins.
                            if (Item.ActionBar is Elrevia.Vcl.TCustomActionMainMenuBar && Item.ActionBar.ActionClient != null)
                            {
                                RecentlyUsedActn.Checked = Item.ActionBar.ActionClient.Items.HideUnused;
                                MenuAnimationStyles.ItemIndex = (int)(byte)((object)Item.ActionBar as Elrevia.Vcl.TCustomActionMenuBar).AnimationStyle;
                            }
                        }
                    }
                }
                finally
                {
                    ActionBarList.Items.EndUpdate();
                    // Restores the previous selection index. When there was none and bars exist,
                    // the first bar is selected. For example, -1 with three bars gives 0.
                    // ActionBarListClick then updates the caption combo.
                    if (temp == -1 && ActionBarList.Items.Count > 0)
                        ActionBarList.ItemIndex = 0;
                    else
                        ActionBarList.ItemIndex = temp;
                    ActionBarListClick(null);
                }
            }
        }

        /// <summary>
        /// Runs the inherited handling first, then rebuilds the dialog each time the form becomes
        /// visible, so the lists match the manager's current actions and bars.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45067)]
        public virtual void CMVisiblechanged(ref TMessage Message)
        {
            base.CMVisibleChanged(ref Message);
            if (Visible)
                UpdateDialog();
        }

        /// <summary>
        /// Setting this property runs SetActionManager.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.TCustomActionManager ActionManager
        {
            get
            {
                return FActionManager;
            }
            [param: In]
            set
            {
                SetActionManager(value);
            }
        }

        /// <summary>
        /// Setting this property runs SetActiveActionList, which rebuilds the dialog on change.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Elrevia.Vcl.TCustomActionList ActiveActionList
        {
            get
            {
                return FActiveActionList;
            }
            [param: In]
            set
            {
                SetActiveActionList(value);
            }
        }

        /// <summary>
        /// Rebuilds only when the value changes, so assigning the same list again costs nothing.
        /// </summary>
        protected internal void SetActiveActionList([In]Elrevia.Vcl.TCustomActionList Value)
        {
            if (!object.Equals(FActiveActionList, Value))
            {
                FActiveActionList = Value;
                UpdateDialog();
            }
        }

        /// <summary>
        /// Rebuilds the category and bar lists, tries to keep the previous category selected by
        /// name, and otherwise falls back to the category of the last action added.
        /// </summary>
        protected internal virtual void UpdateDialog()
        {
            CatList.Items.BeginUpdate();
            int Last;
            string SelCat = default(string);
            string FirstCat = default(string);
            try
            {
                // The name is captured before ClearCatList, because the indexes are meaningless
                // after the rebuild.
                if (CatList.ItemIndex != -1)
                    SelCat = CatList.Items.get_Strings(CatList.ItemIndex);
                ClearCatList();
                if (FActionManager != null)
                {
                    // ShowHints is read only when bars exist, which matches ShowHintsActnUpdate
                    // disabling the action otherwise.
                    if (ActionManager.ActionBars.Count > 0)
                        ShowHintsActn.Checked = ActionManager.ActionBars.ShowHints;
                    ShowShortCutsInTipsActn.Checked = ActionManager.ActionBars.HintShortCuts;
                    FindActionBars();
                    // With no active list, the manager's actions come first, then each linked
                    // list's actions. FirstCat ends as the value for the last linked list, which
                    // is "" when that list is null or has no actions.
                    if (FActiveActionList == null)
                    {
                        if (FActionManager.ActionCount > 0)
                            FirstCat = AddActionsFromList(this, FActionManager);
                        int Counter1 = 0;
                        Last = FActionManager.LinkedActionLists.Count - 1;
                        for (Counter1 = 0; Counter1 <= Last; Counter1++)
                            FirstCat = AddActionsFromList(this, FActionManager.LinkedActionLists[Counter1].ActionList);
                    }
                    else
                    {
                        if (FActiveActionList.ActionCount > 0)
                            FirstCat = AddActionsFromList(this, FActiveActionList);
                    }
                }
            }
            finally
            {
                // ActionsList is cleared and a category is reselected. SelectCategory does nothing
                // when the name is missing or CatList has no handle yet, and ActionsList then
                // stays empty.
                CatList.Items.EndUpdate();
                ActionsList.Items.Clear();
                if (Elrevia.Delphi.Units.System.WStrCmp(SelCat, "") != 0)
                    SelectCategory(this, SelCat);
                else
                    SelectCategory(this, FirstCat);
            }
        }

        /// <summary>
        /// Makes sure the static constructor of Elrevia.Vcl.Units.CustomizeDlg has run, so the
        /// TextColor table and the CustomizeFrm reference used here are initialized.
        /// </summary>
        static TCustomizeFrm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CustomizeDlg).TypeHandle);
        }

        /// <summary>
        /// Creates the form for the given owner.
        /// </summary>
        public TCustomizeFrm(Component AOwner)
            : base(AOwner)
        {
        }

        /// <summary>
        /// CreateNew form of the constructor. Dummy and fd are passed to the base form unchanged.
        /// </summary>
        [Elrevia.Delphi.TIdentifier("CreateNew")]

        public TCustomizeFrm(Component AOwner, [DefaultParameterValue((int)0)] int Dummy, [In] [DefaultParameterValue((Elrevia.Vcl.ReservedOption)0)] Elrevia.Vcl.ReservedOption fd)
            : base(AOwner, Dummy, fd)
        {
        }

        /// <summary>
        /// Adds every action of a list and returns the category returned for the last one. A null
        /// or empty list returns "".
        /// </summary>
        private static string AddActionsFromList([In]TCustomizeFrm Self, TCustomActionList ActionList)
        {
            int Last;
            string Result = "";
            int Counter1 = 0;
            Last = ActionList != null ? ActionList.ActionCount - 1 : -1;
            for (Counter1 = 0; Counter1 <= Last; Counter1++)
                Result = Self.AddAction(ActionList[Counter1]);
            return Result;
        }

        /// <summary>
        /// Selects a category by name and shows its actions. It does nothing until CatList has a
        /// window handle or when the name is not listed.
        /// </summary>
        private static void SelectCategory([In]TCustomizeFrm Self, string ACategory)
        {
            if (Self.CatList.HandleAllocated() && Self.CatList.Items.IndexOf(ACategory) != -1)
            {
                Self.CatList.ItemIndex = Self.CatList.Items.IndexOf(ACategory);
                Self.CatListClick(null);
            }
        }

        /// <summary>
        /// True only for a TCustomAction whose primary ShortCut equals the given one or whose
        /// SecondaryShortCuts contain it. Any other kind of action never matches.
        /// </summary>
        private static bool MatchesShortCut([In]ref ShortCutHolder s, Elrevia.Vcl.TContainedAction AnAction)
        {
            bool Result;
            if (!(AnAction is Elrevia.Vcl.TCustomAction) || ((AnAction as Elrevia.Vcl.TCustomAction).ShortCut != s.AShortCut && ((AnAction as Elrevia.Vcl.TCustomAction).SecondaryShortCuts == null || (AnAction as Elrevia.Vcl.TCustomAction).SecondaryShortCuts.IndexOfShortCut(s.AShortCut) < 0)))
                Result = false;
            else
                Result = true;
            return Result;
        }

        /// <summary>
        /// Factory that creates TCustomizeFrm instances. SharedFactory is one shared instance of
        /// it.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class CustomizeFrmFactory : Elrevia.Vcl.TForm.FormFactoryBase
        {
            public static Elrevia.Vcl.TCustomizeFrm.CustomizeFrmFactory SharedFactory = new Elrevia.Vcl.TCustomizeFrm.CustomizeFrmFactory();
            /// <summary>
            /// Records the TCustomizeFrm type handle and sets FClassParent from
            /// FormFactoryBase.ask.
            /// </summary>
            public CustomizeFrmFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TCustomizeFrm).TypeHandle;
                FClassParent = TForm.FormFactoryBase.ask;
            }
            /// <summary>
            /// Makes sure TCustomizeFrm's static constructor, and through it the CustomizeDlg
            /// unit's, has run before the factory is used.
            /// </summary>
            static CustomizeFrmFactory()
            {
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomizeFrm).TypeHandle);
            }
            /// <summary>
            /// Creates the form through the owner-only constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object ST_Result = new Elrevia.Vcl.TCustomizeFrm(AOwner);
                return ST_Result;
            }
            /// <summary>
            /// Creates the form through the CreateNew constructor, passing Dummy and fd on
            /// unchanged.
            /// </summary>
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [DefaultParameterValue((int)0)] int Dummy, [In] [DefaultParameterValue((Elrevia.Vcl.ReservedOption)0)] Elrevia.Vcl.ReservedOption fd)
            {
                object ST_Result = new Elrevia.Vcl.TCustomizeFrm(AOwner, Dummy, fd);
                return ST_Result;
            }
        }
    }
}
