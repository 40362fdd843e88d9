/*
 * Provides file dialogs that preview the picture file the user selects, plus two actions.
 * TOpenPictureDialog adds a side panel to an open dialog, holding a label, a preview button and an
 * image. Each selection change loads the chosen file into the image and updates the label and the
 * button. The button, or a double click on the image, opens a modal window showing the picture
 * larger. TSavePictureDialog keeps all of this but launches the save variant. TSavePicture is a
 * dialog action built on that dialog, and TURLAction holds a URL that enables the action only when
 * it is non-empty.
 */
using System;

namespace Elrevia.Vcl
{
	using System.ComponentModel;

	using System.Drawing;

	using Elrevia.Vcl.Units;

	#region TOpenPictureDialog

	/// <summary>
	/// Open dialog with a picture panel. The constructor builds the controls, DoShow places them
	/// inside the dialog window, and DoSelectionChange refreshes them.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ExtDlgs")]
	public class TOpenPictureDialog : TOpenDialog
	{
		/// <summary>
		/// Meta object for the class: it records the instance type and the parent meta object, and
		/// its factory override creates dialogs for an owner.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TOpenPictureDialogMeta : TOpenDialog.TOpenDialogMeta
		{
			/// <summary>
			/// Singleton assigned by the static constructor below; TSavePictureDialogMeta uses it
			/// as its parent.
			/// </summary>
			public static TOpenPictureDialog.TOpenPictureDialogMeta OpenPictureDialogInstance;
			
			public	TOpenPictureDialogMeta()
			{
				this.FInstanceTypeHandle = typeof(TOpenPictureDialog).TypeHandle;
				// Links this meta object to the TOpenDialog meta object, so the chain of parents
				// follows the class inheritance.
				this.FClassParent = TOpenDialog.TOpenDialogMeta.OpenDialogClass;
			}
			
			/// <summary>
			/// Factory override that returns a new TOpenPictureDialog owned by AOwner, typed as
			/// object.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TOpenPictureDialog(AOwner);
				return result;
			}

			/// <summary>
			/// Publishes the singleton, then forces the static constructor of TOpenPictureDialog,
			/// which in turn runs the ExtDlgs unit class constructor.
			/// </summary>
			static	TOpenPictureDialogMeta()
			{
				TOpenPictureDialog.TOpenPictureDialogMeta.OpenPictureDialogInstance = new TOpenPictureDialog.TOpenPictureDialogMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOpenPictureDialog).TypeHandle);
			}
		}
		#region Properties

		/// <summary>
		/// Passes through to the base Filter. Whether the value is streamed is decided by
		/// stored_Filter.
		/// </summary>
		public new String Filter
		{
			get 
			{
				return base.Filter;
			}
			set 
			{
				base.Filter = value;
			}
		}

		#endregion Properties

		#region FPicturePanel

		/// <summary>
		/// Container placed inside the dialog's native window by DoShow; it parents the label, the
		/// preview button and the paint panel.
		/// </summary>
		internal TPanel FPicturePanel;

		#endregion FPicturePanel

		#region FPictureLabel

		/// <summary>
		/// Shows the picture's size after a successful load, or the SPictureLabel text otherwise.
		/// </summary>
		internal TLabel FPictureLabel;

		#endregion FPictureLabel

		#region FPreviewButton

		/// <summary>
		/// Enabled only while a picture is loaded; clicking it opens the preview window.
		/// </summary>
		internal TSpeedButton FPreviewButton;

		#endregion FPreviewButton

		#region FPaintPanel

		/// <summary>
		/// Created as a TSilentPaintPanel. Its caption shows the srNone text when no picture is
		/// loaded and is cleared after a load.
		/// </summary>
		internal TPanel FPaintPanel;

		#endregion FPaintPanel

		#region FImageCtrl

		/// <summary>
		/// Holds the loaded picture; PreviewClick hands this picture to the preview window.
		/// </summary>
		internal TImage FImageCtrl;

		#endregion FImageCtrl

		#region FSavedFilename

		/// <summary>
		/// Last filename handled by DoSelectionChange. A repeat notification for the same name does
		/// not reload the file.
		/// </summary>
		internal String FSavedFilename;

		#endregion FSavedFilename

		/// <summary>
		///  Checks to see if the filter has changed from the default. If so, the 
		///  filter is stored with the component.
		/// </summary>
		internal bool IsFilterStored()
		{
			// WStrCmp returns nonzero when the strings differ.
			bool result = Elrevia.Delphi.Units.System.WStrCmp(this.Filter, Elrevia.Vcl.Units.Graphics.GraphicFilter(TGraphic.mw.bnn)) != 0;
			return result;
		}

		#region PreviewKeyPress

		/// <summary>
		/// OnKeyPress handler of the preview form. Escape (character code 27) closes the form, and
		/// Sender is treated as that form.
		/// </summary>
		internal void PreviewKeyPress(Object Sender, ref Char Key)
		{
			if (Key == 27)
			{
				((TForm) Sender).Close();
			}
		}

		#endregion PreviewKeyPress

		#region PreviewClick

		/// <summary>
		/// Wired to both the button click and the image double click. It builds a form owned by the
		/// dialog, holding a client-aligned panel and a stretched, proportional, centred image,
		/// then shows it modally. The using block disposes the form once ShowModal returns.
		/// </summary>
		protected internal virtual void PreviewClick(Object Sender)
		{
			using (TForm PreviewForm = new TForm(this))
			{
				PreviewForm.Name = "PreviewForm";
				PreviewForm.Visible = false;
				PreviewForm.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SPreviewLabel");
				PreviewForm.BorderStyle = TFormBorderStyle.bsSizeToolWin;
				// With key preview on, the form receives key presses before the panel or image, so
				// PreviewKeyPress sees Escape wherever focus is.
				PreviewForm.KeyPreview = true;
				PreviewForm.Position = TPosition.poScreenCenter;
				PreviewForm.OnKeyPress += new TKeyPressEvent(PreviewKeyPress);
				{
					TPanel Panel = new TPanel(PreviewForm);
					Panel.Name = "Panel";
					Panel.Caption = "";
					Panel.Align = TAlign.alClient;
					Panel.BevelOuter = TPanelBevel.bvNone;
					Panel.BorderStyle = TBorderStyle.bsSingle;
					Panel.BorderWidth = (int)(TBorderWidth)5;
					Panel.Color = ((TColor) (-16777211) /* clWindow */);
					Panel.Parent = PreviewForm;
					Panel.DoubleBuffered = true;
					{
						// Owned by PreviewForm, so it is released together with the form when the
						// using block ends.
						TImage Image = new TImage(PreviewForm);
						Image.Name = "Image";
						Image.Align = TAlign.alClient;
						Image.Stretch = true;
						Image.Proportional = true;
						Image.Center = true;
						// Gives the preview image the same picture the side panel currently shows.
						Image.Picture.Assign(this.FImageCtrl.Picture);
						Image.Parent = Panel;
						// If the image is not zero width then resize the preview window up to
						// 3/4 of the screen to accomodate picture..
						if (this.FImageCtrl.Picture.Width > 0)
						{
							// The form grows to picture size plus the panel's border overhead plus
							// 10, capped at three quarters of the monitor. Example: a 800 picture
							// with an overhead of 12 gives 822. A monitor 1366 wide gives 1366*3/4
							// = 1024 by integer division, so the width becomes 822. A 2000 picture
							// would be capped at 1024. A zero-width picture keeps the form's
							// default size.
							PreviewForm.ClientWidth = Elrevia.Vcl.Units.Math.Min(PreviewForm.Monitor.Width * 3 / 4, this.FImageCtrl.Picture.Width + (PreviewForm.ClientWidth - Panel.ClientWidth) + 10);
							PreviewForm.ClientHeight = Elrevia.Vcl.Units.Math.Min(PreviewForm.Monitor.Height * 3 / 4, this.FImageCtrl.Picture.Height + (PreviewForm.ClientHeight - Panel.ClientHeight) + 10);
						};
						// Blocks until the user closes the preview, for example with Escape.
						PreviewForm.ShowModal();
					}
				}
			}
		}

		#endregion PreviewClick

		#region DoClose

		/// <summary>
		/// After the base close handling, hides the application hint window, such as the preview
		/// button's hint, so it is not left on screen.
		/// </summary>
		protected internal override void DoClose()
		{
			base.DoClose();
			Elrevia.Vcl.Units.Forms.Application.HideHint();
		}

		#endregion DoClose

		#region DoSelectionChange

		/// <summary>
		/// Acts only when the current FileName differs from FSavedFilename, and records the new
		/// name first. The file is treated as a picture only if it exists and ValidFile accepts it.
		/// A failed load falls back to the same empty state as a non-picture. The base handler runs
		/// in every case.
		/// </summary>
		protected internal override void DoSelectionChange()
		{
			bool Picture, result;
			String Filename = this.FileName;
			if (Elrevia.Delphi.Units.System.WStrCmp(Filename, this.FSavedFilename) != 0)
			{
				this.FSavedFilename = Filename;
				if (Elrevia.Vcl.Units.SysUtils.FileExists(Filename) &&
					ValidFile(Filename))
				{
					Picture = true;
				}
				else
				{
					Picture = false;
				};
				result = Picture;
				if (result)
				{
					try
					{
						this.FImageCtrl.Picture.LoadFromFile(Filename);
						// Formats the SPictureDesc resource string with the picture's width and
						// height, in that order.
						this.FPictureLabel.Caption = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SPictureDesc"), new object[] { this.FImageCtrl.Picture.Width, this.FImageCtrl.Picture.Height });
						this.FPreviewButton.Enabled = true;
						this.FPaintPanel.Caption = "";
					}
					catch (System.Exception)
					{
						// Any exception from loading or formatting is swallowed. The dialog then
						// shows the placeholder state instead of raising an error.
						result = false;
					}
				};
				if (!result)
				{
					this.FPictureLabel.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SPictureLabel");
					this.FPreviewButton.Enabled = false;
					// Clears the image, so the previous picture does not remain visible next to a
					// file that cannot be shown.
					this.FImageCtrl.Picture = null;
					this.FPaintPanel.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:srNone");
				};
			};
			// Runs whether or not the filename changed, so OnSelectionChange-style base behaviour
			// is unaffected by the cache.
			base.DoSelectionChange();
		}

		#endregion DoSelectionChange

		#region DoShow

		/// <summary>
		/// Positions the picture panel beside the dialog's standard controls, resets the preview
		/// state, then attaches the panel to the dialog window before base processing.
		/// </summary>
		protected internal override void DoShow()
		{
			TRect R;
			Elrevia.Vcl.Units.Windows.GetClientRect(this.Handle, out R);
			TRect SR = this.GetStaticRect();
			// SR.Left + (SR.Right - SR.Left) equals SR.Right. For a static rect from 10 to 200 the
			// panel starts at 200 and extends to the dialog's client right edge.
			R.Left = SR.Left + (SR.Right - SR.Left);
			R.Top += 4;
			((TWinControl)this.FPicturePanel).BoundsRect = R;
			// Right-aligns the button within the paint panel's bounds, 2 pixels in. For a right
			// edge of 163 and a width of 23, Left becomes 138.
			this.FPreviewButton.Left = ((TWinControl)this.FPaintPanel).BoundsRect.Right - this.FPreviewButton.Width - 2;
			this.FImageCtrl.Picture = null;
			// Clearing the cached name means each new showing compares the first selection against
			// a fresh value rather than against the previous session's file.
			this.FSavedFilename = "";
			this.FPaintPanel.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:srNone");
			// Makes the panel a child of the dialog's native window; the panel was created without
			// a parent control.
			this.FPicturePanel.ParentWindow = this.Handle;
			base.DoShow();
		}

		#endregion DoShow

		/// <summary>
		/// Read-only access for descendants to the image holding the loaded picture.
		/// </summary>
		protected internal TImage ImageCtrl
		{
			get 
			{
				return this.FImageCtrl;
			}
		}

		/// <summary>
		/// Read-only access for descendants to the size/placeholder label.
		/// </summary>
		protected internal TLabel PictureLabel
		{
			get 
			{
				return this.FPictureLabel;
			}
		}
		
		#region stored_Filter

		/// <summary>
		/// Stored-property hook: returns true only when Filter differs from
		/// GraphicFilter(TGraphic.mw.bnn), so the default filter is not streamed.
		/// </summary>
		public bool stored_Filter()
		{
			bool result = this.IsFilterStored();
			return result;
		}

		#endregion stored_Filter

		/// <summary>
		/// Sets the default filter first, so IsFilterStored starts out false. It then creates five
		/// controls, all owned by the dialog. The hierarchy is picture panel to label (top),
		/// preview button and paint panel (client), and paint panel to image (client).
		/// </summary>
		public TOpenPictureDialog(Component AOwner) : base(AOwner)			
		{
			this.Filter = Elrevia.Vcl.Units.Graphics.GraphicFilter(TGraphic.mw.bnn);
			#region Initialized fields

			this.FPicturePanel = new TPanel(this);
			this.FPictureLabel = new TLabel(this);

			this.FPreviewButton = new TSpeedButton(this);
			this.FPaintPanel = new TSilentPaintPanel(this);
			this.FImageCtrl = new TImage(this);

			#endregion Initialized fields
			// Build controls
			TPanel LPicturePanel = this.FPicturePanel;
			LPicturePanel.Name = "PicturePanel";
			LPicturePanel.Caption = "";
			((TWinControl)LPicturePanel).SetBounds(204, 5, 169, 200);
			LPicturePanel.BevelOuter = TPanelBevel.bvNone;
			LPicturePanel.BorderWidth = (int)(TBorderWidth)6;
			LPicturePanel.TabOrder = (TTabOrder) 1;
			TLabel LPictureLabel = this.FPictureLabel;
			LPictureLabel.Name = "PictureLabel";
			LPictureLabel.Caption = "";
			LPictureLabel.SetBounds(6, 6, 157, 23);
			LPictureLabel.Align = TAlign.alTop;
			LPictureLabel.AutoSize = false;
			LPictureLabel.Parent = LPicturePanel;
			TSpeedButton LPreviewButton = this.FPreviewButton;
			LPreviewButton.Name = "PreviewButton";
			LPreviewButton.SetBounds(77, 1, 23, 22);
			LPreviewButton.Enabled = false;
			// Loads the button glyph from the PREVIEWGLYPH resource in the executing assembly.
			LPreviewButton.Glyph.LoadFromResourceName("PREVIEWGLYPH", "Elrevia.Vcl.ExtDlgs", System.Reflection.Assembly.GetExecutingAssembly(), (System.Globalization.CultureInfo) null);
			LPreviewButton.Hint = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SPreviewLabel");
			LPreviewButton.ParentShowHint = false;
			LPreviewButton.ShowHint = true;
			LPreviewButton.OnClick += new TNotifyEvent(PreviewClick);
			LPreviewButton.Parent = LPicturePanel;
			TPanel LPaintPanel = this.FPaintPanel;
			LPaintPanel.Name = "PaintPanel";
			LPaintPanel.Caption = "";
			((TWinControl)LPaintPanel).SetBounds(6, 29, 157, 145);
			LPaintPanel.Align = TAlign.alClient;
			LPaintPanel.BevelInner = TPanelBevel.bvRaised;
			LPaintPanel.BevelOuter = TPanelBevel.bvLowered;
			LPaintPanel.TabOrder = (TTabOrder) 0;
			LPaintPanel.Parent = LPicturePanel;
			TImage LImageCtrl = this.FImageCtrl;
			LImageCtrl.Name = "PaintBox";
			LImageCtrl.Align = TAlign.alClient;
			// Double-clicking the image opens the same preview as the button.
			LImageCtrl.OnDblClick += new TNotifyEvent(PreviewClick);
			LImageCtrl.Parent = LPaintPanel;
			LImageCtrl.Proportional = true;
			LImageCtrl.Stretch = true;
			LImageCtrl.Center = true;
			// Lets the image be drawn progressively while a large picture loads.
			LImageCtrl.IncrementalDisplay = true;
		}
		
		#region Execute

		/// <summary>
		/// Chooses the template on every call, because Options may change between calls.
		/// "DLGTEMPLATE" is used only when new-style controls are on and ofOldStyleDialog is
		/// absent; otherwise the template is empty.
		/// </summary>
		public override bool Execute(uint ParentWnd)
		{
			if (Elrevia.Vcl.Units.Controls.NewStyleControls && ((this.Options & TOpenOptions.ofOldStyleDialog) == 0))
			{
				this.Template = "DLGTEMPLATE";
			}
			else
			{
				this.Template = "";
			}
			bool result = base.Execute(ParentWnd);
			return result;
		}

		#endregion Execute

		/// <summary>
		/// Forces the ExtDlgs unit class constructor to run before this class is first used.
		/// </summary>
		static TOpenPictureDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtDlgs).TypeHandle);
		}

		/// <summary>
		/// Returns true unless FileGetAttr yields -1 for the name.
		/// </summary>
		private static bool ValidFile(String FileName)
		{
			bool result = Elrevia.Vcl.Units.SysUtils.FileGetAttr(FileName) != ((int) -1 /* faNotReal */);
			return result;
		}

	}

	#endregion TOpenPictureDialog

	#region TSilentPaintPanel

	/// <summary>
	/// Panel used as the image host. It turns an exception raised during painting into a caption
	/// instead of letting it propagate.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ExtDlgs")]
	internal class TSilentPaintPanel : TPanel
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		protected internal class TSilentPaintPanelMeta : TPanel.abe
		{
			public static TSilentPaintPanel.TSilentPaintPanelMeta SilentPaintPanelInstance;
			
			public	TSilentPaintPanelMeta()
			{
				this.FInstanceTypeHandle = typeof(TSilentPaintPanel).TypeHandle;
				// Parent meta object taken from TPanel.abe.cbg, as given.
				this.FClassParent = TPanel.abe.cbg;
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TSilentPaintPanel(AOwner);
				return result;
			}

			static	TSilentPaintPanelMeta()
			{
				TSilentPaintPanel.TSilentPaintPanelMeta.SilentPaintPanelInstance = new TSilentPaintPanel.TSilentPaintPanelMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSilentPaintPanel).TypeHandle);
			}
		}
		#region WMPaint

		/// <summary>
		/// Message method bound to WM_PAINT. Any exception from the base paint handling is caught,
		/// and the panel caption is set to the SInvalidImage text.
		/// </summary>
		[Elrevia.Delphi.MessageMethod(((int) Elrevia.Vcl.Units.Messages.WM_PAINT) )]
		public virtual void WMPaint(ref TWMPaint Msg)
		{
			try
			{
				base.WMPaint(ref Msg);
			}
			catch (System.Exception)
			{
				this.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SInvalidImage");
			}
		}

		#endregion WMPaint

		static TSilentPaintPanel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtDlgs).TypeHandle);
		}
		public TSilentPaintPanel(Component AOwner) : base(AOwner)			
		{
		}

	}

	#endregion TSilentPaintPanel

	#region TSavePictureDialog

	/// <summary>
	/// Save dialog that keeps the whole picture panel and preview behaviour of TOpenPictureDialog;
	/// only the launch call differs.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ExtDlgs")]
	public class TSavePictureDialog : TOpenPictureDialog
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class TSavePictureDialogMeta : TOpenPictureDialog.TOpenPictureDialogMeta
		{
			public static TSavePictureDialog.TSavePictureDialogMeta SavePictureDialogInstance;
			
			public	TSavePictureDialogMeta()
			{
				this.FInstanceTypeHandle = typeof(TSavePictureDialog).TypeHandle;
				// Reading OpenPictureDialogInstance triggers TOpenPictureDialogMeta's static
				// constructor, so the parent is assigned before use.
				this.FClassParent = TOpenPictureDialog.TOpenPictureDialogMeta.OpenPictureDialogInstance;
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TSavePictureDialog(AOwner);
				return result;
			}

			static	TSavePictureDialogMeta()
			{
				TSavePictureDialog.TSavePictureDialogMeta.SavePictureDialogInstance = new TSavePictureDialog.TSavePictureDialogMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSavePictureDialog).TypeHandle);
			}
		}
		#region LaunchDialog

		/// <summary>
		/// Launches through GetSaveFileName with the same dialog data block the base prepared.
		/// </summary>
		protected internal override Elrevia.Delphi.System.LongBool LaunchDialog(IntPtr DialogData)
		{
			Elrevia.Delphi.System.LongBool result = Elrevia.Vcl.Units.CommDlg.GetSaveFileName(DialogData);
			return result;
		}

		#endregion LaunchDialog

		static TSavePictureDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtDlgs).TypeHandle);
		}
		public TSavePictureDialog(Component AOwner) : base(AOwner)			
		{
		}

	}

	#endregion TSavePictureDialog
}

namespace Elrevia.Vcl
{
	using System.ComponentModel;

	using System.Drawing;

	using Elrevia.Vcl.Units;

	#region TSavePicture

	/// <summary>
	/// Dialog action whose dialog class is the TSavePictureDialog meta singleton.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ExtActns")]
	public class TSavePicture : TCommonDialogAction
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TSavePictureMeta : TCommonDialogAction.adv
		{
			public static TSavePicture.TSavePictureMeta SavePictureInstance;
			
			public	TSavePictureMeta()
			{
				this.FInstanceTypeHandle = typeof(TSavePicture).TypeHandle;
				this.FClassParent = TCommonDialogAction.adv.cdy;
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TSavePicture(AOwner);
				return result;
			}

			static	TSavePictureMeta()
			{
				TSavePicture.TSavePictureMeta.SavePictureInstance = new TSavePicture.TSavePictureMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSavePicture).TypeHandle);
			}
		}
		#region GetDialog

		/// <summary>
		/// The as cast yields null when FDialog is null or is not a TSavePictureDialog.
		/// </summary>
		internal TSavePictureDialog GetDialog()
		{
			TSavePictureDialog result = this.FDialog as TSavePictureDialog; /* Safe typecast */
			return result;
		}

		#endregion GetDialog

		#region GetDialogClass

		protected internal override TCommonDialog.pz GetDialogClass()
		{
			// Returns the meta singleton for TSavePictureDialog as the dialog class.
			TCommonDialog.pz result = TSavePictureDialog.TSavePictureDialogMeta.SavePictureDialogInstance;
			return result;
		}

		#endregion GetDialogClass

		#region Dialog

		[Browsable(true)]
		public TSavePictureDialog Dialog
		{
			get 
			{
				TSavePictureDialog result = this.GetDialog();
				return result;
			}
		}

		#endregion Dialog

		#region Caption

		/// <summary>
		/// This and the following redeclarations only pass through to the base, adding Browsable
		/// and, where given, DefaultValue attributes for the designer.
		/// </summary>
		[Browsable(true)]
		public new String Caption
		{
			get 
			{
				return base.Caption;
			}
			set 
			{
				base.Caption = value;
			}
		}

		#endregion Caption

		#region Enabled

		[Browsable(true)]
		[DefaultValue((short) -1 /* True */)]
		public new bool Enabled
		{
			get 
			{
				return base.Enabled;
			}
			set 
			{
				base.Enabled = value;
			}
		}

		#endregion Enabled

		#region HelpContext

		[Browsable(true)]
		[DefaultValue(0)]
		public new THelpContext HelpContext
		{
			get 
			{
				return base.HelpContext;
			}
			set 
			{
				base.HelpContext = value;
			}
		}

		#endregion HelpContext

		#region HelpKeyword

		[Browsable(true)]
		public new String HelpKeyword
		{
			get 
			{
				return base.HelpKeyword;
			}
			set 
			{
				base.HelpKeyword = value;
			}
		}

		#endregion HelpKeyword

		#region HelpType

		[Browsable(true)]
		[DefaultValue((short) 0)]
		public new THelpType HelpType
		{
			get 
			{
				return base.HelpType;
			}
			set 
			{
				base.HelpType = value;
			}
		}

		#endregion HelpType

		#region Hint

		[Browsable(true)]
		public new String Hint
		{
			get 
			{
				return base.Hint;
			}
			set 
			{
				base.Hint = value;
			}
		}

		#endregion Hint

		#region ImageIndex

		[Browsable(true)]
		[DefaultValue(((int) -1)  /* unchecked((int) $ffffffff) */)]
		[TImageIndex]
		public new int ImageIndex
		{
			[return: TImageIndex]
			get 
			{
				return base.ImageIndex;
			}
			[param: TImageIndex]
			set 
			{
				base.ImageIndex = value;
			}
		}

		#endregion ImageIndex

		#region ShortCut

		[Browsable(true)]
		[DefaultValue((short) 0)]
		public new TShortCut ShortCut
		{
			get 
			{
				return base.ShortCut;
			}
			set 
			{
				base.ShortCut = value;
			}
		}

		#endregion ShortCut

		#region SecondaryShortCuts

		public new TShortCutList SecondaryShortCuts
		{
			get 
			{
				return base.SecondaryShortCuts;
			}
			set 
			{
				base.SecondaryShortCuts = value;
			}
		}

		#endregion SecondaryShortCuts

		#region stored_SecondaryShortCuts

		/// <summary>
		/// Delegates the storage decision for SecondaryShortCuts to the base.
		/// </summary>
		public bool stored_SecondaryShortCuts()
		{
			bool result = base.stored_SecondaryShortCuts();
			return result;
		}

		#endregion stored_SecondaryShortCuts

		#region Visible

		[Browsable(true)]
		[DefaultValue((short) -1 /* True */)]
		public new bool Visible
		{
			get 
			{
				return base.Visible;
			}
			set 
			{
				base.Visible = value;
			}
		}

		#endregion Visible

		#region OnHint

		/// <summary>
		/// Synchronized instance methods lock on this, the same monitor the event accessors below
		/// use.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint()
		{
			THintEvent result = base.get_OnHint();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}

		/// <summary>
		/// Adds and removes handlers on the base event while holding the lock on this.
		/// </summary>
		public new event THintEvent OnHint
		{
			add 
			{
				lock (this)
				{
					base.OnHint += value;
				}
			}
			remove 
			{
				lock (this)
				{
					base.OnHint -= value;
				}
			}
		}

		#endregion OnHint

		#region OnUpdate

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnUpdate()
		{
			TNotifyEvent result = base.get_OnUpdate();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}

		public new event TNotifyEvent OnUpdate
		{
			add 
			{
				lock (this)
				{
					base.OnUpdate += value;
				}
			}
			remove 
			{
				lock (this)
				{
					base.OnUpdate -= value;
				}
			}
		}

		#endregion OnUpdate

		#region OnAccept

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnAccept()
		{
			TNotifyEvent result = base.get_OnAccept();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnAccept(TNotifyEvent Value)
		{
			base.set_OnAccept(Value);
		}

		public new event TNotifyEvent OnAccept
		{
			add 
			{
				lock (this)
				{
					base.OnAccept += value;
				}
			}
			remove 
			{
				lock (this)
				{
					base.OnAccept -= value;
				}
			}
		}

		#endregion OnAccept

		#region OnCancel

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnCancel()
		{
			TNotifyEvent result = base.get_OnCancel();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnCancel(TNotifyEvent Value)
		{
			base.set_OnCancel(Value);
		}

		public new event TNotifyEvent OnCancel
		{
			add 
			{
				lock (this)
				{
					base.OnCancel += value;
				}
			}
			remove 
			{
				lock (this)
				{
					base.OnCancel -= value;
				}
			}
		}

		#endregion OnCancel

		/// <summary>
		/// Forces the ExtActns unit class constructor to run before this class is first used.
		/// </summary>
		static TSavePicture()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtActns).TypeHandle);
		}
		public TSavePicture(Component AOwner) : base(AOwner)			
		{
		}

	}

	#endregion TSavePicture

	#region TURLAction

	/// <summary>
	/// Action that carries a URL string and enables itself only while the URL is set.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ExtActns")]
	public class TURLAction : TCustomAction
	{
		/// <summary>
		/// Backing field for URL. UpdateTarget reads it to decide Enabled.
		/// </summary>
		internal String FURL;
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TURLActionMeta : TCustomAction.pf
		{
			public static TURLAction.TURLActionMeta URLActionInstance;
			
			public	TURLActionMeta()
			{
				this.FInstanceTypeHandle = typeof(TURLAction).TypeHandle;
				this.FClassParent = TCustomAction.pf.bps;
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TURLAction(AOwner);
				return result;
			}

			static	TURLActionMeta()
			{
				TURLAction.TURLActionMeta.URLActionInstance = new TURLAction.TURLActionMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TURLAction).TypeHandle);
			}
		}
		#region HandlesTarget

		/// <summary>
		/// Claims every target, including null, so the action is always considered for updating.
		/// </summary>
		public override bool HandlesTarget(Object Target)
		{
			bool result = true;
			return result;
		}

		#endregion HandlesTarget

		#region UpdateTarget

		/// <summary>
		/// A null or empty URL disables the action; any other value enables it.
		/// </summary>
		public override void UpdateTarget(Object Target)
		{
			this.Enabled = !String.IsNullOrEmpty(this.FURL);
		}

		#endregion UpdateTarget

		#region Caption

		[Browsable(true)]
		public new String Caption
		{
			get 
			{
				return base.Caption;
			}
			set 
			{
				base.Caption = value;
			}
		}

		#endregion Caption

		#region Enabled

		[Browsable(true)]
		[DefaultValue((short) -1 /* True */)]
		public new bool Enabled
		{
			get 
			{
				return base.Enabled;
			}
			set 
			{
				base.Enabled = value;
			}
		}

		#endregion Enabled

		#region HelpContext

		[Browsable(true)]
		[DefaultValue(0)]
		public new THelpContext HelpContext
		{
			get 
			{
				return base.HelpContext;
			}
			set 
			{
				base.HelpContext = value;
			}
		}

		#endregion HelpContext

		#region HelpKeyword

		[Browsable(true)]
		public new String HelpKeyword
		{
			get 
			{
				return base.HelpKeyword;
			}
			set 
			{
				base.HelpKeyword = value;
			}
		}

		#endregion HelpKeyword

		#region HelpType

		[Browsable(true)]
		[DefaultValue((short) 0)]
		public new THelpType HelpType
		{
			get 
			{
				return base.HelpType;
			}
			set 
			{
				base.HelpType = value;
			}
		}

		#endregion HelpType

		#region Hint

		[Browsable(true)]
		public new String Hint
		{
			get 
			{
				return base.Hint;
			}
			set 
			{
				base.Hint = value;
			}
		}

		#endregion Hint

		#region ImageIndex

		[Browsable(true)]
		[DefaultValue(((int) -1)  /* unchecked((int) $ffffffff) */)]
		[TImageIndex]
		public new int ImageIndex
		{
			[return: TImageIndex]
			get 
			{
				return base.ImageIndex;
			}
			[param: TImageIndex]
			set 
			{
				base.ImageIndex = value;
			}
		}

		#endregion ImageIndex

		#region ShortCut

		[Browsable(true)]
		[DefaultValue((short) 0)]
		public new TShortCut ShortCut
		{
			get 
			{
				return base.ShortCut;
			}
			set 
			{
				base.ShortCut = value;
			}
		}

		#endregion ShortCut

		#region SecondaryShortCuts

		public new TShortCutList SecondaryShortCuts
		{
			get 
			{
				return base.SecondaryShortCuts;
			}
			set 
			{
				base.SecondaryShortCuts = value;
			}
		}

		#endregion SecondaryShortCuts

		#region stored_SecondaryShortCuts

		public bool stored_SecondaryShortCuts()
		{
			bool result = base.stored_SecondaryShortCuts();
			return result;
		}

		#endregion stored_SecondaryShortCuts

		#region Visible

		[Browsable(true)]
		[DefaultValue((short) -1 /* True */)]
		public new bool Visible
		{
			get 
			{
				return base.Visible;
			}
			set 
			{
				base.Visible = value;
			}
		}

		#endregion Visible

		#region URL

		/// <summary>
		/// The setter only stores the value; Enabled follows on the next UpdateTarget.
		/// </summary>
		[Browsable(true)]
		public String URL
		{
			get 
			{
				return this.FURL;
			}
			set 
			{
				this.FURL = value;
			}
		}

		#endregion URL

		#region OnHint

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint()
		{
			THintEvent result = base.get_OnHint();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}

		/// <summary>
		/// Handlers are added and removed under the same lock as the synchronized accessors above.
		/// </summary>
		public new event THintEvent OnHint
		{
			add 
			{
				lock (this)
				{
					base.OnHint += value;
				}
			}
			remove 
			{
				lock (this)
				{
					base.OnHint -= value;
				}
			}
		}

		#endregion OnHint

		#region OnUpdate

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnUpdate()
		{
			TNotifyEvent result = base.get_OnUpdate();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}

		public new event TNotifyEvent OnUpdate
		{
			add 
			{
				lock (this)
				{
					base.OnUpdate += value;
				}
			}
			remove 
			{
				lock (this)
				{
					base.OnUpdate -= value;
				}
			}
		}

		#endregion OnUpdate

		/// <summary>
		/// Forces the ExtActns unit class constructor to run before this class is first used.
		/// </summary>
		static TURLAction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtActns).TypeHandle);
		}
		public TURLAction(Component AOwner) : base(AOwner)			
		{
		}

	}

	#endregion TURLAction
}
