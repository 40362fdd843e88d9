/*
 * Models one column section of a header control as a collection item: text, width limits,
 * alignment, style, image and bidirectional mode. Every setter that changes a visible value calls
 * Changed, which the owning THeaderSections turns into a redraw of one section or of all of them.
 * Width is kept within MinWidth and MaxWidth. A section's Left is derived from the widths of the
 * sections before it, so a width change moves every later section. BiDiMode follows the header
 * control while ParentBiDiMode is true, and setting BiDiMode directly ends that link.
 */
namespace Elrevia.Vcl.ComCtrls
{

	using System.ComponentModel;

	using Elrevia.Vcl.Classes;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.ImgList;
	using Elrevia.Vcl.SysUtils;

	public class THeaderSection : TCollectionItem
	{
		internal string FText;
		/// <summary>
		/// Starting limits are a width of 50 within a range of 0 to 10000; SetMinWidth and
		/// SetMaxWidth keep that range ordered.
		/// </summary>
		internal int FWidth = 50;
		internal int FMinWidth;
		internal int FMaxWidth = 10000;
		internal TAlignment FAlignment;
		internal THeaderSectionStyle FStyle;
		internal bool FAutoSize;
		internal bool FAllowClick = true;
		internal int FImageIndex = -1;
		internal bool FParentBiDiMode = true;
		internal TBiDiMode FBiDiMode;
		/// <summary>
		/// Sums the widths of all sections before this one, so the cost grows with Index; with
		/// earlier widths 50 and 80, the third section's Left is 130.
		/// </summary>
		internal int GetLeft()
		{
			int Result = 0;
			for (int i = 0; i < this.Index; i++)
				Result += ((global::Elrevia.Vcl.ComCtrls.THeaderSections) this.Collection)[i].Width;
			return Result;
		}
		
		/// <summary>
		/// Right is Left plus Width, so it also walks every earlier section.
		/// </summary>
		internal int GetRight()
		{
			int Result = this.Left + this.Width;
			return Result;
		}
		/// <summary>
		/// BiDiMode needs storing only when it is set on the section itself rather than taken from
		/// the header control.
		/// </summary>
		internal bool IsBiDiModeStored()
		{
			return !this.FParentBiDiMode;
		}
		internal void SetAlignment(TAlignment Value)
		{
			if (this.FAlignment != Value)
			{
				this.FAlignment = Value;
				this.Changed(false);
			}
		}
		
		/// <summary>
		/// AutoSize does not call Changed; instead it asks the header control, when there is one,
		/// to recompute its size.
		/// </summary>
		internal void SetAutoSize(bool Value)
		{
			if (Value != this.FAutoSize)
			{
				this.FAutoSize = Value;
				if (((global::Elrevia.Vcl.ComCtrls.THeaderSections) this.Collection).FHeaderControl != null) ((global::Elrevia.Vcl.TWinControl) ((global::Elrevia.Vcl.ComCtrls.THeaderSections) this.Collection).FHeaderControl).AdjustSize();
			}
		}
		
		/// <summary>
		/// Any explicit BiDiMode change detaches the section from the header control's mode.
		/// </summary>
		internal void SetBiDiMode(TBiDiMode Value)
		{
			if (Value != this.FBiDiMode)
			{
				this.FBiDiMode = Value;
				this.FParentBiDiMode = false;
				this.Changed(false);
			}
		}
		/// <summary>
		/// Clamps the new maximum to at least MinWidth and at most 10000, then re-applies the
		/// current width so it fits the new range; with MinWidth 20, setting MaxWidth to 10 stores
		/// 20 and a width of 50 drops to 20.
		/// </summary>
		internal void SetMaxWidth(int Value)
		{
			if (Value < this.FMinWidth) Value = this.FMinWidth;
			if (Value > 10000) Value = 10000;
			this.FMaxWidth = Value;
			this.SetWidth(this.FWidth);
		}
		
		/// <summary>
		/// Clamps the new minimum to 0..MaxWidth, then re-applies the width; with width 50, setting
		/// MinWidth to 80 raises the width to 80.
		/// </summary>
		internal void SetMinWidth(int Value)
		{
			if (Value < 0) Value = 0;
			if (Value > this.FMaxWidth) Value = this.FMaxWidth;
			this.FMinWidth = Value;
			this.SetWidth(this.FWidth);
		}
		internal void SetParentBiDiMode(bool Value)
		{
			if (this.FParentBiDiMode != Value)
			{
				this.FParentBiDiMode = Value;
				this.ParentBiDiModeChanged();
			}
		}
		internal void SetStyle(THeaderSectionStyle Value)
		{
			if (this.FStyle != Value)
			{
				this.FStyle = Value;
				this.Changed(false);
			}
		}
		
		/// <summary>
		/// WStrCmp compares the text content, so assigning equal text does not fire Changed.
		/// </summary>
		internal void SetText([System.Runtime.InteropServices.In] string Value)
		{
			if (global::Elrevia.Delphi.System.Unit.WStrCmp(this.FText, Value) != 0)
			{
				this.FText = Value;
				this.Changed(false);
			}
		}
		
		/// <summary>
		/// Width is clamped to MinWidth..MaxWidth before the comparison, so a request that clamps
		/// to the current width changes nothing.
		/// </summary>
		internal void SetWidth(int Value)
		{
			if (Value < this.FMinWidth) Value = this.FMinWidth;
			if (Value > this.FMaxWidth) Value = this.FMaxWidth;
			if (this.FWidth != Value)
			{
				this.FWidth = Value;
				// The argument is true unless this is the last section, because every later
				// section's Left is a sum of earlier widths and shifts with this one; no notice is
				// sent while the section has no collection.
				if (this.Collection != null) this.Changed((this.Index < this.Collection.Count - 1));
			}
		}
		
		internal void SetImageIndex([System.Runtime.InteropServices.In] [TImageIndex] int Value)
		{
			if (Value != this.FImageIndex)
			{
				this.FImageIndex = Value;
				this.Changed(false);
			}
		}
		
		/// <summary>
		/// Class-reference object for THeaderSection: THeaderSections hands its single Instance to
		/// the base collection, and __n44d8890f883820620ec58307 builds a new section for a given
		/// collection.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class TMetaHeaderSection : TCollectionItem.hz
		{
			public static THeaderSection.TMetaHeaderSection Instance;
			
			public TMetaHeaderSection()
			{
				this.FInstanceTypeHandle = typeof(THeaderSection).TypeHandle;
				this.FClassParent = TCollectionItem.hz.azs;
			}
			
			static TMetaHeaderSection()
			{
				THeaderSection.TMetaHeaderSection.Instance = new THeaderSection.TMetaHeaderSection();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THeaderSection).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(global::Elrevia.Vcl.TCollection Collection)
			{
				return new THeaderSection(Collection);
			}
		}
		/// <summary>
		/// Falls back to the base display name when Text is empty.
		/// </summary>
		protected internal override string GetDisplayName()
		{
			string Result = this.Text;
			if (global::Elrevia.Delphi.System.Unit.WStrCmp(Result, "") == 0) Result = base.GetDisplayName();
			return Result;
		}

		/// <summary>
		/// Takes the header control's BiDiMode at creation, if the collection has an owner.
		/// </summary>
		public THeaderSection(TCollection Collection): base(Collection)
		{
			this.ParentBiDiModeChanged();
		}

		/// <summary>
		/// Copies through the property setters, so each differing value is clamped and fires
		/// Changed; Width is copied before MinWidth and MaxWidth, and those setters re-apply the
		/// width afterwards. AutoSize and the BiDi settings are not copied.
		/// </summary>
		public override void Assign(System.MarshalByRefObject Source)
		{
			if (Source is THeaderSection)
			{
				this.Text = ((THeaderSection) Source).Text;
				this.Width = ((THeaderSection) Source).Width;
				this.MinWidth = ((THeaderSection) Source).MinWidth;
				this.MaxWidth = ((THeaderSection) Source).MaxWidth;
				this.Alignment = ((THeaderSection) Source).Alignment;
				this.Style = ((THeaderSection) Source).Style;
				this.AllowClick = ((THeaderSection) Source).AllowClick;
				this.ImageIndex = ((THeaderSection) Source).ImageIndex;
			} else base.Assign(Source);
		}
		/// <summary>
		/// Acts only while the mode is inherited and an owner exists; GetOwner of THeaderSections
		/// returns the header control.
		/// </summary>
		public void ParentBiDiModeChanged()
		{
			if (this.FParentBiDiMode && this.GetOwner() != null)
			{
				this.BiDiMode = ((THeaderSections) this.GetOwner()).FHeaderControl.BiDiMode;
				// The BiDiMode setter clears FParentBiDiMode, so it is set back here to keep
				// following the header control.
				this.FParentBiDiMode = true;
			}
		}
		/// <summary>
		/// Right-to-left alignment needs a Middle East locale and bdRightToLeft, while the
		/// reading-order check below accepts any mode other than bdLeftToRight.
		/// </summary>
		public bool UseRightToLeftAlignment()
		{
			return global::Elrevia.Vcl.SysUtils.Unit.SysLocale.MiddleEast && this.BiDiMode == TBiDiMode.bdRightToLeft;
		}
		public bool UseRightToLeftReading()
		{
			return global::Elrevia.Vcl.SysUtils.Unit.SysLocale.MiddleEast && this.BiDiMode != TBiDiMode.bdLeftToRight;
		}
		
		[Browsable(false)]
		public int Left
		{
			get
			{
				return this.GetLeft();
			}
		}
		
		[Browsable(false)]
		public int Right
		{
			get
			{
				return this.GetRight();
			}
		}
		[DefaultValue((short)0)]
		[Browsable(true)]
		public TAlignment Alignment
		{
			get
			{
				return this.FAlignment;
			}
			set
			{
				this.SetAlignment(value);
			}
		}
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool AllowClick
		{
			get
			{
				return this.FAllowClick;
			}
			set
			{
				this.FAllowClick = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool AutoSize
		{
			get
			{
				return this.FAutoSize;
			}
			set
			{
				this.SetAutoSize(value);
			}
		}
		public TBiDiMode BiDiMode
		{
			get
			{
				return this.FBiDiMode;
			}
			set
			{
				this.SetBiDiMode(value);
			}
		}
		public bool stored_BiDiMode()
		{
			return (this.IsBiDiModeStored());
		}
		[Browsable(true)]
		[TImageIndex]
		public int ImageIndex
		{
			[return: TImageIndex]
			get
			{
				return this.FImageIndex;
			}
			[param: System.Runtime.InteropServices.In]
			[param: TImageIndex]
			set
			{
				this.SetImageIndex(value);
			}
		}
		[Browsable(true)]
		[DefaultValue(10000)]
		public int MaxWidth
		{
			get
			{
				return this.FMaxWidth;
			}
			set
			{
				this.SetMaxWidth(value);
			}
		}
		[DefaultValue(0)]
		[Browsable(true)]
		public int MinWidth
		{
			get
			{
				return this.FMinWidth;
			}
			set
			{
				this.SetMinWidth(value);
			}
		}
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool ParentBiDiMode
		{
			get
			{
				return this.FParentBiDiMode;
			}
			set
			{
				this.SetParentBiDiMode(value);
			}
		}
		[Browsable(true)]
		[DefaultValue((short)0)]
		public THeaderSectionStyle Style
		{
			get
			{
				return this.FStyle;
			}
			set
			{
				this.SetStyle(value);
			}
		}
		[Browsable(true)]
		public string Text
		{
			get
			{
				return this.FText;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				this.SetText(value);
			}
		}
		[Browsable(true)]
		public int Width
		{
			get
			{
				return this.FWidth;
			}
			set
			{
				this.SetWidth(value);
			}
		}
		/// <summary>
		/// Runs the ComCtrls Unit class constructor before this type is first used.
		/// </summary>
		static THeaderSection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
		}
	}
}
