/*
 * Presents a list box's items as a TStrings list. For ordinary styles each operation is a message
 * sent to the list box window handle, with item data read and written through the list box's
 * item-data methods. For the styles from lbVirtual to lbVirtualOwnerDraw, reads come from the list
 * box's DoGetData, DoGetDataObject and DoFindData. In those styles Add, Insert, PutObject,
 * Exchange and Move do nothing. Put and Move rebuild an item by deleting and reinserting its text,
 * carrying its data object across. ListBoxStyleMasks holds fixed uint tables filled once after the
 * StdCtrls unit is initialized.
 */
namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System.Drawing;
    using System.Security.Permissions;

    /// <summary>
    /// Holds only static tables; the explicit one-byte size gives the field-less struct a fixed
    /// layout.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 1)]
    internal struct ListBoxStyleMasks
    {
        internal static readonly uint[] LBStyles;
        internal static readonly uint[] Sorteds;
        internal static readonly uint[] MultiSelects;
        internal static readonly uint[] ExtendSelects;
        internal static readonly uint[] IntegralHeights;
        internal static readonly uint[] MultiColumns;
        internal static readonly uint[] TabStops;
        internal static readonly uint[] CSHREDRAW;
        internal static readonly uint[] Data;
        #region Initialization

        /// <summary>
        /// Runs the StdCtrls unit's type initializer before filling the tables. LBStyles gets five
        /// entries and every other table gets two.
        /// </summary>
        static ListBoxStyleMasks()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            LBStyles = new uint[]{0U, 16U, 32U, 16U, 16U};
            Sorteds = new uint[]{0U, 2U};
            MultiSelects = new uint[]{0U, 8U};
            ExtendSelects = new uint[]{0U, 2048U};
            IntegralHeights = new uint[]{256U, 0U};
            MultiColumns = new uint[]{0U, 512U};
            TabStops = new uint[]{0U, 128U};
            CSHREDRAW = new uint[]{2U, 0U};
            Data = new uint[]{64U, 8192U};
        }
        #endregion
    }

    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.StdCtrls")]
    internal class TListBoxStrings : TStrings
    {
        /// <summary>
        /// Must be set before any member is called, since every method dereferences it without a
        /// null check.
        /// </summary>
        internal TCustomListBox ListBox;

        /// <summary>
        /// Replaces the text by deleting and reinserting at the same index. The item's data is
        /// detached with null before the delete and reattached afterwards, so it ends up on the new
        /// text.
        /// </summary>
        protected internal override void Put(int Index, [System.Runtime.InteropServices.InAttribute()] string S)
        {
            int n = 0;
            object obj = null;
            // The selection is saved here and restored at the end; the delete and reinsert would
            // otherwise leave it wherever the list box puts it.
            n = ListBox.ItemIndex;
            obj = ListBox.InternalGetItemData(Index);
            ListBox.InternalSetItemData(Index, null);
            this.Delete(Index);
            this.InsertObject(Index, S, null);
            ListBox.InternalSetItemData(Index, obj);
            ListBox.ItemIndex = n;
        }

        protected internal override string Get(int Index)
        {
            int n = 0;
            string result = default;
            TListBoxStyle style = 0;
            style = ListBox.@Style;
            if ((style >= TListBoxStyle.lbVirtual) && (style <= TListBoxStyle.lbVirtualOwnerDraw))
            {
                result = ListBox.DoGetData(Index);
            }
            else
            {
                // The first message's result is used as a text length. -1 reports a list index
                // error, 0 gives an empty string without a second message, and any other value is
                // the buffer length for fetching the text.
                n = Units.StdCtrls.SendMessage(ListBox.Handle, 394U, Index, 0);
                if (n == -1)
                {
                    this.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), @"Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
                }
                if (n != 0)
                {
                    Units.Messages.SendGetTextMessage(ListBox.Handle, 393U, Index, ref result, n, false);
                }
                else
                {
                    result = "";
                }
            }
            return result;
        }

        protected internal override int GetCount()
        {
            // Asks the window directly with no style check, so the count comes from the list box
            // in virtual styles too.
            int result = Units.StdCtrls.SendMessage(ListBox.Handle, 395U, 0, 0);
            return result;
        }

        protected internal override object GetObject(int Index)
        {
            object result = default;
            TListBoxStyle style = 0;
            style = ListBox.@Style;
            if ((style >= TListBoxStyle.lbVirtual) && (style <= TListBoxStyle.lbVirtualOwnerDraw))
            {
                result = ListBox.DoGetDataObject(Index);
            }
            else
            {
                // Non-virtual reads are bounds-checked against Count: with 3 items, indexes 0 to 2
                // pass and 3 or -1 report an error.
                if ((Index < 0) || (Index >= Count))
                {
                    this.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), @"Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
                }
                // Uses GetItemData here, while Put, Exchange and Move go through
                // InternalGetItemData.
                result = ListBox.GetItemData(Index);
            }
            return result;
        }

        /// <summary>
        /// Index -1 and virtual styles are ignored without any error.
        /// </summary>
        protected internal override void PutObject(int Index, object AObject)
        {
            if (Index != -1)
            {
                TListBoxStyle style = ListBox.@Style;
                if ((style < TListBoxStyle.lbVirtual) || (style > TListBoxStyle.lbVirtualOwnerDraw))
                {
                    ListBox.SetItemData(Index, AObject);
                }
            }
        }

        protected internal override void SetUpdateState(bool Updating)
        {
            // Sends 0 while an update is in progress and 1 when it ends. After the end, Refresh
            // repaints so the changes made in between show up.
            Units.StdCtrls.SendMessage(ListBox.Handle, 11U, !Updating ? 1 : 0, 0);
            if (!Updating)
            {
                ListBox.Refresh();
            }
        }

        /// <summary>
        /// In virtual styles nothing is added and -1 is returned. Otherwise a null string is sent
        /// as an empty one, and a negative reply raises EOutOfResources. The result is the index
        /// the list box reports for the new item.
        /// </summary>
        public override int Add([System.Runtime.InteropServices.InAttribute()] string S)
        {
            int result = default;
            TListBoxStyle style = 0;
            result = -1;
            style = ListBox.@Style;
            if ((style < TListBoxStyle.lbVirtual) || (style > TListBoxStyle.lbVirtualOwnerDraw))
            {
                if (S != null)
                {
                    result = Units.Messages.SendTextMessage(ListBox.Handle, 384U, 0, S);
                }
                else
                {
                    result = Units.Messages.SendTextMessage(ListBox.Handle, 384U, 0, "");
                }
                if (result < 0)
                {
                    throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), @"Elrevia.Vcl.Consts:SInsertLineError"));
                }
            }
            return result;
        }

        /// <summary>
        /// Clear and Delete pass straight to the list box with no style check.
        /// </summary>
        public override void Clear()
        {
            ListBox.ResetContent();
        }

        public override void Delete(int Index)
        {
            ListBox.DeleteString(Index);
        }

        /// <summary>
        /// Swaps text through the indexer, which calls Put and keeps each slot's own data, then
        /// swaps the data explicitly. The selection follows the moved item: with A,B,C and item 0
        /// selected, Exchange(0,2) gives C,B,A with item 2 selected. All of this runs inside
        /// BeginUpdate and EndUpdate.
        /// </summary>
        public override void Exchange(int Index1, int Index2)
        {
            object obj = null;
            string s = default;
            TListBoxStyle style = 0;
            style = ListBox.@Style;
            if ((style < TListBoxStyle.lbVirtual) || (style > TListBoxStyle.lbVirtualOwnerDraw))
            {
                this.BeginUpdate();
                try
                {
                    // The text and data of Index1 are read before Index1 is overwritten; otherwise
                    // they would be lost.
                    s = this[Index1];
                    obj = ListBox.InternalGetItemData(Index1);
                    this[Index1] = this[Index2];
                    ListBox.InternalSetItemData(Index1, ListBox.InternalGetItemData(Index2));
                    this[Index2] = s;
                    ListBox.InternalSetItemData(Index2, obj);
                    if (ListBox.ItemIndex == Index1)
                    {
                        ListBox.ItemIndex = Index2;
                    }
                    else
                    {
                        if (ListBox.ItemIndex == Index2)
                        {
                            ListBox.ItemIndex = Index1;
                        }
                    }
                }
                finally
                {
                    this.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Returns whatever index the lookup yields; in non-virtual styles the search is a message
        /// with a start index of -1.
        /// </summary>
        public override int IndexOf([System.Runtime.InteropServices.InAttribute()] string S)
        {
            int result = default;
            TListBoxStyle style = 0;
            style = ListBox.@Style;
            if ((style >= TListBoxStyle.lbVirtual) && (style <= TListBoxStyle.lbVirtualOwnerDraw))
            {
                result = ListBox.DoFindData(S);
            }
            else
            {
                result = Units.Messages.SendTextMessage(ListBox.Handle, 418U, -1, S);
            }
            return result;
        }

        /// <summary>
        /// Follows the same rules as Add, but at a given index and without a return value: a null
        /// string becomes empty, a negative reply raises EOutOfResources, and virtual styles are
        /// skipped.
        /// </summary>
        public override void Insert(int Index, [System.Runtime.InteropServices.InAttribute()] string S)
        {
            int n = default;
            TListBoxStyle style = 0;
            style = ListBox.@Style;
            if ((style < TListBoxStyle.lbVirtual) || (style > TListBoxStyle.lbVirtualOwnerDraw))
            {
                if (S != null)
                {
                    n = Units.Messages.SendTextMessage(ListBox.Handle, 385U, Index, S);
                }
                else
                {
                    n = Units.Messages.SendTextMessage(ListBox.Handle, 385U, Index, "");
                }
                if (n < 0)
                {
                    throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), @"Elrevia.Vcl.Consts:SInsertLineError"));
                }
            }
        }

        /// <summary>
        /// NewIndex counts positions after the delete. With A,B,C, Move(0,2) removes A to give B,C,
        /// then inserts it at 2 to give B,C,A, and reattaches A's data there. Equal indexes change
        /// nothing but still bracket an update.
        /// </summary>
        public override void Move(int CurIndex, int NewIndex)
        {
            object obj = null;
            string s = default;
            TListBoxStyle style = 0;
            style = ListBox.@Style;
            if ((style < TListBoxStyle.lbVirtual) || (style > TListBoxStyle.lbVirtualOwnerDraw))
            {
                this.BeginUpdate();
                // FMoving stays true for the whole delete and insert and is cleared in finally
                // even if either step throws, so list box code can tell a move from a plain
                // delete.
                ListBox.FMoving = true;
                try
                {
                    if (CurIndex != NewIndex)
                    {
                        s = this.Get(CurIndex);
                        obj = ListBox.InternalGetItemData(CurIndex);
                        ListBox.InternalSetItemData(CurIndex, null);
                        this.Delete(CurIndex);
                        this.Insert(NewIndex, s);
                        ListBox.InternalSetItemData(NewIndex, obj);
                    }
                }
                finally
                {
                    ListBox.FMoving = false;
                    this.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Forces the StdCtrls unit's type initializer to run before the strings class is used.
        /// </summary>
        static TListBoxStrings()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
        }

        public TListBoxStrings() : base()
        {
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        protected internal class ListBoxStringsFactory : TStrings.ClassInfo2
        {
            public static TListBoxStrings.ListBoxStringsFactory Instance;

            public ListBoxStringsFactory()
            {
                FInstanceTypeHandle = typeof(TListBoxStrings).TypeHandle;
                FClassParent = TStrings.ClassInfo2.asm;
            }

            static ListBoxStringsFactory()
            {
                Instance = new TListBoxStrings.ListBoxStringsFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListBoxStrings).TypeHandle);
            }

            public override System.Object CreateInstance()
            {
                System.Object result = default;
                result = new TListBoxStrings();
                return result;
            }
        }
    }
}
