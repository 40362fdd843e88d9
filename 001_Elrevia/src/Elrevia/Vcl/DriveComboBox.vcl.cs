/*
 * Shows the machine's logical drives as an owner-drawn combo box, each item pairing a drive label
 * with a bitmap for its drive type. BuildList fills the items from the drive bitmask, DrawItem
 * paints each item's bitmap and text, and SetDrive is the single path that changes the selection,
 * tells an attached TDirectoryListBox and fires Change. FDrive is the state shared by all of
 * these. It is seeded from the current directory in the constructor and reapplied after every
 * rebuild in CreateWnd and SetTextCase. The bitmaps must be loaded before ResetItemHeight or
 * BuildList run, so the constructor loads them first.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using ElreviaSystem = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl
{
/// <summary>
/// Drive picker combo box; most members below only republish inherited properties and events, while
/// the fields and the methods before the Properties region hold the drive logic.
/// </summary>
[TUnitName("Elrevia.Vcl.FileCtrl")]
public class TDriveComboBox : Elrevia.Vcl.StdCtrls.TCustomComboBox
{
	/// <summary>
	/// Linked directory list box; SetDirListBox keeps its FDriveCombo back-reference in step, and
	/// Notification nulls this field when the list box is freed.
	/// </summary>
	internal TDirectoryListBox FDirList;
	/// <summary>
	/// Selected drive letter, stored in the case that TextCase asks for; the value 0 means no drive
	/// is selected.
	/// </summary>
	internal char FDrive;
	internal TTextCase FTextCase;
	/// <summary>
	/// Drive-type bitmaps, loaded once in the constructor, attached to items as their objects, and
	/// freed in Dispose; FloppyBMP's height is also the minimum item height.
	/// </summary>
	protected internal TBitmap FloppyBMP, FixedBMP, NetworkBMP, CDROMBMP, RAMBMP;
	/// <summary>
	/// Detaches the old list box by clearing its back-reference before linking the new one, so that
	/// an old list box never points at this combo. FreeNotification makes Notification run when the
	/// new list box is destroyed.
	/// </summary>
	internal void SetDirListBox(TDirectoryListBox  Value)
	{
		if (FDirList !=  null)
		{
			FDirList.FDriveCombo = null;
		}
		FDirList = Value;
		if (FDirList !=  null)
		{
			FDirList.FDriveCombo = this;
			FDirList.FreeNotification(this);
		}
	}
	
	/// <summary>
	/// After a font change the item height is recomputed before the window is recreated, so that
	/// the new window is built with the new height and CreateWnd refills and reselects the drive.
	/// </summary>
	[MessageMethod(45070)]
	public virtual void CMFontChanged(ref TMessage Message)
	{
		base.CMFontChanged(ref Message);
		ResetItemHeight();
		RecreateWnd();
	}
	/// <summary>
	/// Only path that changes the selection. It runs when nothing is selected or when the letter
	/// differs without regard to case, so setting 'C' while 'c' is selected does nothing and fires
	/// no Change.
	/// </summary>
	internal void SetDrive(char  NewDrive)
	{
		if (ItemIndex < 0 || Elrevia.Delphi.Units.System.UpCase(NewDrive) != Elrevia.Delphi.Units.System.UpCase(FDrive))
		{
			// A zero letter clears the selection and still notifies the directory list and fires
			// Change below.
			if (NewDrive ==  0)
			{
				FDrive = NewDrive;
				ItemIndex = (int)(-1);
			}
			else
			{
				// Stores the letter in the case the items use, so that Drive reads back in the
				// same case as the list text.
				if (TextCase ==  TTextCase.tcUpperCase)
				{
					FDrive = Elrevia.Delphi.Units.System.UpCase(NewDrive);
				}
				else
				{
					// Adds 32 to the upper-case ASCII letter to get the lower-case letter, for
					// example 'C' (67) + 32 = 99, which is 'c'.
					FDrive = (char )(Elrevia.Delphi.Units.System.UpCase(NewDrive) + 32);
				}
				// Picks the first item that starts with the letter followed by a colon, such as
				// "c:" or "C: DATA". If no item matches, ItemIndex is left as it was while FDrive
				// still changes.
				for (int I = (int)(0); I <= (int)(Items.Count - 1); I++)
				{
					string  s = Items[I];
					if (Elrevia.Delphi.Units.System.UpCase(s[0]) == Elrevia.Delphi.Units.System.UpCase(FDrive) && s[1] == ':')
					{
						ItemIndex = (int)(I);
						break;
					}
				}
			}
			// The directory list is passed the stored letter through the Drive property, so it
			// gets the cased value.
			if (FDirList != null)
			{
				FDirList.DriveChange(Drive);
			}
			Change();
		}
	}
	/// <summary>
	/// Rebuilds the items in the new case and then reapplies the saved letter. If the rebuild
	/// leaves nothing selected, the ItemIndex &lt; 0 test in SetDrive lets the same letter be
	/// selected again, and FDrive is recased to the new TextCase.
	/// </summary>
	internal void SetTextCase(TTextCase  NewTextCase)
	{
		FTextCase = NewTextCase;
		char  CurDrive = FDrive;
		BuildList();
		SetDrive(CurDrive);
	}
	/// <summary>
	/// Loads the five drive-type bitmaps from named resources in this assembly; each TBitmap is
	/// owned by this control until Dispose.
	/// </summary>
	internal void ReadBitmaps()
	{
		System.Reflection.Assembly  Assembly = System.Reflection.Assembly.GetExecutingAssembly();
		FloppyBMP = new TBitmap();
		FloppyBMP.LoadFromResourceName("FLOPPY", "Elrevia.Vcl.FileCtrl", Assembly, (System.Globalization.CultureInfo)null);
		FixedBMP = new TBitmap();
		FixedBMP.LoadFromResourceName("HARD", "Elrevia.Vcl.FileCtrl", Assembly, (System.Globalization.CultureInfo)null);
		NetworkBMP = new TBitmap();
		NetworkBMP.LoadFromResourceName("NETWORK", "Elrevia.Vcl.FileCtrl", Assembly, (System.Globalization.CultureInfo)null);
		CDROMBMP = new TBitmap();
		CDROMBMP.LoadFromResourceName("CDROM", "Elrevia.Vcl.FileCtrl", Assembly, (System.Globalization.CultureInfo)null);
		RAMBMP = new TBitmap();
		RAMBMP.LoadFromResourceName("RAM", "Elrevia.Vcl.FileCtrl", Assembly, (System.Globalization.CultureInfo)null);
	}
	
	/// <summary>
	/// Item height is the larger of the font-based height and the floppy bitmap height. For
	/// example, a font height of 13 with a 16-pixel bitmap gives 16. FloppyBMP must already be
	/// loaded.
	/// </summary>
	internal void ResetItemHeight()
	{
		int  H;
		H = Elrevia.Vcl.Units.FileCtrl.GetItemHeight(Font);
		if (H < FloppyBMP.Height)
		{
			H = FloppyBMP.Height;
		}
		ItemHeight = H;
	}
	
	/// <summary>
	/// Every new window handle starts with an empty list, so the items are rebuilt and the stored
	/// drive is reselected here.
	/// </summary>
	protected internal override void CreateWnd()
	{
		base.CreateWnd();
		BuildList();
		SetDrive(FDrive);
	}
	/// <summary>
	/// Paints one item: the attached bitmap is drawn 2 pixels from the left and centred vertically,
	/// and the text starts 6 pixels after the bitmap. For example, with Top 0, Bottom 18 and a
	/// bitmap height of 12, the bitmap top is (0 + 18 - 12) / 2 = 3.
	/// </summary>
	protected internal override void DrawItem(int  Index, TRect  Rect, TOwnerDrawState  State)
	{
		TBitmap  Bitmap;
		int  BMPWidth;
		
		Canvas.FillRect(Rect);
		// Width reserved for the icon when an item has no bitmap object, so that the text still
		// lines up.
		BMPWidth = (int)(16);
		Bitmap = Items.get_Objects(Index) as TBitmap;
		if (Bitmap !=  null)
		{
			BMPWidth = Bitmap.Width;
			// BrushCopy treats the colour of the bitmap's bottom-left pixel as transparent, so the
			// item background shows through it.
			Canvas.BrushCopy( (Elrevia.Vcl.Units.Types.Bounds((int)(Rect.Left + 2), (int)((Rect.Top + Rect.Bottom - Bitmap.Height) / 2), Bitmap.Width, Bitmap.Height)), Bitmap,  (Elrevia.Vcl.Units.Types.Bounds(0, 0, Bitmap.Width, Bitmap.Height)), Bitmap.Canvas[0, Bitmap.Height - 1]);
		}
		// Moves the text start past the icon, for example Left + 16 + 6 for a 16-pixel bitmap.
		Rect.Left = Rect.Left + BMPWidth + 6;
		Elrevia.Vcl.Units.Windows.DrawText(Canvas.Handle, Items[Index], -1, ref  Rect, 2084 );
	}
	
	/// <summary>
	/// Turns a user selection into a drive change. The first character of the item is its letter,
	/// and assigning Drive runs SetDrive, which updates the directory list and fires Change.
	/// </summary>
	protected internal override void Click()
	{
		base.Click();
		if (ItemIndex >= 0)
		{
			Drive = Items[ItemIndex][0];
		}
	}
	
	/// <summary>
	/// Clears the items and adds one per present drive, walking the GetLogicalDrives bitmask from
	/// bit 0 (drive a) to bit 25 (drive z). For example, Drives = 0b1100 yields c and d only.
	/// </summary>
	protected internal virtual void BuildList()
	{
		((TCustomCombo)this).Clear();
		int  I;
		uint  Drives, Mask;
		TDriveType  DriveType;
		char  DriveChar;
		
		Drives = Elrevia.Vcl.Units.Windows.GetLogicalDrives();
		Mask = 1;
		for (I = (int)(0); I <= (int)('z' - 'a'); I++)
		{
			if ((Mask & Drives) == 0)
			{
				Mask = (uint)(Mask << 1);
				continue;
			}
			Mask = (uint)(Mask << 1);
			DriveChar = (char)('a' + I);
			// The drive type is queried with the lower-case root path such as "c:\", before the
			// letter is recased for display.
			DriveType = (TDriveType)Elrevia.Vcl.Units.Windows.GetDriveType(Elrevia.Delphi.Units.System.CharToString(DriveChar) + ":\\");
			if (TextCase == TTextCase.tcUpperCase)
			{
				DriveChar = Elrevia.Delphi.Units.System.UpCase(DriveChar);
			}
			switch (DriveType)
			{
				// Drives of unknown type or with no root are left out of the list.
				case TDriveType.dtUnknown: case TDriveType.dtNoDrive:
					break;
				
				case TDriveType.dtFloppy:
					// Floppy items carry only the letter and colon, so no volume lookup is made
					// for them.
					Items.AddObject(Elrevia.Delphi.Units.System.CharToString(DriveChar) + ":", FloppyBMP);
					break;
				
				case TDriveType.dtFixed:
					// Fixed, CD and RAM drives are labelled with VolumeID, and network drives with
					// NetworkVolume; every item still starts with the letter and a colon, which
					// SetDrive's search depends on.
					AddVolumeItem(DriveChar, this, Elrevia.Vcl.Units.FileCtrl.VolumeID(DriveChar), FixedBMP);
					break;
				
				case TDriveType.dtNetwork:
					AddVolumeItem(DriveChar, this, Elrevia.Vcl.Units.FileCtrl.NetworkVolume(DriveChar), NetworkBMP);
					break;
				
				case TDriveType.dtCDROM:
					AddVolumeItem(DriveChar, this, Elrevia.Vcl.Units.FileCtrl.VolumeID(DriveChar), CDROMBMP);
					break;
				
				case TDriveType.dtRAM:
					AddVolumeItem(DriveChar, this, Elrevia.Vcl.Units.FileCtrl.VolumeID(DriveChar), RAMBMP);
					break;
				
				default:
					break;
			}
		}
	}
	
	/// <summary>
	/// Drops the reference to the linked directory list box when that component is removed, so that
	/// SetDrive does not call into a freed object.
	/// </summary>
	protected internal override void Notification(System.ComponentModel.Component  AComponent, TOperation  Operation)
	{
		base.Notification(AComponent, Operation);
		if (Operation == TOperation.opRemove && object.Equals(AComponent, FDirList))
		{
			FDirList = null;
		}
	}
	
	/// <summary>
	/// Owner-drawn fixed style is set so that DrawItem paints the items. The bitmaps are loaded
	/// before ResetItemHeight reads FloppyBMP's height.
	/// </summary>
	public TDriveComboBox(System.ComponentModel.Component  AOwner) : base(AOwner)
	{
		Style = TComboBoxStyle.csOwnerDrawFixed;
		ReadBitmaps();
		string  CurDir = default(string);
		// The initial drive is the first character of the current directory. A path that starts
		// with a backslash has no drive letter, so FDrive becomes 0, meaning no selection.
		ElreviaSystem.GetDir(0, ref  CurDir);
		FDrive = CurDir[0];
		if (FDrive == '\\')
		{
			FDrive = (char)(0);
		}
		
		ResetItemHeight();
	}
	
	/// <summary>
	/// Frees the five bitmaps and then the base control. The Disposed_ flag makes any later call do
	/// nothing, so the bitmaps are freed at most once.
	/// </summary>
	public override void Dispose()
	{
		if (!Disposed_)
		{
			FloppyBMP.Free();
			FixedBMP.Free();
			NetworkBMP.Free();
			CDROMBMP.Free();
			RAMBMP.Free();
			base.Dispose();
			Disposed_ = true;
		}
	}
	#region Properties
	/// <summary>
	/// Hidden from the property browser; reads and writes go straight to the inherited Text.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	public string Text
	{
		[return: TCaption]
		get
		{
			string  Result;
			
			Result = base.Text;
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In()]
		[param: TCaption]
		set
		{
			base.Text = value;
		}
	}
	
	/// <summary>
	/// Current drive letter, in the case set by TextCase, or 0 when none is selected. Assigning it
	/// goes through SetDrive, so it also updates the directory list and fires Change.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	public char Drive
	{
		get
		{
			char  Result;
			
			Result = FDrive;
			return Result;
		}
		
		set
		{
			SetDrive(value);
		}
	}
	
	/// <summary>
	/// This and the get_/set_/stored_ trios below forward to the inherited members unchanged,
	/// republishing those properties for this control.
	/// </summary>
	public TAnchors get_Anchors()
	{
		TAnchors  Result;
		
		Result = base.Anchors;
		return Result;
	}
	
	public void set_Anchors(TAnchors  Value)
	{
		base.Anchors = Value;
	}
	
	public new bool stored_Anchors()
	{
		bool  Result;
		
		Result = base.stored_Anchors();
		return Result;
	}
	
	/// <summary>
	/// Republished inherited property; the attributes only set how it appears in the property
	/// browser and its listed default.
	/// </summary>
	[System.ComponentModel.DefaultValue((short)(-1))]
	[System.ComponentModel.Browsable(true)]
	public bool AutoComplete
	{
		get
		{
			bool  Result;
			
			Result = base.AutoComplete;
			return Result;
		}
		
		set
		{
			base.AutoComplete = value;
		}
	}
	
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public bool AutoDropDown
	{
		get
		{
			bool  Result;
			
			Result = base.AutoDropDown;
			return Result;
		}
		
		set
		{
			base.AutoDropDown = value;
		}
	}
	
	[System.ComponentModel.DefaultValue((short)15)]
	[System.ComponentModel.Browsable(true)]
	public TBevelEdges BevelEdges
	{
		get
		{
			TBevelEdges  Result;
			
			Result = base.BevelEdges;
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In()]
		set
		{
			base.BevelEdges = value;
		}
	}
	
	[System.ComponentModel.DefaultValue((short)2)]
	[System.ComponentModel.Browsable(true)]
	public TBevelCut BevelInner
	{
		get
		{
			TBevelCut  Result;
			
			Result = base.BevelInner;
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In()]
		set
		{
			base.BevelInner = value;
		}
	}
	
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public TBevelKind BevelKind
	{
		get
		{
			TBevelKind  Result;
			
			Result = base.BevelKind;
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In()]
		set
		{
			base.BevelKind = value;
		}
	}
	
	[System.ComponentModel.DefaultValue((short)1)]
	[System.ComponentModel.Browsable(true)]
	public TBevelCut BevelOuter
	{
		get
		{
			TBevelCut  Result;
			
			Result = base.BevelOuter;
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In()]
		set
		{
			base.BevelOuter = value;
		}
	}
	
	public TColor get_Color()
	{
		TColor  Result;
		
		Result = base.Color;
		return Result;
	}
	
	public void set_Color(TColor  Value)
	{
		base.Color = Value;
	}
	
	public new bool stored_Color()
	{
		bool  Result;
		
		Result = base.stored_Color();
		return Result;
	}
	
	[System.ComponentModel.Browsable(true)]
	public TSizeConstraints Constraints
	{
		get
		{
			TSizeConstraints  Result;
			
			Result = base.Constraints;
			return Result;
		}
		
		[param: System.Runtime.InteropServices.In()]
		set
		{
			base.Constraints = value;
		}
	}
	
	public bool get_Ctl3D()
	{
		bool  Result;
		
		Result = base.Ctl3D;
		return Result;
	}
	
	public void set_Ctl3D(bool  Value)
	{
		base.Ctl3D = Value;
	}
	
	public new bool stored_Ctl3D()
	{
		bool  Result;
		
		Result = base.stored_Ctl3D();
		return Result;
	}
	
	/// <summary>
	/// Assigning DirList goes through SetDirListBox, so the list box's back-reference and free
	/// notification are kept in step.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public TDirectoryListBox DirList
	{
		get
		{
			TDirectoryListBox  Result;
			
			Result = FDirList;
			return Result;
		}
		
		set
		{
			SetDirListBox(value);
		}
	}
	
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public TDragMode DragMode
	{
		get
		{
			TDragMode  Result;
			
			Result = base.DragMode;
			return Result;
		}
		
		set
		{
			base.DragMode = value;
		}
	}
	
	[System.ComponentModel.DefaultValue((short)-12)]
	[System.ComponentModel.Browsable(true)]
	public TCursor DragCursor
	{
		get
		{
			TCursor  Result;
			
			Result = base.DragCursor;
			return Result;
		}
		
		set
		{
			base.DragCursor = value;
		}
	}
	
	public bool get_Enabled()
	{
		bool  Result;
		
		Result = base.Enabled;
		return Result;
	}
	
	public void set_Enabled(bool  Value)
	{
		base.Enabled = Value;
	}
	
	public new bool stored_Enabled()
	{
		bool  Result;
		
		Result = base.stored_Enabled();
		return Result;
	}
	
	public TFont get_Font()
	{
		TFont  Result;
		
		Result = base.Font;
		return Result;
	}
	
	public void set_Font(TFont  Value)
	{
		base.Font = Value;
	}
	
	public new bool stored_Font()
	{
		bool  Result;
		
		Result = base.stored_Font();
		return Result;
	}
	
	[System.ComponentModel.DefaultValue((short)3)]
	[System.ComponentModel.Browsable(true)]
	public TImeMode ImeMode
	{
		get
		{
			TImeMode  Result;
			
			Result = base.ImeMode;
			return Result;
		}
		
		set
		{
			base.ImeMode = value;
		}
	}
	
	[System.ComponentModel.Browsable(true)]
	[TImeName]
	public string ImeName
	{
		[return: TImeName]
		get
		{
			string  Result;
			
			Result = base.ImeName;
			return Result;
		}
		
		[param: TImeName]
		set
		{
			base.ImeName = value;
		}
	}
	
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public bool ParentColor
	{
		get
		{
			bool  Result;
			
			Result = base.ParentColor;
			return Result;
		}
		
		set
		{
			base.ParentColor = value;
		}
	}
	
	[System.ComponentModel.DefaultValue((short)(-1))]
	[System.ComponentModel.Browsable(true)]
	public bool ParentCtl3D
	{
		get
		{
			bool  Result;
			
			Result = base.ParentCtl3D;
			return Result;
		}
		
		set
		{
			base.ParentCtl3D = value;
		}
	}
	
	[System.ComponentModel.DefaultValue((short)(-1))]
	[System.ComponentModel.Browsable(true)]
	public bool ParentFont
	{
		get
		{
			bool  Result;
			
			Result = base.ParentFont;
			return Result;
		}
		
		set
		{
			base.ParentFont = value;
		}
	}
	
	[System.ComponentModel.DefaultValue((short)(-1))]
	[System.ComponentModel.Browsable(true)]
	public bool ParentShowHint
	{
		get
		{
			bool  Result;
			
			Result = base.ParentShowHint;
			return Result;
		}
		
		set
		{
			base.ParentShowHint = value;
		}
	}
	
	[System.ComponentModel.Browsable(true)]
	public TPopupMenu PopupMenu
	{
		get
		{
			TPopupMenu  Result;
			
			Result = base.PopupMenu;
			return Result;
		}
		
		set
		{
			base.PopupMenu = value;
		}
	}
	
	public bool get_ShowHint()
	{
		bool  Result;
		
		Result = base.ShowHint;
		return Result;
	}
	
	public void set_ShowHint(bool  Value)
	{
		base.ShowHint = Value;
	}
	
	public new bool stored_ShowHint()
	{
		bool  Result;
		
		Result = base.stored_ShowHint();
		return Result;
	}
	
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.DefaultValue((short)(-1))]
	public TTabOrder TabOrder
	{
		get
		{
			TTabOrder  Result;
			
			Result = base.TabOrder;
			return Result;
		}
		
		set
		{
			base.TabOrder = value;
		}
	}
	
	[System.ComponentModel.DefaultValue((short)(-1))]
	[System.ComponentModel.Browsable(true)]
	public bool TabStop
	{
		get
		{
			bool  Result;
			
			Result = base.TabStop;
			return Result;
		}
		
		set
		{
			base.TabStop = value;
		}
	}
	
	/// <summary>
	/// Assigning TextCase rebuilds the whole list through SetTextCase and reselects the current
	/// drive in the new case.
	/// </summary>
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public TTextCase TextCase
	{
		get
		{
			TTextCase  Result;
			
			Result = FTextCase;
			return Result;
		}
		
		set
		{
			SetTextCase(value);
		}
	}
	
	public bool get_Visible()
	{
		bool  Result;
		
		Result = base.Visible;
		return Result;
	}
	
	public void set_Visible(bool  Value)
	{
		base.Visible = Value;
	}
	
	public new bool stored_Visible()
	{
		bool  Result;
		
		Result = base.stored_Visible();
		return Result;
	}
	
	/// <summary>
	/// These accessors forward to the inherited handlers; the Synchronized option makes each
	/// instance accessor take a lock on the control while it runs.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnChange()
	{
		TNotifyEvent  Result;
		
		Result = base.get_OnChange();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnChange(TNotifyEvent  Value)
	{
		base.set_OnChange(Value);
	}
	
	/// <summary>
	/// Event form of the inherited OnChange, which SetDrive's Change call raises.
	/// </summary>
	public event TNotifyEvent OnChange
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnChange += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnChange -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnClick()
	{
		TNotifyEvent  Result;
		
		Result = base.get_OnClick();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnClick(TNotifyEvent  Value)
	{
		base.set_OnClick(Value);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new bool stored_OnClick()
	{
		bool  Result;
		
		Result = base.stored_OnClick();
		return Result;
	}
	
	/// <summary>
	/// Event form of the inherited OnClick handler.
	/// </summary>
	public event TNotifyEvent OnClick
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnClick += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnClick -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TContextPopupEvent get_OnContextPopup()
	{
		TContextPopupEvent  Result;
		
		Result = base.get_OnContextPopup();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnContextPopup(TContextPopupEvent  Value)
	{
		base.set_OnContextPopup(Value);
	}
	
	/// <summary>
	/// Event form of the inherited context popup handler.
	/// </summary>
	public event TContextPopupEvent OnContextPopup
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnContextPopup += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnContextPopup -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnDblClick()
	{
		TNotifyEvent  Result;
		
		Result = base.get_OnDblClick();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDblClick(TNotifyEvent  Value)
	{
		base.set_OnDblClick(Value);
	}
	
	/// <summary>
	/// Event form of the inherited double-click handler.
	/// </summary>
	public event TNotifyEvent OnDblClick
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnDblClick += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnDblClick -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TDragDropEvent get_OnDragDrop()
	{
		TDragDropEvent  Result;
		
		Result = base.get_OnDragDrop();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDragDrop(TDragDropEvent  Value)
	{
		base.set_OnDragDrop(Value);
	}
	
	/// <summary>
	/// Event form of the inherited drag-drop handler.
	/// </summary>
	public event TDragDropEvent OnDragDrop
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnDragDrop += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnDragDrop -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TDragOverEvent get_OnDragOver()
	{
		TDragOverEvent  Result;
		
		Result = base.get_OnDragOver();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDragOver(TDragOverEvent  Value)
	{
		base.set_OnDragOver(Value);
	}
	
	/// <summary>
	/// Event form of the inherited drag-over handler.
	/// </summary>
	public event TDragOverEvent OnDragOver
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnDragOver += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnDragOver -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnDropDown()
	{
		TNotifyEvent  Result;
		
		Result = base.get_OnDropDown();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnDropDown(TNotifyEvent  Value)
	{
		base.set_OnDropDown(Value);
	}
	
	/// <summary>
	/// Event form of the inherited drop-down handler.
	/// </summary>
	public event TNotifyEvent OnDropDown
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnDropDown += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnDropDown -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TEndDragEvent get_OnEndDrag()
	{
		TEndDragEvent  Result;
		
		Result = base.get_OnEndDrag();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnEndDrag(TEndDragEvent  Value)
	{
		base.set_OnEndDrag(Value);
	}
	
	/// <summary>
	/// Event form of the inherited end-drag handler.
	/// </summary>
	public event TEndDragEvent OnEndDrag
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnEndDrag += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnEndDrag -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnEnter()
	{
		TNotifyEvent  Result;
		
		Result = base.get_OnEnter();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnEnter(TNotifyEvent  Value)
	{
		base.set_OnEnter(Value);
	}
	
	/// <summary>
	/// Event form of the inherited focus-enter handler.
	/// </summary>
	public event TNotifyEvent OnEnter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnEnter += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnEnter -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnExit()
	{
		TNotifyEvent  Result;
		
		Result = base.get_OnExit();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnExit(TNotifyEvent  Value)
	{
		base.set_OnExit(Value);
	}
	
	/// <summary>
	/// Event form of the inherited focus-exit handler.
	/// </summary>
	public event TNotifyEvent OnExit
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnExit += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnExit -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TKeyEvent get_OnKeyDown()
	{
		TKeyEvent  Result;
		
		Result = base.get_OnKeyDown();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnKeyDown(TKeyEvent  Value)
	{
		base.set_OnKeyDown(Value);
	}
	
	/// <summary>
	/// Event form of the inherited key-down handler.
	/// </summary>
	public event TKeyEvent OnKeyDown
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnKeyDown += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnKeyDown -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TKeyPressEvent get_OnKeyPress()
	{
		TKeyPressEvent  Result;
		
		Result = base.get_OnKeyPress();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnKeyPress(TKeyPressEvent  Value)
	{
		base.set_OnKeyPress(Value);
	}
	
	/// <summary>
	/// Event form of the inherited key-press handler.
	/// </summary>
	public event TKeyPressEvent OnKeyPress
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnKeyPress += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnKeyPress -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TKeyEvent get_OnKeyUp()
	{
		TKeyEvent  Result;
		
		Result = base.get_OnKeyUp();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnKeyUp(TKeyEvent  Value)
	{
		base.set_OnKeyUp(Value);
	}
	
	/// <summary>
	/// Event form of the inherited key-up handler.
	/// </summary>
	public event TKeyEvent OnKeyUp
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnKeyUp += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnKeyUp -= value;}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TStartDragEvent get_OnStartDrag()
	{
		TStartDragEvent  Result;
		
		Result = base.get_OnStartDrag();
		return Result;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnStartDrag(TStartDragEvent  Value)
	{
		base.set_OnStartDrag(Value);
	}
	
	/// <summary>
	/// Event form of the inherited start-drag handler.
	/// </summary>
	public event TStartDragEvent OnStartDrag
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add{base.OnStartDrag += value;}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove{base.OnStartDrag -= value;}
	}
	
	#endregion Properties
	/// <summary>
	/// Forces the FileCtrl unit's static constructor to run before this type is used, because
	/// GetItemHeight, VolumeID and NetworkVolume from that unit are called during construction and
	/// list building.
	/// </summary>
	static TDriveComboBox()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FileCtrl).TypeHandle);
	}
	
	/// <summary>
	/// Adds an item labelled letter, colon, space and volume name, for example 'C' and "DATA" give
	/// "C: DATA", with the drive-type bitmap as its object.
	/// </summary>
	private static void AddVolumeItem(char  DriveChar, TDriveComboBox  Self, string  VolName, object  Obj)
	{
		Self.Items.AddObject(Elrevia.Vcl.Units.SysUtils.Format("%s: %s", new  object[]{ DriveChar, VolName }), Obj);
	}
	
	/// <summary>
	/// Class-reference object for TDriveComboBox: it records the instance type handle and the
	/// parent class, and creates instances on request.
	/// </summary>
	[System.CLSCompliant(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class aes : Elrevia.Vcl.StdCtrls.TCustomComboBox.Class
	{
		/// <summary>
		/// Shared single instance of this class-reference object.
		/// </summary>
		public static aes  cev = new aes();
		
		public aes()
		{
			FInstanceTypeHandle = typeof(TDriveComboBox).TypeHandle;
			FClassParent = Elrevia.Vcl.StdCtrls.TCustomComboBox.Class.TheClass;
		}
		
		/// <summary>
		/// Running TDriveComboBox's static constructor here ensures the FileCtrl unit is
		/// initialized before any instance is created through this object.
		/// </summary>
		static aes()
		{
			RuntimeHelpers.RunClassConstructor(typeof(TDriveComboBox).TypeHandle);
		}
		
		/// <summary>
		/// Factory entry that builds a new TDriveComboBox with the given owner, which runs the full
		/// constructor including bitmap loading.
		/// </summary>
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component  AOwner)
		{
			return new TDriveComboBox(AOwner);
		}
	}
	
}
}
