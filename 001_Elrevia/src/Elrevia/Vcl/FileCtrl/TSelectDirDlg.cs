/*
 * A modal form, built entirely in code, for choosing a directory. The drive combo box moves the
 * directory list box. Each change of the directory list is copied into a path label, a file list
 * and an edit box. The label and the edit share one rectangle, and AllowCreate decides which one
 * is visible and which one Directory reads: the label gives a picked folder, the edit gives typed
 * text. Setting Directory expands the value and moves both lists to it, falling back to the
 * current directory if that fails. On OK, with AllowCreate and Prompt both on and the folder
 * missing, a confirmation decides whether the modal result is cleared.
 */
namespace Elrevia.Vcl.FileCtrl
{
	using System;
	using System.ComponentModel;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.Forms;
	using Elrevia.Vcl.StdCtrls;
	using Elrevia.Vcl.Windows;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Types;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.Dialogs;
	using Elrevia.Vcl.Messages;
	using Elrevia.Delphi;
	internal class TSelectDirDlg : TForm
	{
		#region Fields
		public TDirectoryListBox DirList;
		public TEdit DirEdit;
		public TDriveComboBox DriveList;
		public TPathLabel DirLabel;
		public TButton OKButton;
		public TButton CancelButton;
		public TButton HelpButton;
		public TButton NetButton;
		public TFileListBox FileList;
		/// <summary>
		/// Should be changed through SetAllowCreate so the label and edit visibility follows it.
		/// Only FormCreate writes it directly.
		/// </summary>
		internal bool FAllowCreate;
		internal bool FPrompt;
		/// <summary>
		/// Called by NetClick only when assigned.
		/// </summary>
		internal TWNetConnectDialog WNetConnectDialog;
		#endregion 

		#region Methods

		/// <summary>
		/// Runs on each DirList change and once from FormCreate. The edit text is copied from the
		/// label, so both modes of GetDirectory see the same path. SelectAll lets typing replace
		/// the whole path.
		/// </summary>
		public void DirListChange(object Sender)
		{
			TSelectDirDlg _gsSelf = this;
			_gsSelf.DirLabel.Caption = _gsSelf.DirList.Directory;
			_gsSelf.FileList.Directory = _gsSelf.DirList.Directory;
			_gsSelf.DirEdit.Text = _gsSelf.DirLabel.Caption;
			_gsSelf.DirEdit.SelectAll();
		}

		/// <summary>
		/// Must run after DirEdit, DirLabel, DirList, FileList and NetButton exist. FAllowCreate is
		/// set directly, not through SetAllowCreate, so visibility stays as the constructor left
		/// it: DirEdit hidden, DirLabel shown. Copying DirEdit's bounds puts the label exactly
		/// where the edit is.
		/// </summary>
		public void FormCreate(object Sender)
		{
			TSelectDirDlg _gsSelf = this;
			_gsSelf.NetButton.Visible = false;
			_gsSelf.FAllowCreate = false;
			_gsSelf.DirLabel.BoundsRect = _gsSelf.DirEdit.BoundsRect;
			_gsSelf.DirListChange(_gsSelf);
		}

		public void DriveListChange(object Sender)
		{
			var _gsSelf = this;
			_gsSelf.DirList.Drive = _gsSelf.DriveList.Drive;
		}

		public void NetClick(object Sender)
		{
			if (WNetConnectDialog != null) WNetConnectDialog(Handle, 1);
		}

		/// <summary>
		/// The conditions are tested left to right. The confirmation appears only when creation is
		/// allowed, prompting is on and Directory (the edit text in this mode) names no existing
		/// folder. Any answer other than result 6 sets ModalResult to 0. No folder is created here.
		/// </summary>
		public void OKClick(object Sender)
		{
			TSelectDirDlg _gsSelf = this;
			if (_gsSelf.AllowCreate && _gsSelf.Prompt
				&& !Unit.DirectoryExists(_gsSelf.Directory)
				&& Elrevia.Vcl.Dialogs.Unit.MessageDlg(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SConfirmCreateDir"), TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) != 6) _gsSelf.ModalResult = (TModalResult)0;
		}
		public void HelpButtonClick(object Sender) => Elrevia.Vcl.Forms.Unit.Application.HelpContext(HelpContext);

		#region SetAllowCreate

		/// <summary>
		/// Does nothing when the value is unchanged, which is why the starting state depends on the
		/// constructor's visibility settings. After a change exactly one of DirLabel and DirEdit is
		/// visible.
		/// </summary>
		internal void SetAllowCreate(bool Value)
		{
			TSelectDirDlg _gsSelf = this;
			if (Value != _gsSelf.FAllowCreate)
			{
				_gsSelf.FAllowCreate = Value;
				_gsSelf.DirLabel.Visible = !_gsSelf.FAllowCreate;
				_gsSelf.DirEdit.Visible = _gsSelf.FAllowCreate;
			}
		}

		#endregion 
		#region SetDirectory

		internal void SetDirectory(string Value)
		{
			TSelectDirDlg _gsSelf = this;
			// An empty value leaves the drive, the list and the caption unchanged.
			if (Elrevia.Delphi.System.Unit.WStrCmp(Value, "") != 0)
			{
				string vTemp2= "";
				vTemp2 = Unit.SlashSep(Elrevia.Vcl.SysUtils.Unit.ExpandFileName(Value), "*.*");
				// Only an expanded path of at least three characters whose second character is ':'
				// is used, and its first character becomes the drive. Any other path is ignored.
				if ((vTemp2?.Length ?? 0) >= 3 && vTemp2[1] == ':')
				{
					_gsSelf.DriveList.Drive = vTemp2[0];
					vTemp2 = Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(vTemp2);
					try
					{
						// Copy is 1-based, so taking Length−1 characters drops only the last one.
						// For example, 'C:\Data\' (8 characters) becomes 'C:\Data' (7).
						_gsSelf.DirList.Directory = Elrevia.Delphi.System.Unit.Copy(vTemp2, 1, (vTemp2?.Length ?? 0) - 1);
					}
					catch (Exception _e1)
					{
						// Any exception from setting DirList.Directory lands here. A
						// RuntimeWrappedException is unwrapped so byc holds the thrown object
						// while the fallback runs, and byc is cleared afterwards.
						System.Object E = _e1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)_e1).WrappedException : _e1;
						Elrevia.Delphi.System.Unit.byc = E;
						// If the folder cannot be opened, fall back to the path GetDir writes into
						// vTemp2 and take the drive from it.
						Elrevia.Delphi.System.Unit.GetDir(0, ref vTemp2);
						_gsSelf.DriveList.Drive = vTemp2[0];
						_gsSelf.DirList.Directory = vTemp2;
						Elrevia.Delphi.System.Unit.byc = null;
					}
				}
			}
		}

		#endregion 
		#region GetDirectory

		/// <summary>
		/// Reads whichever control the current mode shows. With AllowCreate on, the result is typed
		/// text and may name a folder that does not exist.
		/// </summary>
		internal string GetDirectory()
		{
			TSelectDirDlg _gsSelf = this;
			if (_gsSelf.FAllowCreate) return _gsSelf.DirEdit.Text;
			else return _gsSelf.DirLabel.Caption;

		}

		#endregion 
		#endregion

		#region Construction destruction

		/// <summary>
		/// Creates every child control with fixed pixel bounds on a 424×255 client area. Tab order
		/// runs DirList 0, DirEdit 1, DriveList 2, NetButton 3, OK 4, Cancel 5, FileList 6, Help 7.
		/// </summary>
		public TSelectDirDlg(Component AOwner) : base(AOwner, 0, (Elrevia.Vcl.Forms.ahi)0)
		{
			TSelectDirDlg _gsSelf = this;
			Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SSelectDirCap");
			BorderStyle = TFormBorderStyle.bsDialog;
			ClientWidth = 424;
			ClientHeight = 255;
			Position = TPosition.poScreenCenter;
			DirEdit = new TEdit(this);
			TEdit _gsT50 = DirEdit;
			_gsT50.Parent = this;
			_gsT50.SetBounds(8, 24, 313, 20);
			_gsT50.Visible = false;
			_gsT50.TabOrder = (TTabOrder)1;
			TLabel _gsT51 = new TLabel(this);
			TLabel _gsT52 = _gsT51;
			_gsT52.Parent = this;
			_gsT52.SetBounds(8, 8, 92, 13);
			// FocusControl ties each caption label to the control it names.
			_gsT52.FocusControl = DirEdit;
			_gsT52.Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SDirNameCap");
			DriveList = new TDriveComboBox(this);
			TDriveComboBox _gsT53 = DriveList;
			_gsT53.Parent = this;
			_gsT53.SetBounds(232, 192, 185, 19);
			_gsT53.TabOrder = (TTabOrder)2;
			_gsT53.set_OnChange(DriveListChange);
			TLabel _gsT54 = new TLabel(this);
			TLabel _gsT55 = _gsT54;
			_gsT55.Parent = this;
			_gsT55.SetBounds(232, 176, 41, 13);
			_gsT55.Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SDrivesCap");
			_gsT55.FocusControl = DriveList;
			DirLabel = new TPathLabel(this);
			TPathLabel _gsT56 = DirLabel;
			_gsT56.Parent = this;
			// These bounds are replaced in FormCreate by DirEdit's.
			_gsT56.SetBounds(120, 8, 213, 13);
			DirList = new TDirectoryListBox(this);
			TDirectoryListBox _gsT57 = DirList;
			_gsT57.Parent = this;
			_gsT57.SetBounds(8, 72, 213, 138);
			_gsT57.TabOrder = (TTabOrder)0;
			_gsT57.TabStop = true;
			_gsT57.ItemHeight = 17;
			_gsT57.IntegralHeight = true;
			_gsT57.set_OnChange(DirListChange);
			TLabel _gsT58 = new TLabel(this);
			TLabel _gsT59 = _gsT58;
			_gsT59.Parent = this;
			_gsT59.SetBounds(8, 56, 66, 13);
			_gsT59.Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SDirsCap");
			_gsT59.FocusControl = DirList;
			FileList = new TFileListBox(this);
			TFileListBox _gsT510 = FileList;
			_gsT510.Parent = this;
			_gsT510.SetBounds(232, 72, 185, 93);
			_gsT510.TabOrder = (TTabOrder)6;
			_gsT510.TabStop = true;
			_gsT510.FileType = TFileType.ftNormal;
			_gsT510.set_Mask("*.*");
			_gsT510.Font.Color = (TColor)(-16777199);
			_gsT510.ItemHeight = 13;
			TLabel _gsT511 = new TLabel(this);
			TLabel _gsT512 = _gsT511;
			_gsT512.Parent = this;
			_gsT512.SetBounds(232, 56, 57, 13);
			_gsT512.Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SFilesCap");
			_gsT512.FocusControl = FileList;
			NetButton = new TButton(this);
			TButton _gsT513 = NetButton;
			_gsT513.Parent = this;
			_gsT513.SetBounds(8, 224, 77, 27);
			_gsT513.Visible = false;
			_gsT513.TabOrder = (TTabOrder)3;
			_gsT513.Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SNetworkCap");
			_gsT513.set_OnClick(NetClick);
			OKButton = new TButton(this);
			TButton _gsT514 = OKButton;
			_gsT514.Parent = this;
			_gsT514.SetBounds(172, 224, 77, 27);
			_gsT514.TabOrder = (TTabOrder)4;
			_gsT514.set_OnClick(OKClick);
			_gsT514.Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SOKButton");
			// OK carries ModalResult 1 and is the default button; OKClick may set the form's
			// result back to 0.
			_gsT514.ModalResult = (TModalResult)1;
			_gsT514.Default = true;
			CancelButton = new TButton(this);
			TButton _gsT515 = CancelButton;
			_gsT515.Parent = this;
			_gsT515.SetBounds(256, 224, 77, 27);
			_gsT515.TabOrder = (TTabOrder)5;
			_gsT515.Cancel = true;
			_gsT515.Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SCancelButton");
			_gsT515.ModalResult = (TModalResult)2;
			HelpButton = new TButton(this);
			TButton _gsT516 = HelpButton;
			_gsT516.Parent = this;
			_gsT516.SetBounds(340, 224, 77, 27);
			_gsT516.TabOrder = (TTabOrder)7;
			_gsT516.Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SHelpButton");
			_gsT516.set_OnClick(HelpButtonClick);
			// Called last because it reads DirEdit's bounds and fills DirLabel, DirEdit and
			// FileList from DirList.
			FormCreate(this);
			ActiveControl = _gsSelf.DirList;
		}
		static TSelectDirDlg()
		{
			// Forces the Unit class constructor to run before TSelectDirDlg is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// This overload only forwards to the base form. It creates no child controls and skips
		/// FormCreate, so DirList, DirEdit and the other control fields stay null.
		/// </summary>
		public TSelectDirDlg(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((ahi)0)] ahi a) : base(AOwner, Dummy, a)
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// Getter and setter differ. The setter moves DriveList and DirList, while the getter reads
		/// the label or the edit, which match the list only once DirListChange has run.
		/// </summary>
		[Browsable(false)]
		public string Directory
		{
			get => this.GetDirectory();
			set => this.SetDirectory(value);
		}
		[Browsable(false)]
		public bool AllowCreate
		{
			get => this.FAllowCreate;
			set => this.SetAllowCreate(value);
		}
		/// <summary>
		/// Read only by OKClick, and only matters when AllowCreate is true.
		/// </summary>
		[Browsable(false)]
		public bool Prompt
		{
			get => this.FPrompt;
			set => this.FPrompt = value;
		}

		#endregion

		#region Nested types

		/// <summary>
		/// The single Instance is built in the static constructor. Its two overridden factory
		/// methods call the matching TSelectDirDlg constructors.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		protected internal class MetaTSelectDirDlg : TForm.ln
		{
			public static TSelectDirDlg.MetaTSelectDirDlg Instance;
			public MetaTSelectDirDlg()
			{
				FInstanceTypeHandle = typeof(TSelectDirDlg).TypeHandle;
				FClassParent = Elrevia.Vcl.TForm.ln.bda;
			}

			static MetaTSelectDirDlg()
			{
				Instance = new TSelectDirDlg.MetaTSelectDirDlg();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSelectDirDlg).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TSelectDirDlg(AOwner);
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((ahi)0)] ahi a)
			{
				return new TSelectDirDlg(AOwner, Dummy, a);
			}
		}
		#endregion
	}
}
