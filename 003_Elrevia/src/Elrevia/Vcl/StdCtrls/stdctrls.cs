// The declarations under FLAT_REPEATS repeat those of 003 Elrevia._C.Vcl.StdCtrls.cs, which is built; they stay out.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
namespace Elrevia.Vcl.StdCtrls
{
#if FLAT_REPEATS
	/// <summary>
	/// TStrings view over a native list box. In virtual styles, reads and searches go to ListBox
	/// callbacks, and Add, Insert, Move, Exchange and PutObject do nothing.
	/// </summary>
	internal class TListBoxStrings : TStrings
	{
		private const uint WM_SETREDRAW = 0x000B;
		private const uint LB_ADDSTRING = 0x0180;
		private const uint LB_INSERTSTRING = 0x0181;
		private const uint LB_GETTEXT = 0x0189;
		private const uint LB_GETTEXTLEN = 0x018A;
		private const uint LB_GETCOUNT = 0x018B;
		private const uint LB_FINDSTRINGEXACT = 0x01A2;
		private const int LB_ERR = -1;

		internal TCustomListBox ListBox;

		private bool IsVirtualStyle()
		{
			TListBoxStyle LStyle = ListBox.Style;
			return LStyle == TListBoxStyle.lbVirtual || LStyle == TListBoxStyle.lbVirtualOwnerDraw;
		}

		protected internal override void Put(int Index, [In] string S)
		{
			// The text is replaced by a delete and an insert. The item data is detached first so
			// the delete leaves it alone, then it is reattached at the same index. The selection
			// is saved beforehand and restored afterwards.
			int LSelected = ListBox.ItemIndex;
			object LData = ListBox.InternalGetItemData(Index);
			ListBox.InternalSetItemData(Index, null);
			Delete(Index);
			InsertObject(Index, S, null);
			ListBox.InternalSetItemData(Index, LData);
			ListBox.ItemIndex = LSelected;
		}

		protected internal override string Get(int Index)
		{
			string Result = null;
			if (IsVirtualStyle())
				Result = ListBox.DoGetData(Index);
			else
			{
				// LB_ERR here means Index is out of range and is reported as a list index error.
				int LLength = Unit.SendMessage(ListBox.Handle, LB_GETTEXTLEN, Index, 0);
				if (LLength == LB_ERR)
					Error(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
				// A zero length skips the get-text message and gives "" instead of null.
				if (LLength != 0)
					Elrevia.Vcl.Messages.Unit.SendGetTextMessage(ListBox.Handle, LB_GETTEXT, Index, ref Result, LLength, false);
				else
					Result = "";
			}
			return Result;
		}

		protected internal override int GetCount()
		{
			return Unit.SendMessage(ListBox.Handle, LB_GETCOUNT, 0, 0);
		}

		protected internal override object GetObject(int Index)
		{
			if (IsVirtualStyle())
				return ListBox.DoGetDataObject(Index);
			// In non-virtual styles the index is checked against Count before the item data is
			// read.
			if (Index < 0 || Index >= Count)
				Error(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			return ListBox.GetItemData(Index);
		}

		protected internal override void PutObject(int Index, object AObject)
		{
			// Index -1 is ignored, and virtual styles keep no per-item objects.
			if (Index != -1 && !IsVirtualStyle())
				ListBox.SetItemData(Index, AObject);
		}

		protected internal override void SetUpdateState(bool Updating)
		{
			// Sending 0 suspends painting during an update. When the update ends, redraw is turned
			// back on and Refresh repaints the accumulated changes.
			Unit.SendMessage(ListBox.Handle, WM_SETREDRAW, Updating ? 0 : 1, 0);
			if (!Updating)
				ListBox.Refresh();
		}

		public override int Add([In] string S)
		{
			// In virtual styles nothing is added and -1 is returned.
			int Result = -1;
			if (!IsVirtualStyle())
			{
				// Null is sent as an empty string. Any negative result means the string was not
				// added and raises EOutOfResources.
				Result = Elrevia.Vcl.Messages.Unit.SendTextMessage(ListBox.Handle, LB_ADDSTRING, 0, S ?? "");
				if (Result < 0)
					throw new EOutOfResources(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInsertLineError"));
			}
			return Result;
		}

		public override void Clear()
		{
			ListBox.ResetContent();
		}

		public override void Delete(int Index)
		{
			ListBox.DeleteString(Index);
		}

		public override void Exchange(int Index1, int Index2)
		{
			if (IsVirtualStyle())
				return;
			// Both reassignments run with painting suspended, and EndUpdate in finally restores it
			// even if a step throws.
			BeginUpdate();
			try
			{
				string LText = this[Index1];
				object LData = ListBox.InternalGetItemData(Index1);
				this[Index1] = this[Index2];
				ListBox.InternalSetItemData(Index1, ListBox.InternalGetItemData(Index2));
				this[Index2] = LText;
				ListBox.InternalSetItemData(Index2, LData);
				// The selection follows the swapped item. For example, exchanging 1 and 3 while
				// ItemIndex is 1 leaves ItemIndex at 3.
				if (ListBox.ItemIndex == Index1)
					ListBox.ItemIndex = Index2;
				else if (ListBox.ItemIndex == Index2)
					ListBox.ItemIndex = Index1;
			}
			finally
			{
				EndUpdate();
			}
		}

		public override int IndexOf([In] string S)
		{
			if (IsVirtualStyle())
				return ListBox.DoFindData(S);
			// A start index of -1 searches the whole list. A missing string returns LB_ERR, which
			// is -1.
			return Elrevia.Vcl.Messages.Unit.SendTextMessage(ListBox.Handle, LB_FINDSTRINGEXACT, -1, S);
		}

		public override void Insert(int Index, [In] string S)
		{
			if (IsVirtualStyle())
				return;
			// Null is sent as an empty string. A negative result raises EOutOfResources.
			int LResult = Elrevia.Vcl.Messages.Unit.SendTextMessage(ListBox.Handle, LB_INSERTSTRING, Index, S ?? "");
			if (LResult < 0)
				throw new EOutOfResources(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInsertLineError"));
		}

		public override void Move(int CurIndex, int NewIndex)
		{
			if (IsVirtualStyle())
				return;
			BeginUpdate();
			// FMoving stays set for the whole delete and insert pair. It is cleared in finally
			// together with EndUpdate.
			ListBox.FMoving = true;
			try
			{
				// Moving an item onto its own index changes nothing.
				if (CurIndex != NewIndex)
				{
					string LText = Get(CurIndex);
					object LData = ListBox.InternalGetItemData(CurIndex);
					// The data is detached before the delete and reattached at NewIndex, so the
					// item keeps its object.
					ListBox.InternalSetItemData(CurIndex, null);
					Delete(CurIndex);
					Insert(NewIndex, LText);
					ListBox.InternalSetItemData(NewIndex, LData);
				}
			}
			finally
			{
				ListBox.FMoving = false;
				EndUpdate();
			}
		}

		static TListBoxStrings() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

		public TListBoxStrings()
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliantAttribute(false)]
		protected internal class TListBoxStringsMeta : TStrings.hb
		{
			public static TListBoxStrings.TListBoxStringsMeta ListBoxStringsMeta;
			// a reference to a singleton of TListBoxStrings
			public TListBoxStringsMeta()
			{
				FInstanceTypeHandle = typeof(TListBoxStrings).TypeHandle;
				FClassParent = TStrings.hb.afj;
			}
			static TListBoxStringsMeta()
			{
				ListBoxStringsMeta = new TListBoxStrings.TListBoxStringsMeta();
				RuntimeHelpers.RunClassConstructor(typeof(TListBoxStrings).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307()
			{
				return new TListBoxStrings();
			}
		} // TListBoxStringsMeta
	} // TListBoxStrings
#endif
	internal sealed class TGCHandleList : System.Collections.Hashtable
	{
		static TGCHandleList() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		public TGCHandleList()
		{
		}
		public TGCHandleList(int capacity) : base(capacity)
		{
		}
		public TGCHandleList(int capacity, float loadFactor) : base(capacity, loadFactor)
		{
		}
		public TGCHandleList(int capacity, float loadFactor, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : base(capacity, loadFactor, hcp, comparer)
		{
		}
		public TGCHandleList(System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : base(hcp, comparer)
		{
		}
		public TGCHandleList(int capacity, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : base(capacity, hcp, comparer)
		{
		}
		public TGCHandleList(System.Collections.IDictionary d) : base(d)
		{
		}
		public TGCHandleList(System.Collections.IDictionary d, float loadFactor) : base(d, loadFactor)
		{
		}
		public TGCHandleList(System.Collections.IDictionary d, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : base(d, hcp, comparer)
		{
		}
		public TGCHandleList(System.Collections.IDictionary d, float loadFactor, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : base(d, loadFactor, hcp, comparer)
		{
		}
		/// <summary>
		/// Every value is cast to GCHandle. Only handles that are non-zero and still allocated are
		/// freed, so an entry freed elsewhere is skipped.
		/// </summary>
		private void FreeHandles()
		{
			System.Runtime.InteropServices.GCHandle LHandle;
			System.Collections.IEnumerator enumerator = Values.GetEnumerator();
			while (enumerator.MoveNext())
			{
				LHandle = (System.Runtime.InteropServices.GCHandle)enumerator.Current;
				if ((IntPtr)LHandle != IntPtr.Zero && LHandle.IsAllocated)
					LHandle.Free();
			}
		}
		public override void Clear()
		{
			// The handles are freed before base.Clear, because the values are no longer reachable
			// once the table is emptied.
			FreeHandles();
			base.Clear();
		}
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliantAttribute(false)]
		protected internal class TGCHandleListMeta : Elrevia.Delphi.ClassReference
		{
			public static Elrevia.Vcl.StdCtrls.TGCHandleList.TGCHandleListMeta GCHandleListMeta; // a reference to a singleton of TGCHandleList
			/// <summary>
			/// Unlike the control metas, no FClassParent is set here.
			/// </summary>
			public TGCHandleListMeta() => FInstanceTypeHandle = typeof(Elrevia.Vcl.StdCtrls.TGCHandleList).TypeHandle;
			static TGCHandleListMeta()
			{
				// The singleton is created before the table's class constructor is forced to run.
				GCHandleListMeta = new Elrevia.Vcl.StdCtrls.TGCHandleList.TGCHandleListMeta();
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.TGCHandleList).TypeHandle);
			}
			/// <summary>
			/// Each overload forwards its arguments unchanged to the matching TGCHandleList
			/// constructor.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307()
			{
				return new TGCHandleList();
			}
			public virtual object __n44d8890f883820620ec58307(int capacity)
			{
				return new TGCHandleList(capacity);
			}
			public virtual object __n44d8890f883820620ec58307(int capacity, float loadFactor)
			{
				return new TGCHandleList(capacity, loadFactor);
			}
			public virtual object __n44d8890f883820620ec58307(int capacity, float loadFactor, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer)
			{
				return new TGCHandleList(capacity, loadFactor, hcp, comparer);
			}
			public virtual object __n44d8890f883820620ec58307(System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer)
			{
				return new TGCHandleList(hcp, comparer);
			}
			public virtual object __n44d8890f883820620ec58307(int capacity, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer)
			{
				return new TGCHandleList(capacity, hcp, comparer);
			}
			public virtual object __n44d8890f883820620ec58307(System.Collections.IDictionary d)
			{
				return new TGCHandleList(d);
			}
			public virtual object __n44d8890f883820620ec58307(System.Collections.IDictionary d, float loadFactor)
			{
				return new TGCHandleList(d, loadFactor);
			}
			public virtual object __n44d8890f883820620ec58307(System.Collections.IDictionary d, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer)
			{
				return new TGCHandleList(d, hcp, comparer);
			}
			public virtual object __n44d8890f883820620ec58307(System.Collections.IDictionary d, float loadFactor, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer)
			{
				return new TGCHandleList(d, loadFactor, hcp, comparer);
			}
		} // TGCHandleListMeta
	}; // TGCHandleList
}
