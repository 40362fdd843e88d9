/*
 * Adapts an extended combo box's items to three roles: a COM string enumerator over item captions,
 * an action link that adds items to the combo box, and a string list whose operations are all
 * forwarded to a TComboExItems collection. TComboBoxExStrings owns that collection. It creates it
 * in its constructor from the class references returned by GetItemsClass and GetItemClass, and
 * frees it in Dispose. An enumerator only reads the collection and keeps its own position. Each
 * nested class-info type builds a shared instance in its static constructor and then forces its
 * owning class's static constructor, and each of the three main classes forces the ComCtrls one.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.ComponentModel;


namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	internal class TComboBoxExEnumerator : IEnumString
{
	/// <summary>
	/// The collection that GetString and GetCount read. A clone receives this same reference.
	/// </summary>
	internal TComboExItems FItems;
	/// <summary>
	/// Zero-based index of the next caption to hand out. Next and Skip advance it, and Reset sets
	/// it back to 0.
	/// </summary>
	internal int FCurrentIndex;
	/// <summary>
	/// Builds a second enumerator over the same items, starting at this one's position, so the two
	/// then advance independently. It always returns S_OK.
	/// </summary>
	internal int Clone([In] out IEnumString enm)
	{
		int result;
		TComboBoxExEnumerator Enumerator;
		Enumerator = new TComboBoxExEnumerator(FItems);
		enm = Enumerator;
		Enumerator.FCurrentIndex = FCurrentIndex;
		result = 0;
		return result;
	}
	int IEnumString.Clone ([In] out IEnumString enm)
	{
		return Clone(out enm);
	}

	/// <summary>
	/// Copies up to celt captions into rgelt from the current position, advancing by one per
	/// caption. For example, with 5 items, position 3 and celt 4, it fetches items 3 and 4, sets
	/// pceltFetched to 2 and returns S_FALSE.
	/// </summary>
	internal int Next(int celt, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0, ArraySubType=UnmanagedType.LPWStr), Out] String[] rgelt, [Out] out int pceltFetched)
	{
		int result;
		int I;
		int C;
		I = 0;
		// The count is read once, so the loop bound does not change while captions are copied.
		C = GetCount();
		while ((I < celt) && (FCurrentIndex < C))
		{
			rgelt[I] = GetString(FCurrentIndex);
			I++;
			FCurrentIndex++;
		}
		pceltFetched = I;
		// S_OK only when the full request was met. A celt of 0 fetches nothing and still returns
		// 0.
		if (I == celt)
		  result = 0;
		else
		  result = 1;
		return result;
	}
	int IEnumString.Next (int celt, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0, ArraySubType=UnmanagedType.LPWStr), Out] String[] rgelt, [Out] out int pceltFetched)
	{
		return Next(celt, rgelt, out pceltFetched);
	}

	internal int Reset()
	{
		int result;
		FCurrentIndex = 0;
		result = 0;
		return result;
	}
	int IEnumString.Reset ()
	{
		return Reset();
	}

	internal int Skip(int celt)
	{
		int result;
		int C;
		C = GetCount();
		// Skipping past the end stops the position at the end and returns S_FALSE instead of
		// leaving it out of range. Example: 3 items, position 1, Skip(3) stops at 3 and returns
		// 1.
		FCurrentIndex += celt;
		if (FCurrentIndex <= C)
		  result = 0;
		else
		{
			FCurrentIndex = C;
			result = 1;
		}
		return result;
	}
	int IEnumString.Skip (int celt)
	{
		return Skip(celt);
	}

	/// <summary>
	/// Index is not range-checked here; Next only passes positions below the count it read.
	/// </summary>
	internal String GetString(int Index)
	{
		String result;
		result = FItems[Index].Caption;
		return result;
	}

	internal int GetCount()
	{
		int result;
		result = FItems.Count;
		return result;
	}

	public TComboBoxExEnumerator(TComboExItems Items) 
	{
		FItems = Items;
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


	/// <summary>
	/// These class-level queries take the class-info object as Self and forward to TObjectHelper.
	/// </summary>
	[TMethod(TMethodImplementationFlags.AllRuntimeFlags)]
	public static string ClassName(EnumeratorClassInfo Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	[TMethod(TMethodImplementationFlags.AllRuntimeFlags)]
	public static bool ClassNameIs(EnumeratorClassInfo Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[TMethod(TMethodImplementationFlags.AllRuntimeFlags)]
	[return: TAliasType(typeof(ClassReference))]
	public static ClassReference ClassParent(EnumeratorClassInfo Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	[TMethod(TMethodImplementationFlags.AllRuntimeFlags)]
	public static Type ClassInfo(EnumeratorClassInfo Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	[TMethod(TMethodImplementationFlags.AllRuntimeFlags)]
	public static bool InheritsFrom(EnumeratorClassInfo Self, ClassReference AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	[TMethod(TMethodImplementationFlags.AllRuntimeFlags)]
	public static System.Reflection.MemberInfo MethodAddress(EnumeratorClassInfo Self, [In] String AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	[TMethod(TMethodImplementationFlags.AllRuntimeFlags)]
	public static string MethodName(EnumeratorClassInfo Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] String AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref Object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}


	/// <summary>
	/// Referencing this type first runs the ComCtrls static constructor.
	/// </summary>
	static TComboBoxExEnumerator() 
	{
		RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
	}

	[ComVisible(false), CLSCompliant(false)]
	protected internal class EnumeratorClassInfo : ClassReference
	{
		public static EnumeratorClassInfo SharedInstance;

		public EnumeratorClassInfo() 
		{
			FInstanceTypeHandle = typeof(TComboBoxExEnumerator).TypeHandle;
		}

		static EnumeratorClassInfo()
		{
			// The shared instance is assigned before the enumerator's static constructor is
			// forced.
			SharedInstance = new EnumeratorClassInfo();
			RuntimeHelpers.RunClassConstructor(typeof(TComboBoxExEnumerator).TypeHandle);
		}
		
		public virtual object CreateInstance(TComboExItems Items)
		{
			object result = new TComboBoxExEnumerator(Items);
			return result;
		}
	}

}

	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public class TComboBoxExActionLink : TListActionLink 
{
	/// <summary>
	/// Adds the item to the client's ItemsEx, using ImageIndex as both the normal and the selected
	/// image, with overlay and indent set to -1. FClient must be a TCustomComboBoxEx or the cast
	/// throws.
	/// </summary>
	protected internal override void AddItem(TListControlItem AnItem)
	{
		TCustomComboBoxEx ComboBoxEx;
		ComboBoxEx = (TCustomComboBoxEx) FClient;
		ComboBoxEx.ItemsEx.AddItem(AnItem.Caption, AnItem.ImageIndex, AnItem.ImageIndex, -1, -1, AnItem.Data);
	}

	/// <summary>
	/// Same mapping as the overload above, but built from separate caption, image and data values.
	/// </summary>
	protected internal override void AddItem(String ACaption, int AImageIndex, object DataPtr)
	{
		TCustomComboBoxEx ComboBoxEx;
		ComboBoxEx = (TCustomComboBoxEx) FClient;
		ComboBoxEx.ItemsEx.AddItem(ACaption, AImageIndex, AImageIndex, -1, -1, DataPtr);
	}
	
	static TComboBoxExActionLink()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
	}

	public TComboBoxExActionLink(object AClient) : base (AClient)
	{
	}

	[ComVisible(false), CLSCompliant(false)]
	public class ActionLinkClassInfo : ListActionLinkClassInfo
	{
		public static ActionLinkClassInfo SharedInstance;

		public ActionLinkClassInfo() 
		{
			FInstanceTypeHandle = typeof(TComboBoxExActionLink).TypeHandle;
			// Links this class info to its parent class-info object.
			FClassParent = ListActionLinkClassInfo.bbb;
		}

		static ActionLinkClassInfo()
		{
			SharedInstance = new ActionLinkClassInfo();
			RuntimeHelpers.RunClassConstructor(typeof(TComboBoxExActionLink).TypeHandle);
		}
		
		public override object CreateInstance(object AClient)
		{
			object result = new TComboBoxExActionLink(AClient);
			return result;
		}
	}

}

	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public class TComboBoxExStrings : TCustomComboBoxStrings 
{
	/// <summary>
	/// The owned item collection. It is created in the constructor, released in Dispose, and read
	/// or written by every string operation.
	/// </summary>
	internal TComboExItems FItems;

	internal TListItemsSortType GetSortType()
	{
		TListItemsSortType result;
		result = FItems.SortType;
		return result;
	}

	internal void SetItems([In] TComboExItems Value)
	{
		// Assigns Value into the owned collection rather than replacing the field, so the
		// collection created for this owner stays in place.
		FItems.Assign(Value);
	}

	internal void SetSortType([In] TListItemsSortType Value)
	{
		FItems.SortType = Value;
	}

	[return: TAliasType(typeof(TComboExItemsClass))]
	protected internal virtual TComboExItems.ComboExItemsClassInfo GetItemsClass()
	{
		TComboExItems.ComboExItemsClassInfo result;
		result = TComboExItems.ComboExItemsClassInfo.bbp;
		return result;
	}

	[return: TAliasType(typeof(TComboExItemClass))]
	protected internal virtual TComboExItem.ComboExItemClassInfo GetItemClass()
	{
		TComboExItem.ComboExItemClassInfo result;
		result = TComboExItem.ComboExItemClassInfo.bbq;
		return result;
	}
	
	/// <summary>
	/// Stores the object in the item's Data rather than in a separate list.
	/// </summary>
	protected internal override void PutObject(int Index, object AObject)
	{
		FItems[Index].Data = AObject;
	}

	/// <summary>
	/// Acts only once the window handle exists. It sends message 11 with 1 when leaving update mode
	/// and 0 when entering it, and repaints the combo box on leaving.
	/// </summary>
	protected internal override void SetUpdateState(bool Updating)
	{
		if (ComboBox.HandleAllocated())
		{
			ComCtrls.SendMessage(ComboBox.Handle, 11, Convert.ToInt32(!Updating), 0);
			if (!Updating)
				ComboBox.Refresh();
		}
	}

	public TComboBoxExStrings(TCustomComboBoxEx Owner) 
	{
		// The created object is cast with as, so FItems would be null if the factory returned
		// something other than a TComboExItems.
		FItems = GetItemsClass().__n44d8890f883820620ec58307((MarshalByRefObject) Owner, (TCollectionItem.hd) GetItemClass()) as TComboExItems;
	}

	/// <summary>
	/// Disposed_ makes a second call do nothing. FreeAndNil works on a local variable, so its
	/// result is copied back into FItems before the base Dispose runs.
	/// </summary>
	public override void Dispose()
	{
		if (!Disposed_)
		{
			object o = FItems;
			SysUtils.FreeAndNil(ref o);
			FItems = o as TComboExItems;
			base.Dispose();
			Disposed_ = true;
		}
	}

	public override int Add([In] String S)
	{
		int result;
		TComboExItem I;
		// The new item's Index is read after its caption is set and returned as the list position.
		I = FItems.Add();
		I.Caption = S;
		result = I.Index;
		return result;
	}

	public TComboExItem AddItem([In] String Caption, [In] int ImageIndex, [In] int SelectedImageIndex, [In] int OverlayImageIndex, [In] int Indent, object Data)
	{
		TComboExItem result;
		result = FItems.AddItem(Caption, ImageIndex, SelectedImageIndex, OverlayImageIndex, Indent, Data);
		return result;
	}

	public override int AddObject([In] String S, object AObject)
	{
		int result;
		TComboExItem I;
		I = FItems.Add();
		I.Caption = S;
		I.Data = AObject;
		result = I.Index;
		return result;
	}

	public override void Clear()
	{
		// The finally block makes EndUpdate run even if Clear or the message throws, so update
		// calls stay paired.
		FItems.BeginUpdate();
		try
		{
			FItems.Clear();
			if (ComboBox.HandleAllocated())
			{
				// Sent only when a handle exists, in addition to clearing the collection.
				ComboBox.Perform(45107, 0, 0);
			}
		}
		finally
		{
			FItems.EndUpdate();
		}
	}

	public override void Delete(int Index)
	{
		FItems.Delete(Index);
	}

	/// <summary>
	/// Swaps caption, image, selected-image and overlay-image indexes between the two positions.
	/// Other item fields, such as Data and Indent, stay where they are.
	/// </summary>
	public override void Exchange(int Index1, int Index2)
	{
		int I;
		String S;
		S = ItemsEx[Index2].Caption;
		ItemsEx[Index2].Caption = ItemsEx[Index1].Caption;
		ItemsEx[Index1].Caption = S;
		I = ItemsEx[Index2].ImageIndex;
		ItemsEx[Index2].ImageIndex = ItemsEx[Index1].ImageIndex;
		ItemsEx[Index1].ImageIndex = I;
		I = ((TComboExItem) ItemsEx[Index2]).SelectedImageIndex;
		((TComboExItem) ItemsEx[Index2]).SelectedImageIndex = ((TComboExItem) ItemsEx[Index1]).SelectedImageIndex;
		((TComboExItem) ItemsEx[Index1]).SelectedImageIndex = I;
		I = ((TComboExItem) ItemsEx[Index2]).OverlayImageIndex;
		((TComboExItem) ItemsEx[Index2]).OverlayImageIndex = ((TComboExItem) ItemsEx[Index1]).OverlayImageIndex;
		((TComboExItem) ItemsEx[Index1]).OverlayImageIndex = I;
	}

	public override String Get(int Index)
	{
		String result;
		result = FItems[Index].Caption;
		return result;
	}

	/// <summary>
	/// Reports the current item count, the same value as GetCount.
	/// </summary>
	public override int GetCapacity()
	{
		int result;
		result = FItems.Count;
		return result;
	}

	public override int GetCount()
	{
		int result;
		result = FItems.Count;
		return result;
	}

	public override object GetObject(int Index)
	{
		object result;
		result = FItems[Index].Data;
		return result;
	}

	/// <summary>
	/// A linear scan from index 0 comparing captions with string.Compare, ignoring case, that
	/// returns the first match or -1. The do-while runs only when the list is non-empty. For
	/// example, captions "a", "B", "b" searched for "b" return 1.
	/// </summary>
	public override int IndexOf([In] String S)
	{
		int result;
		int I;
		int LS;
		int H;
		String FItem;
		result = -1;
		LS = 0;
		H = FItems.Count - 1;
		if (LS <= H) do
		{
			FItem = FItems[LS].Caption;
			I = string.Compare(FItem, S, true);
			if (I == 0)
			{
				result = LS;
				break;
			};
			LS++;
		} while (LS != H+1);
		return result;
	}

	/// <summary>
	/// There is no name=value split; this is a plain caption search.
	/// </summary>
	public override int IndexOfName([In] String Name)
	{
		int result;
		result = IndexOf(Name);
		return result;
	}

	/// <summary>
	/// The collection creates the item at Index, and only its caption is set.
	/// </summary>
	public override void Insert(int Index, [In] String S)
	{
		TComboExItem I;
		I = FItems.Insert(Index);
		I.Caption = S;
	}

	public override void Move(int CurIndex, int NewIndex)
	{
		// Moves the item by assigning NewIndex to its Index property.
		FItems[CurIndex].Index = NewIndex;
	}
	
	[BrowsableAttribute(false)]
	public TListItemsSortType SortType
	{
		get
		{
			TListItemsSortType result;
			result = GetSortType();
			return result;
		}
		[param: In]
		set
		{
			SetSortType(value);
		}
	}
		
	[BrowsableAttribute(false)]
	public TComboExItems ItemsEx
	{
		get
		{
			TComboExItems result;
			result = FItems;
			return result;
		}
		[param: In]
		set
		{
			SetItems(value);
		}
	}
	
	static TComboBoxExStrings()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
	}

	[ComVisible(false), CLSCompliant(false)]
	public class StringsClassInfo : CustomComboBoxStringsClassInfo
	{
		public static StringsClassInfo SharedInstance;

		public StringsClassInfo() 
		{
			FInstanceTypeHandle = typeof(TComboBoxExStrings).TypeHandle;
			// Links this class info to its parent class-info object.
			FClassParent = CustomComboBoxStringsClassInfo.bbm;
		}

		static StringsClassInfo()
		{
			SharedInstance = new StringsClassInfo();
			RuntimeHelpers.RunClassConstructor(typeof(TComboBoxExStrings).TypeHandle);
		}
		
		public override object CreateInstance(TCustomComboBoxEx Owner)
		{
			object result = new TComboBoxExStrings(Owner);
			return result;
		}
	}

}

	/// <summary>
	/// Alias for a class reference to TComboExItems. GetOriginalType returns the class-info type it
	/// stands for, which is also what GetItemsClass returns.
	/// </summary>
	[TClassRef(typeof(TComboExItems))]
	[TAlias(typeof(TComboExItems.ComboExItemsClassInfo))]
	public class TComboExItemsClass : TAliasTypeBase 
{

	public TComboExItemsClass() 
	{
	}

	public Type GetOriginalType()
	{
		Type result;
		result = typeof(TComboExItems.ComboExItemsClassInfo);
		return result;
	}
}


	/// <summary>
	/// Alias for a class reference to TComboExItem, mapped to the class-info type that GetItemClass
	/// returns.
	/// </summary>
	[TClassRef(typeof(TComboExItem))]
	[TAlias(typeof(TComboExItem.ComboExItemClassInfo))]
	public class TComboExItemClass : TAliasTypeBase 
{

	public TComboExItemClass() 
	{
	}

	public Type GetOriginalType()
	{
		Type result;
		result = typeof(TComboExItem.ComboExItemClassInfo);
		return result;
	}
}


}
