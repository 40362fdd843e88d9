/*
 * Keeps the items of a list view control in the native control and streams them to and from
 * component data. Count, indexing, insertion and deletion all go through the owner's window
 * handle, so with no handle allocated Count reads as zero, the indexer returns null and Clear does
 * nothing. Each native item carries a hash code in its lParam, which GetItem maps back to a
 * TListItem through FItemHashTable. BeginUpdate and EndUpdate nest through a counter; only the
 * outermost pair suspends and restores redrawing, sorting and auto-sized column widths.
 * DefineProperties registers a read-only legacy "Data" stream and a read/write versioned
 * "ItemData" stream.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    /// <summary>
    /// Collection wrapper that takes part in component streaming through IPersistent and forwards
    /// the class-level Delphi object members to TObjectHelper.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public class TListItems : MarshalByRefObject, IDisposable, IPersistent
    {
        /// <summary>
        /// List view whose native handle holds every item; set once in the constructor.
        /// </summary>
        internal TCustomListView FOwner;
        /// <summary>
        /// Nesting depth of BeginUpdate calls; SetUpdateState(false) runs only when EndUpdate
        /// brings it back to zero.
        /// </summary>
        internal int FUpdateCount;
        /// <summary>
        /// True only while SetUpdateState re-enables redrawing and invalidates the owner.
        /// </summary>
        internal bool FNoRedraw;
        /// <summary>
        /// Maps the hash code stored in a native item's lParam back to its TListItem; GetItem reads
        /// it when the list is not in owner-data mode.
        /// </summary>
        protected internal Hashtable FItemHashTable;
        /// <summary>
        /// Set by Dispose so that a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Reads the legacy "Data" layout with single-byte text: an int32 that is read but not used
        /// afterwards, an int32 item count, then per item a TItemInfo block, a one-byte caption
        /// length with that many bytes, and SubItemCount sub-item strings in the same form; a
        /// trailing block holds one 2-byte value per sub item, in item order.
        /// </summary>
        internal void ReadData(TStream Stream)
        {
            // Existing items are removed first, so the stream replaces the list rather than adding
            // to it.
            Clear();
            TListItem item;
            int subIndex;
            byte[] text = null;
            byte[] buffer = null;
            int index;
            int subItemCount = 0;
            Stream.ReadBuffer(ref subItemCount, 4);
            int itemCount = 0;
            Stream.ReadBuffer(ref itemCount, 4);
            // Every item record is the marshalled size of TItemInfo, so a single buffer of that
            // size is reused for each item.
            int size = Marshal.SizeOf(typeof(TItemInfo));
            int length = 0;
            TItemInfo info;
            Array.Resize(ref buffer, size);
            for (index = 0; index <= (itemCount - 1); index++)
            {
                Stream.ReadBuffer(buffer, size);
                item = Add();
                info = (TItemInfo) WinUtils.Unit.BytesToStructure(buffer, typeof(TItemInfo));
                item.ImageIndex = info.ImageIndex;
                item.OverlayIndex = info.OverlayIndex;
                item.StateIndex = info.StateIndex;
                item.Data = info.Data;
                // Lengths are one byte, so a string in this format holds at most 255 bytes.
                Stream.ReadBuffer(ref length, 1);
                Array.Resize(ref text, length);
                Stream.ReadBuffer(text, length);
                item.Caption = Elrevia.Delphi.Units.System.StringOf(text);
                for (subIndex = 0; subIndex <= (info.SubItemCount - 1); subIndex++)
                {
                    Stream.ReadBuffer(ref length, 1);
                    Array.Resize(ref text, length);
                    Stream.ReadBuffer(text, length);
                    item.SubItems.Add(Elrevia.Delphi.Units.System.StringOf(text));
                }
            }
            // The 2-byte values follow all item records and are read only after every item and sub
            // item exists, because each value goes to a sub-item slot through the item's indexer.
            for (index = 0; index <= (Count - 1); index++)
            {
                item = this[index];
                for (subIndex = 0; subIndex <= (item.SubItems.Count - 1); subIndex++)
                {
                    Stream.ReadBuffer(ref length, 2);
                    item[subIndex] = (short)length;
                }
            }
        }

        /// <summary>
        /// Reads the "ItemData" layout that WriteItemData produces: a version byte, then, for
        /// version 1 only, an int32 total size that is read but not checked, an int32 item count,
        /// and per item a TItemInfo block followed by UTF-16 caption and sub-item strings. Any
        /// other version leaves the list cleared and the rest of the stream unread.
        /// </summary>
        internal void ReadItemData(TStream Stream)
        {
            Clear();
            TListItem item;
            int subIndex;
            int index;
            byte version = 0;
            Stream.ReadBuffer(ref version, 1);
            byte[] text = null;
            byte[] buffer = null;
            int itemCount = 0;
            int totalSize = 0;
            int size;
            int length = 0;
            if (version == 1)
            {
                Stream.ReadBuffer(ref totalSize, 4);
                Stream.ReadBuffer(ref itemCount, 4);
                size = Marshal.SizeOf(typeof(TItemInfo));
                TItemInfo info;
                Array.Resize(ref buffer, size);
                for (index = 0; index <= (itemCount - 1); index++)
                {
                    Stream.ReadBuffer(buffer, size);
                    item = Add();
                    info = (TItemInfo) WinUtils.Unit.BytesToStructure(buffer, typeof(TItemInfo));
                    item.ImageIndex = info.ImageIndex;
                    item.OverlayIndex = info.OverlayIndex;
                    item.StateIndex = info.StateIndex;
                    item.Data = info.Data;
                    // The stored length counts characters, and each character takes two bytes; a
                    // length of 5 reads 10 bytes.
                    Stream.ReadBuffer(ref length, 1);
                    Array.Resize(ref text, length << 1);
                    Stream.ReadBuffer(text, text.Length);
                    item.Caption = Elrevia.Delphi.Units.System.WideStringOf(text);
                    for (subIndex = 0; subIndex <= (info.SubItemCount - 1); subIndex++)
                    {
                        Stream.ReadBuffer(ref length, 1);
                        Array.Resize(ref text, length << 1);
                        Stream.ReadBuffer(text, text.Length);
                        item.SubItems.Add(Elrevia.Delphi.Units.System.WideStringOf(text));
                    }
                }
                // As in ReadData, the 2-byte sub-item values come only after all item records.
                for (index = 0; index <= (Count - 1); index++)
                {
                    item = this[index];
                    for (subIndex = 0; subIndex <= (item.SubItems.Count - 1); subIndex++)
                    {
                        Stream.ReadBuffer(ref length, 2);
                        item[subIndex] = (short)length;
                    }
                }
            }
        }

        /// <summary>
        /// Writes version 1 of the "ItemData" layout. A first pass works out the total byte size
        /// that follows the header, and a second pass writes the records. Each string is cut to at
        /// most 255 characters, so its one-byte length prefix can never overflow.
        /// </summary>
        internal void WriteItemData(TStream Stream)
        {
            int subIndex;
            int length;
            TListItem item;
            int index;
            int totalSize = 0;
            // Per item the size is TItemInfo plus caption bytes and a length byte, plus for each
            // sub item its bytes, a length byte and a 2-byte trailing value. A caption "Ab" with
            // one sub item "Xyz" adds 4+1 and 6+1+2, which is 14 bytes on top of the struct size.
            for (index = 0; index <= (Count - 1); index++)
            {
                length = WideByteLength(this[index].Caption) + 1;
                for (subIndex = 0; subIndex <= (this[index].SubItems.Count - 1); subIndex++)
                {
                    length += WideByteLength(this[index].SubItems[subIndex]) + 1;
                    length += 2;
                }
                totalSize += Marshal.SizeOf(typeof(TItemInfo)) + length;
            }
            // Header order is version byte 1, int32 total size, int32 count; ReadItemData expects
            // the same order.
            Stream.WriteBuffer((sbyte)1, 1);
            Stream.WriteBuffer(totalSize, 4);
            Stream.WriteBuffer(Count, 4);
            for (index = 0; index <= (Count - 1); index++)
            {
                item = this[index];
                TItemInfo info = new TItemInfo {
                    ImageIndex = item.ImageIndex,
                    OverlayIndex = item.OverlayIndex,
                    StateIndex = item.StateIndex,
                    Data = item.Data,
                    SubItemCount = item.SubItems.Count
                };
                byte[] buffer = WinUtils.Unit.StructureToBytes(info);
                Stream.WriteBuffer(buffer, (buffer == null) ? 0 : buffer.Length);
                byte[] text = Elrevia.Delphi.Units.System.WideBytesOf(item.Caption);
                int charCount;
                // A null caption is written as zero characters.
                if (item.Caption == null)
                {
                    charCount = 0;
                }
                else
                {
                    charCount = item.Caption.Length;
                }
                // The 255-character cap matches the 510-byte cap in WideByteLength, so the size
                // pass and the bytes written here agree.
                if (charCount > 0xff)
                {
                    charCount = 0xff;
                }
                Stream.WriteBuffer(charCount, 1);
                // Only charCount characters (charCount*2 bytes) of the UTF-16 text are written. A
                // caption of 300 characters is therefore stored as its first 255.
                Stream.WriteBuffer(text, charCount << 1);
                for (subIndex = 0; subIndex <= (item.SubItems.Count - 1); subIndex++)
                {
                    text = Elrevia.Delphi.Units.System.WideBytesOf(item.SubItems[subIndex]);
                    if (item.SubItems[subIndex] == null)
                    {
                        charCount = 0;
                    }
                    else
                    {
                        charCount = item.SubItems[subIndex].Length;
                    }
                    if (charCount > 0xff)
                    {
                        charCount = 0xff;
                    }
                    Stream.WriteBuffer(charCount, 1);
                    Stream.WriteBuffer(text, charCount << 1);
                }
            }
            // Trailing block: one 2-byte value per sub item, read from the item's indexer, in the
            // same order ReadItemData reads it back.
            for (index = 0; index <= (Count - 1); index++)
            {
                TListItem listItem = this[index];
                for (subIndex = 0; subIndex <= (listItem.SubItems.Count - 1); subIndex++)
                {
                    Stream.WriteBuffer(listItem[subIndex], 2);
                }
            }
        }

        /// <summary>
        /// "Data" has a reader and no writer, so old streams still load but are never written in
        /// that form. "ItemData" is written only when ShouldWriteItemData finds the items differ
        /// from the ancestor's.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            FilerHolder holder;
            holder.Filer = Filer;
            TPersistentHelper.DefineProperties(this, holder.Filer);
            holder.Filer.DefineBinaryProperty("Data", new TStreamProc(ReadData), null, false);
            holder.Filer.DefineBinaryProperty("ItemData", new TStreamProc(ReadItemData), new TStreamProc(WriteItemData), ShouldWriteItemData(this, ref holder));
        }

        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        /// <summary>
        /// Builds the native insert record: mask 6 sets LVIF_IMAGE and LVIF_PARAM, iImage -1 means
        /// no image, and lParam holds the item's hash code so GetItem and IndexOf can find it
        /// again.
        /// </summary>
        protected internal tagLVITEM CreateItem(int Index, TListItem ListItem)
        {
            tagLVITEM local = new tagLVITEM();
            local.mask = 6;
            local.iItem = Index;
            local.iSubItem = 0;
            local.iImage = -1;
            local.lParam = ListItem.GetHashCode();
            return local;
        }

        /// <summary>
        /// Asks the native control every time rather than keeping a count, and returns 0 before the
        /// handle exists.
        /// </summary>
        protected internal int GetCount()
        {
            int num;
            if (this.Owner.HandleAllocated())
            {
                num = CommCtrl.Unit.ListView_GetItemCount(this.Handle);
            }
            else
            {
                num = 0;
            }
            return num;
        }
        [return: HWND]
        protected internal uint GetHandle()
        {
            return this.Owner.Handle;
        }

        /// <summary>
        /// In owner-data mode the owner supplies the item for the index. Otherwise only lParam is
        /// fetched (mask 4, LVIF_PARAM) and looked up in FItemHashTable. The result is null if
        /// there is no handle, the native call fails or the hash code is not in the table.
        /// </summary>
        protected internal TListItem GetItem(int Index)
        {
            TListItem item = null;
            if (this.Owner.HandleAllocated())
            {
                tagLVITEM lvitem;
                if (this.Owner.OwnerData)
                {
                    lvitem = new tagLVITEM();
                    lvitem.mask = 0;
                    lvitem.iItem = Index;
                    lvitem.iSubItem = 0;
                    item = this.Owner.GetItem(lvitem);
                }
                else
                {
                    lvitem = new tagLVITEM();
                    lvitem.mask = 4;
                    lvitem.iItem = Index;
                    lvitem.iSubItem = 0;
                    if ((int)CommCtrl.Unit.ListView_GetItem(this.Handle, ref lvitem) != 0)
                    {
                        item = this.FItemHashTable[lvitem.lParam] as TListItem;
                    }
                }
            }
            return item;
        }
        /// <summary>
        /// Flag 1 is LVSICF_NOINVALIDATEALL, so setting the count of a virtual list does not
        /// repaint every item.
        /// </summary>
        protected internal void SetCount(int Value)
        {
            CommCtrl.Unit.ListView_SetItemCountEx(this.Handle, Value, 1);
        }

        /// <summary>
        /// Calls Assign on the item already at Index; the native item itself stays where it is.
        /// </summary>
        protected internal void SetItem(int Index, TListItem Value)
        {
            this[Index].Assign(Value);
        }

        /// <summary>
        /// With Updating true, saves the sort type and turns sorting off, freezes each auto-sized
        /// column at its current pixel width, and sends WM_SETREDRAW (message 11) with 0 to the
        /// list and, if shown, the header. With false, and only at update depth zero, it undoes
        /// these steps in reverse.
        /// </summary>
        protected internal void SetUpdateState(bool Updating)
        {
            if (Updating)
            {
                TCustomListView owner = this.Owner;
                owner.FSavedSort = owner.SortType;
                owner.SortType = TSortType.stNone;
                int index = 0;
                for (int i = this.Owner.Columns.Count - 1; index <= i; index++)
                {
                    TListColumn column = this.Owner.Columns[index];
                    // A negative WidthType marks an auto-sized column. Its mode is kept in
                    // FPrivateWidth and the current Width is stored as a fixed width, so the
                    // column does not resize on every change during the update.
                    if (column.WidthType < ((TWidth) 0))
                    {
                        column.FPrivateWidth = column.WidthType;
                        column.FWidth = column.Width;
                        column.DoChange();
                    }
                }
                ComCtrls.Unit.SendMessage(this.Handle, 11, 0, 0);
                if (this.Owner.ColumnsShowing() && this.Owner.ValidHeaderHandle())
                {
                    ComCtrls.Unit.SendMessage(this.Owner.FHeaderHandle, 11, 0, 0);
                }
            }
            else if (this.FUpdateCount == 0)
            {
                this.Owner.SortType = this.Owner.FSavedSort;
                int columnIndex = 0;
                for (int j = this.Owner.Columns.Count - 1; columnIndex <= j; columnIndex++)
                {
                    TListColumn column2 = this.Owner.Columns[columnIndex];
                    // FPrivateWidth is negative only for columns frozen above; restoring it brings
                    // back auto-sizing, and resetting it to 0 marks the column as restored.
                    if (column2.FPrivateWidth < ((TWidth) 0))
                    {
                        column2.Width = column2.FPrivateWidth;
                        column2.FPrivateWidth = (TWidth) 0;
                    }
                }
                // FNoRedraw is set only around re-enabling redraw and invalidating, and the
                // finally block clears it even if either call throws.
                this.FNoRedraw = true;
                try
                {
                    ComCtrls.Unit.SendMessage(this.Handle, 11, 1, 0);
                    this.Owner.Invalidate();
                }
                finally
                {
                    this.FNoRedraw = false;
                }
                if (this.Owner.ColumnsShowing() && this.Owner.ValidHeaderHandle())
                {
                    ComCtrls.Unit.SendMessage(this.Owner.FHeaderHandle, 11, 1, 0);
                }
            }
        }

        /// <summary>
        /// The hash table starts empty; the native list is only reachable once the owner's handle
        /// exists.
        /// </summary>
        public TListItems(TCustomListView AOwner)
        {
            TPersistentHelper.Create(this);
            this.FOwner = AOwner;
            this.FItemHashTable = new Hashtable();
        }

        /// <summary>
        /// Clears the native items before freeing the lookup table.
        /// </summary>
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                this.Clear();
                global::Elrevia.Delphi.TObjectHelper.Free(this.FItemHashTable);
                this.Disposed_ = true;
            }
        }

        public TListItem Add()
        {
            return this.AddItem(null, -1);
        }
        [TMethodAttribute(4)]
        public static string ClassName(ListItemsClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4)]
        public static bool ClassNameIs(ListItemsClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethodAttribute(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ListItemsClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4)]
        public static Type ClassInfo(ListItemsClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4)]
        public static bool InheritsFrom(ListItemsClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4)]
        public static MemberInfo MethodAddress(ListItemsClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4)]
        public static string MethodName(ListItemsClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// A null Item makes the owner create a fresh list item, and a negative Index appends at
        /// the current Count. The native control receives the item's hash code as lParam.
        /// </summary>
        public TListItem AddItem(TListItem Item, [DefaultParameterValue(-1)] int Index)
        {
            TListItem item;
            if (Item == null)
            {
                item = this.Owner.CreateListItem();
            }
            else
            {
                item = Item;
            }
            if (Index < 0)
            {
                Index = this.Count;
            }
            CommCtrl.Unit.ListView_InsertItem(this.Handle, this.CreateItem(Index, item));
            return item;
        }

        /// <summary>
        /// Copying from another TListItems clears this list and adds one item per source item,
        /// calling Assign on each. Any other source goes to the generic persistent assignment.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            if (Source is TListItems)
            {
                this.Clear();
                TListItems local = Source as TListItems;
                int index = 0;
                for (int i = local.Count - 1; index <= i; index++)
                {
                    this.Add().Assign(local[index]);
                }
            }
            else
            {
                TPersistentHelper.Assign(this, Source);
            }
        }

        /// <summary>
        /// Nested calls only raise the counter. For Begin, Begin, End, End, SetUpdateState runs on
        /// the first Begin and the last End only.
        /// </summary>
        public void BeginUpdate()
        {
            if (this.FUpdateCount == 0)
            {
                this.SetUpdateState(true);
            }
            this.FUpdateCount++;
        }

        /// <summary>
        /// Without a handle this does nothing, because the items live only in the native control.
        /// </summary>
        public void Clear()
        {
            if (this.Owner.HandleAllocated())
            {
                CommCtrl.Unit.ListView_DeleteAllItems(this.Handle);
            }
        }

        public void Delete(int Index)
        {
            this[Index].Delete();
        }

        /// <summary>
        /// The counter is lowered before the check, so the closing SetUpdateState call sees zero,
        /// as its else branch requires.
        /// </summary>
        public void EndUpdate()
        {
            this.FUpdateCount--;
            if (this.FUpdateCount == 0)
            {
                this.SetUpdateState(false);
            }
        }

        public TListItemsEnumerator GetEnumerator()
        {
            return new TListItemsEnumerator(this);
        }

        /// <summary>
        /// Searches by lParam (flag 1 is LVFI_PARAM) from the start (-1), using the same hash code
        /// CreateItem stored. The native search returns -1 when no item matches.
        /// </summary>
        public int IndexOf(TListItem Value)
        {
            tagLVFINDINFO lvfindinfo = new tagLVFINDINFO();
            lvfindinfo.flags = 1;
            lvfindinfo.lParam = Value.GetHashCode();
            return CommCtrl.Unit.ListView_FindItem(this.Handle, -1, lvfindinfo);
        }

        /// <summary>
        /// Same as Add, except that the new item goes at Index and not at the end.
        /// </summary>
        public TListItem Insert(int Index)
        {
            return this.AddItem(null, Index);
        }

        /// <summary>
        /// Reading goes to the native control; writing sets the virtual item count through
        /// SetCount.
        /// </summary>
        [Browsable(false)]
        public int Count
        {
            get
            {
                return this.GetCount();
            }
            set
            {
                this.SetCount(value);
            }
        }

        [Browsable(false)]
        public uint Handle
        {
            [return: HWND]
            get
            {
                return this.GetHandle();
            }
        }

        [Browsable(false)]
        public TListItem this[int Index]
        {
            get
            {
                return this.GetItem(Index);
            }
            set
            {
                this.SetItem(Index, value);
            }
        }

        [Browsable(false)]
        public TCustomListView Owner
        {
            get
            {
                return this.FOwner;
            }
        }
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// With no ancestor, writes only when there are items. With an ancestor, writes when the
        /// counts differ, otherwise compares items pairwise and stops at the first one that is not
        /// equal.
        /// </summary>
        private static bool ShouldWriteItemData([In] TListItems Self, [In] ref FilerHolder holder)
        {
            TListItems ancestor = holder.Filer.Ancestor as TListItems;
            bool result;
            if (ancestor == null)
            {
                result = Self.Count > 0;
            }
            else if (ancestor.Count != Self.Count)
            {
                result = true;
            }
            else
            {
                result = false;
                for (int index = 0; index <= (Self.Count - 1); index++)
                {
                    result = !Self[index].IsEqual(ancestor[index]);
                    if (result)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Byte size of S as UTF-16, capped at 510 (255 characters); a 300-character string gives
        /// 600, which is cut to 510. A null string counts as zero.
        /// </summary>
        private static int WideByteLength([In] string S)
        {
            int length = (S == null ? 0 : S.Length) << 1;
            if (length > 510)
            {
                length = 510;
            }
            return length;
        }

        /// <summary>
        /// Class reference for TListItems; CreateInstance builds a new list for a given owner.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ListItemsClass : ClassReference
        {
            public ListItemsClass()
            {
                base.FInstanceTypeHandle = typeof(TListItems).TypeHandle;
            }

            public virtual object CreateInstance(TCustomListView AOwner)
            {
                return new TListItems(AOwner);
            }

            public static TListItems.ListItemsClass Default;

            /// <summary>
            /// Creates the shared Default reference and makes sure TListItems' own static setup has
            /// run.
            /// </summary>
            static ListItemsClass()
            {
                Default = new TListItems.ListItemsClass();
                RuntimeHelpers.RunClassConstructor(typeof(TListItems).TypeHandle);
            }
        }

        /// <summary>
        /// Runs the ComCtrls unit's static setup before TListItems is first used.
        /// </summary>
        static TListItems()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ComCtrls.Unit).TypeHandle);
        }
    }
}
