/*
 * Models the sections of a header control and the collection that holds them. Each THeaderSection
 * keeps its own text, width limits, alignment, style, image and bidirectional mode, and reports
 * every visible change to its owning THeaderSections. THeaderSections hands those reports to its
 * TCustomHeaderControl, either for one section or for all of them. The control also serves as the
 * owner from which sections inherit their bidirectional mode. The nested class types let the
 * collection create its items through a single shared instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public class THeaderSection : TCollectionItem
	{
		internal string FText;
		/// <summary>
		/// Width starts at 50 and stays within FMinWidth..FMaxWidth, whose outer range is 0..10000.
		/// </summary>
		internal int FWidth = 50;
		internal int FMinWidth = 0;
		internal int FMaxWidth = 10000;
		internal TAlignment FAlignment;
		internal THeaderSectionStyle FStyle;
		internal bool FAutoSize = false;
		internal bool FAllowClick = true;
		/// <summary>
		/// -1 is the starting value for a section with no image.
		/// </summary>
		internal int FImageIndex = -1;
		internal TBiDiMode FBiDiMode;
		internal bool FParentBiDiMode = true;
		/// <summary>
		/// Left is the sum of the widths of all earlier sections in the collection. For widths 50,
		/// 80 and 30, section 2 gets 130, and its Right is 160. The cost grows with the section's
		/// position.
		/// </summary>
		internal int GetLeft(){int Result;
		int I, Temp;
		Result = 0;
		Temp = Index - 1;
		for (I = 0; I <= Temp; I++) Result += ((THeaderSections)( Collection))[I].Width;
		return Result;
		}
		internal int GetRight(){int Result;
		Result = Left + Width;
		return Result;
		}
		internal bool IsBiDiModeStored(){bool Result;
		Result = !FParentBiDiMode;
		return Result;
		}
		internal void SetAlignment(TAlignment Value){if (FAlignment != Value)
	{
		FAlignment = Value;
		Changed(false);
		}
		}
		/// <summary>
		/// AutoSize does not call Changed; it asks the header control, when one is attached, to
		/// recompute its size.
		/// </summary>
		internal void SetAutoSize(bool Value){if (Value != FAutoSize)
	{
		FAutoSize = Value;
		if (((THeaderSections)( Collection)).FHeaderControl != null) ((TWinControl)( ((THeaderSections)( Collection)).FHeaderControl)).AdjustSize();
		}
		}
		/// <summary>
		/// Setting a mode directly stops the section following its parent.
		/// </summary>
		internal void SetBiDiMode(TBiDiMode Value){if (Value != FBiDiMode)
	{
		FBiDiMode = Value;
		FParentBiDiMode = false;
		Changed(false);
		}
		}
		/// <summary>
		/// The new maximum is kept between the current minimum and 10000, and the width is then
		/// clamped again. With MinWidth 20, a MaxWidth of 10 becomes 20, and a width of 50 drops to
		/// 20.
		/// </summary>
		internal void SetMaxWidth(int Value){if (Value < FMinWidth) Value = FMinWidth;
		if (Value > 10000) Value = 10000;
		FMaxWidth = Value;
		SetWidth(FWidth);
		}
		/// <summary>
		/// Mirrors SetMaxWidth: the minimum is held within 0..FMaxWidth, and the width is then
		/// clamped again.
		/// </summary>
		internal void SetMinWidth(int Value){if (Value < 0) Value = 0;
		if (Value > FMaxWidth) Value = FMaxWidth;
		FMinWidth = Value;
		SetWidth(FWidth);
		}
		internal void SetParentBiDiMode(bool Value){if (FParentBiDiMode != Value)
	{
		FParentBiDiMode = Value;
		ParentBiDiModeChanged();
		}
		}
		internal void SetStyle(THeaderSectionStyle Value){if (FStyle != Value)
	{
		FStyle = Value;
		Changed(false);
		}
		}
		internal void SetText(  [In] string Value){if (Elrevia.Delphi.Units.System.WStrCmp(FText, Value) != 0)
	{
		FText = Value;
		Changed(false);
		}
		}
		/// <summary>
		/// Out-of-range widths are clamped rather than rejected. Only an actual change notifies the
		/// collection. A section that is not in a collection stores the width silently.
		/// </summary>
		internal void SetWidth(int Value){if (Value < FMinWidth) Value = FMinWidth;
		if (Value > FMaxWidth) Value = FMaxWidth;
		if (FWidth != Value)
	{
		FWidth = Value;
		// Any section but the last passes true, because changing its width moves every section to
		// its right. The last section reports only itself.
		if (Collection != null) Changed(Index < Collection.Count - 1);
		}
		}
		internal void SetImageIndex([In, TImageIndex] int Value){if (Value != FImageIndex)
	{
		FImageIndex = Value;
		Changed(false);
		}
		}
		/// <summary>
		/// Untitled sections fall back to the inherited display name.
		/// </summary>
		protected internal override string GetDisplayName(){string Result;
		Result = Text;
		if (Elrevia.Delphi.Units.System.WStrCmp(Result, "") == 0) Result = base.GetDisplayName();
		return Result;
		}
		/// <summary>
		/// A new section inherits the header control's bidirectional mode straight away.
		/// </summary>
		public THeaderSection(TCollection Collection) : base (Collection)
		{
		ParentBiDiModeChanged();
		}
		/// <summary>
		/// Values are copied through the property setters, so clamping and change notifications
		/// apply as they are copied.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is THeaderSection)
		{
			Text = ((THeaderSection)( Source)).Text;
			Width = ((THeaderSection)( Source)).Width;
			MinWidth = ((THeaderSection)( Source)).MinWidth;
			MaxWidth = ((THeaderSection)( Source)).MaxWidth;
			Alignment = ((THeaderSection)( Source)).Alignment;
			Style = ((THeaderSection)( Source)).Style;
			AllowClick = ((THeaderSection)( Source)).AllowClick;
			ImageIndex = ((THeaderSection)( Source)).ImageIndex;
			}
		else
		{
			base.Assign(Source);
		}
		}
		/// <summary>
		/// The BiDiMode setter clears FParentBiDiMode, so the flag is set back to true afterwards;
		/// otherwise the section would stop following later changes. The owner is the collection's
		/// header control, taken from THeaderSections.GetOwner.
		/// </summary>
		public void ParentBiDiModeChanged()
		{
			if (FParentBiDiMode && (GetOwner() != null))
		{
			BiDiMode = ((THeaderSections)( GetOwner())).FHeaderControl.BiDiMode;
			FParentBiDiMode = true;
			}
		}
		public bool UseRightToLeftAlignment(){bool Result;
		// Alignment is mirrored only for a Middle East locale with a mode of exactly
		// bdRightToLeft.
		Result = Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && (BiDiMode == TBiDiMode.bdRightToLeft);
		return Result;
		}
		public bool UseRightToLeftReading(){bool Result;
		// Reading order flips for any mode other than bdLeftToRight, as long as the locale is
		// Middle East.
		Result = Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && (BiDiMode != TBiDiMode.bdLeftToRight);
		return Result;
		}
		[System.ComponentModel.Browsable(false)]
		public int Left
		{
			get
			{
				int Result = default(int);
				Result = GetLeft();
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int Right
		{
			get
			{
				int Result = default(int);
				Result = GetRight();
				return Result;
			}
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public TAlignment Alignment
		{
			get
			{
				TAlignment Result = default(TAlignment);
				Result = FAlignment;
				return Result;
			}
			set
			{
				SetAlignment(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)-1)]
		public bool AllowClick
		{
			get { 
				return FAllowClick;
			 }
			set { 
				FAllowClick = value;
			 }
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public bool AutoSize
		{
			get
			{
				bool Result = default(bool);
				Result = FAutoSize;
				return Result;
			}
			set
			{
				SetAutoSize(value);
			}
		}
		public TBiDiMode BiDiMode
		{
			get
			{
				TBiDiMode Result = default(TBiDiMode);
				Result = FBiDiMode;
				return Result;
			}
			set
			{
				SetBiDiMode(value);
			}
		}
		/// <summary>
		/// BiDiMode is streamed only when the section does not inherit it from the control.
		/// </summary>
		public bool stored_BiDiMode()
		{
			bool Result = default(bool);
			Result = IsBiDiModeStored();
			return Result;
		}
		[System.ComponentModel.Browsable(true)][TImageIndex]
		public int ImageIndex
		{
			[return: TImageIndex]
			get
			{
				int Result = default(int);
				Result = FImageIndex;
				return Result;
			}
			[param: In][param: TImageIndex]
			set
			{
				SetImageIndex(value);
			}
		}
		[System.ComponentModel.DefaultValue(10000)][System.ComponentModel.Browsable(true)]
		public int MaxWidth
		{
			get
			{
				int Result = default(int);
				Result = FMaxWidth;
				return Result;
			}
			set
			{
				SetMaxWidth(value);
			}
		}
		[System.ComponentModel.DefaultValue(0)][System.ComponentModel.Browsable(true)]
		public int MinWidth
		{
			get
			{
				int Result = default(int);
				Result = FMinWidth;
				return Result;
			}
			set
			{
				SetMinWidth(value);
			}
		}
		[System.ComponentModel.DefaultValue((short)-1)][System.ComponentModel.Browsable(true)]
		public bool ParentBiDiMode
		{
			get
			{
				bool Result = default(bool);
				Result = FParentBiDiMode;
				return Result;
			}
			set
			{
				SetParentBiDiMode(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public THeaderSectionStyle Style
		{
			get
			{
				THeaderSectionStyle Result = default(THeaderSectionStyle);
				Result = FStyle;
				return Result;
			}
			set
			{
				SetStyle(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public string Text
		{
			get
			{
				string Result = default(string);
				Result = FText;
				return Result;
			}
			[param: In]
			set
			{
				SetText(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public int Width
		{
			get
			{
				int Result = default(int);
				Result = FWidth;
				return Result;
			}
			set
			{
				SetWidth(value);
			}
		}
		/// <summary>
		/// Runs the unit's class constructor before this type is first used.
		/// </summary>
		static THeaderSection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
		[ComVisible(false), CLSCompliant(false)]
		public class HeaderSectionClass : TCollectionItem.lj
		{
			/// <summary>
			/// The shared instance is created once by the static constructor. THeaderSections
			/// passes it to its base constructor to tell the collection what kind of item to build.
			/// </summary>
			public static THeaderSection.HeaderSectionClass Instance;
			public HeaderSectionClass()
			{
				FInstanceTypeHandle = typeof(THeaderSection).TypeHandle;
				FClassParent = TCollectionItem.lj.bmf;
			}
			static HeaderSectionClass()
			{
				Instance = new THeaderSection.HeaderSectionClass();
				RuntimeHelpers.RunClassConstructor(typeof(THeaderSection).TypeHandle);
			}
			/// <summary>
			/// Builds a new section for the given collection.
			/// </summary>
			public override object __n44d8890f883820620ec58307(TCollection Collection)
			{
				object Result = new THeaderSection(Collection);
				return Result;
			}
		}
	}
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public class THeaderSections : TCollection
	{
		/// <summary>
		/// Set once by the constructor. It is the target of every update notification and the
		/// source of inherited bidirectional mode.
		/// </summary>
		internal TCustomHeaderControl FHeaderControl;
		internal THeaderSection GetItem(int Index){THeaderSection Result;
		Result = ((THeaderSection)(  base.GetItem(Index)));
		return Result;
		}
		internal void SetItem(int Index, THeaderSection Value){base.SetItem(Index, (TCollectionItem)Value);
		}
		[System.Runtime.CompilerServices.IndexerName("Items")][System.ComponentModel.Browsable(false)]
		public THeaderSection this[int Index]
		{
			get
			{
				THeaderSection Result = default(THeaderSection);
				Result = GetItem(Index);
				return Result;
			}
			set
			{
				SetItem(Index, value);
			}
		}
		protected internal override MarshalByRefObject GetOwner()
		{
			MarshalByRefObject Result = default(MarshalByRefObject);
			Result = FHeaderControl;
			return Result;
		}
		/// <summary>
		/// A null item means every section must be redrawn, as after a width change that shifts
		/// later sections. Otherwise only the section at that item's index is updated.
		/// </summary>
		protected internal override void Update(TCollectionItem Item)
		{
			if (Item != null) FHeaderControl.UpdateSection(Item.Index);
			else FHeaderControl.UpdateSections();
		}
		public THeaderSections(TCustomHeaderControl HeaderControl) : base (THeaderSection.HeaderSectionClass.Instance)
		{
			FHeaderControl = HeaderControl;
		}
		/// <summary>
		/// Index -1 is out of range, so the new section stays wherever CreateSection placed it.
		/// </summary>
		public THeaderSection Add()
		{
			THeaderSection Result;
			Result = AddItem(null, -1);
			return Result;
		}
		public THeaderSection AddItem(THeaderSection Item, int Index)
		{
			THeaderSection Result;
			THeaderSections _this = this;
			// With no item given, the header control creates the section, and it is moved to
			// Index when Index is in range.
			if (Item == null)
		{
			Result = FHeaderControl.CreateSection();
			if (Index >= 0 && Index < Count) Result.Index = Index;
			}
			else
		{
			Result = Item;
			if (Item != null)
			{
				Result.Collection = _this;
				// An out-of-range index puts an adopted item in the last slot.
				if (Index < 0 || Index >= Count) Index = Count - 1;
				Result.Index = Index;
			}
			}
			return Result;
		}
		/// <summary>
		/// Like Add, but the new section is moved to Index when that index is valid. With 3
		/// sections, Insert(1) places the new section second.
		/// </summary>
		public THeaderSection Insert(int Index)
		{
			THeaderSection Result;
			Result = AddItem(null, Index);
			return Result;
		}
		/// <summary>
		/// Runs the unit's class constructor before this type is first used.
		/// </summary>
		static THeaderSections()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
		[ComVisible(false), CLSCompliant(false)]
		public class HeaderSectionsClass : TCollection.li
		{
			public static THeaderSections.HeaderSectionsClass Instance;
			public HeaderSectionsClass()
			{
				FInstanceTypeHandle = typeof(THeaderSections).TypeHandle;
				FClassParent = TCollection.li.bme;
			}
			static HeaderSectionsClass()
			{
				Instance = new THeaderSections.HeaderSectionsClass();
				RuntimeHelpers.RunClassConstructor(typeof(THeaderSections).TypeHandle);
			}
			/// <summary>
			/// Builds a section collection bound to the given header control.
			/// </summary>
			public override object __n44d8890f883820620ec58307(TCustomHeaderControl HeaderControl)
			{
				object Result = new THeaderSections(HeaderControl);
				return Result;
			}
		}
	}
}
