// The declarations under FLAT_REPEATS repeat those of flat Elrevia.Vcl (001 ExtDlgs.cs), which is built; they stay out.
// The about box maboutexp.T_ZX is built here.
using System;

#if FLAT_REPEATS
namespace Elrevia.Vcl.ExtDlgs
{
using Messages;
using Types;
using Classes;
using Controls;
using Graphics;
using Forms;
using Buttons;
using Dialogs;
using StdCtrls;
using ExtCtrls;

	internal class TSilentPaintPanel : TPanel
	{
		/// <summary>
		/// Message 15 is WM_PAINT; a picture that throws while painting would otherwise raise on
		/// every repaint, so the failure is turned into an "invalid image" caption.
		/// </summary>
		[Elrevia.Delphi.System.MessageMethod(15)]
        public virtual void WMPaint(ref TWMPaint Msg)
		{
			try
			{
				base.WMPaint(ref Msg);
			}
			catch (System.Exception E)
			{
				object tempRefException = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
				Elrevia.Delphi.System.Unit.ExceptionObject = tempRefException;
				Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidImage");
				Elrevia.Delphi.System.Unit.ExceptionObject = null;
			}
		}
		static TSilentPaintPanel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtDlgs.Unit).TypeHandle);
		}
		public TSilentPaintPanel(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		protected internal class _Class : Elrevia.Vcl.ExtCtrls.TPanel._Class
		{
			public static TSilentPaintPanel._Class Instance;
			public _Class()
			{
				FInstanceTypeHandle = typeof(TSilentPaintPanel).TypeHandle;
				FClassParent = TPanel._Class.Instance;
			}
			static _Class()
			{
				Instance = new TSilentPaintPanel._Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSilentPaintPanel).TypeHandle);
			}
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TSilentPaintPanel(AOwner);
			}
		}
	}

	public class TOpenPictureDialog : Dialogs.TOpenDialog
	{
		/// <summary>
		/// The filter is stored in the form file only when it differs from the default graphic
		/// filter set in the constructor.
		/// </summary>
		internal bool IsFilterStored()
		{
			return Elrevia.Delphi.System.Unit.WStrCmp(Filter, Graphics.Unit.GraphicFilter(Graphics.TGraphic._Class.Instance)) != 0;
		}

		internal TPanel FPicturePanel;
		internal TLabel FPictureLabel;
		internal TSpeedButton FPreviewButton;
		internal TPanel FPaintPanel;
		internal TImage FImageCtrl;
		internal string FSavedFilename;

		internal void PreviewKeyPress(System.Object Sender, ref char Key)
		{
			if (Key == Elrevia.Vcl.Windows.Unit.VK_ESCAPE)
				(Sender as TForm).Close();
		}

		protected internal virtual void PreviewClick(System.Object Sender)
		{
			TForm PreviewForm = new TForm ((System.ComponentModel.Component) this);
			try
			{
				PreviewForm.Name = "PreviewForm";
				PreviewForm.Visible = false;
				PreviewForm.Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SPreviewLabel");
				PreviewForm.BorderStyle = Forms.TFormBorderStyle.bsSizeToolWin;
				PreviewForm.KeyPreview = true;
				PreviewForm.Position = Forms.TPosition.poScreenCenter;
				// KeyPreview routes every key to the form first, so Escape closes the preview
				// whichever control has focus.
				PreviewForm.set_OnKeyPress(new Controls.TKeyPressEvent(PreviewKeyPress));
				TPanel Panel = new TPanel(PreviewForm);
				Panel.Name = "Panel";
				Panel.Caption = "";
				Panel.Align = Controls.TAlign.alClient;
				Panel.BevelOuter = Controls.TBevelCut.bvNone;
				Panel.BorderStyle = Forms.TBorderStyle.bsSingle;
				Panel.BorderWidth = 5;
				Panel.Color = Graphics.Unit.clWindow;
				Panel.Parent = PreviewForm;
				Panel.DoubleBuffered = true;
				TImage Image = new TImage(PreviewForm);
				Image.Name = "Image";
				Image.Align = Controls.TAlign.alClient;
				Image.Stretch = true;
				Image.Proportional = true;
				Image.Center = true;
				Image.Picture.Assign(ImageCtrl.Picture);
				Image.Parent = Panel;
				// A picture width of 0 means nothing is loaded, so the form keeps its default
				// size.
				if (ImageCtrl.Picture.Width > 0)
				{
					// Sizes the preview to the picture plus the panel's border overhead plus 10,
					// capped at three quarters of the monitor; e.g. a 2000-pixel-wide picture on a
					// 1600-wide monitor gets a client width of 1200.
					PreviewForm.ClientWidth = Elrevia.Vcl.Math.Unit.Min(PreviewForm.Monitor.Width * 3 / 4, ImageCtrl.Picture.Width + (PreviewForm.ClientWidth - Panel.ClientWidth) + 10);
					PreviewForm.ClientHeight = Elrevia.Vcl.Math.Unit.Min(PreviewForm.Monitor.Height * 3 / 4, ImageCtrl.Picture.Height + (PreviewForm.ClientHeight - Panel.ClientHeight) + 10);
				}
				PreviewForm.ShowModal();
			}
			finally
			{
				// The form is owned by the dialog but freed explicitly, so each preview click
				// leaves no form behind.
				PreviewForm.Free();
			}
		}

		protected internal override void DoClose()
		{
			base.DoClose();
			// Hides the speed button's hint, which could otherwise stay on screen after the dialog
			// closes.
			Elrevia.Vcl.Forms.Unit.Application.HideHint();
		}

		protected internal override void DoSelectionChange()
		{
			bool LoadFailed;
			string S = FileName;
			// Reloads only when the selected name differs from the last one handled, so repeated
			// selection-change notifications for the same file skip the disk load.
			if (Elrevia.Delphi.System.Unit.WStrCmp(S, FSavedFilename) != 0)
			{
				FSavedFilename = S;
				// Despite its name, LoadFailed is true here when a load should be attempted; it
				// ends true only if the picture loaded, and false sends the code to the cleared
				// "no picture" state below.
				LoadFailed = SysUtils.Unit.FileExists(S) && CanLoad(S);
				if (LoadFailed)
				{
					try
					{
						FImageCtrl.Picture.LoadFromFile(S);
						FPictureLabel.Caption = SysUtils.Unit.Format(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SPictureDesc"), new System.Object[] { FImageCtrl.Picture.Width, FImageCtrl.Picture.Height });
						FPreviewButton.Enabled = true;
						FPaintPanel.Caption = "";
					} catch (System.Exception E) {
						object tempRefException = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
						Elrevia.Delphi.System.Unit.ExceptionObject = tempRefException;
						// Any exception from loading or formatting falls back to the cleared state
						// instead of escaping from the dialog's selection callback.
						LoadFailed = false;
						Elrevia.Delphi.System.Unit.ExceptionObject = null;
					}
				}
				if (!LoadFailed)
				{
					FPictureLabel.Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SPictureLabel");
					FPreviewButton.Enabled = false;
					FImageCtrl.Picture = null;
					FPaintPanel.Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:srNone");
				}
			}
			base.DoSelectionChange();
		}

		protected internal override void DoShow()
		{
			Types.TRect I;
			Windows.Unit.GetClientRect(Handle, out I);
			Types.TRect R = GetStaticRect();
			// Left + (Right - Left) equals R.Right, so the picture panel starts at the right edge
			// of the dialog's standard area and fills the rest of the client rectangle.
			I.Left = R.Left + (R.Right - R.Left);
			I.Top = I.Top + 4;
			FPicturePanel.BoundsRect = I;
			FPreviewButton.Left = FPaintPanel.BoundsRect.Right - FPreviewButton.Width - 2;
			FImageCtrl.Picture = null;
			// Clearing the saved name makes the first selection after each show reload, even if it
			// names the same file as the previous run.
			FSavedFilename = "";
			FPaintPanel.Caption = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:srNone");
			// Parenting to the dialog window handle rather than a VCL parent embeds the panel
			// inside the native file dialog; this needs Handle, so it runs in DoShow and not in
			// the constructor.
			FPicturePanel.ParentWindow = Handle;
			base.DoShow();
		}

		protected internal TImage ImageCtrl { get { return FImageCtrl; } }

		protected internal TLabel PictureLabel { get { return FPictureLabel; } }

		[System.Runtime.CompilerServices.SpecialName]
		public string get_Filter() { return base.Filter; }
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Filter(string Value) { base.Filter = Value; }
		public bool stored_Filter() { return IsFilterStored(); }

		public TOpenPictureDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Filter = Graphics.Unit.GraphicFilter(Graphics.TGraphic._Class.Instance);
			FPicturePanel = new TPanel(this);
			TPanel Panel;
			Panel = FPicturePanel;
			Panel.Name = "PicturePanel";
			Panel.Caption = "";
			Panel.SetBounds(204, 5, 169, 200);
			Panel.BevelOuter = Controls.TBevelCut.bvNone;
			Panel.BorderWidth = TBorderWidth.Create(6);
			Panel.TabOrder = TTabOrder.Create(1);
			FPictureLabel = new TLabel(this);
			TLabel Label;
			Label = FPictureLabel;
			Label.Name = "PictureLabel";
			Label.Caption = "";
			Label.SetBounds(6, 6, 157, 23);
			Label.Align = Controls.TAlign.alTop;
			Label.AutoSize = false;
			Label.Parent = FPicturePanel;
			FPreviewButton = new TSpeedButton(this);
			TSpeedButton Button;
			Button = FPreviewButton;
			Button.Name = "PreviewButton";
			Button.SetBounds(77, 1, 23, 22);
			Button.Enabled = false;
			Button.Glyph.LoadFromResourceName("PREVIEWGLYPH", "Elrevia.Vcl.ExtDlgs", System.Reflection.Assembly.GetExecutingAssembly(), null);
			Button.Hint = Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SPreviewLabel");
			Button.ParentShowHint = false;
			Button.ShowHint = true;
			Button.set_OnClick(new Elrevia.Vcl.Classes.TNotifyEvent(PreviewClick));
			Button.Parent = FPicturePanel;
			// Uses the silent panel so paint errors of the previewed image show as a caption, not
			// an exception.
			FPaintPanel = new TSilentPaintPanel(this);
			TPanel PaintPanel;
			PaintPanel = FPaintPanel;
			PaintPanel.Name = "PaintPanel";
			PaintPanel.Caption = "";
			PaintPanel.SetBounds(6, 29, 157, 145);
			PaintPanel.Align = Controls.TAlign.alClient;
			PaintPanel.BevelInner = Controls.TBevelCut.bvRaised;
			PaintPanel.BevelOuter = Controls.TBevelCut.bvLowered;
			PaintPanel.TabOrder = TTabOrder.Create(0);
			FImageCtrl = new TImage(this);
			TImage ImageCtrl;
			PaintPanel.Parent = FPicturePanel;
			ImageCtrl = FImageCtrl;
			ImageCtrl.Name = "PaintBox";
			ImageCtrl.Align = Controls.TAlign.alClient;
			// Double-clicking the preview image opens the same enlarged view as the preview
			// button.
			ImageCtrl.set_OnDblClick(new Elrevia.Vcl.Classes.TNotifyEvent(PreviewClick));
			ImageCtrl.Parent = FPaintPanel;
			ImageCtrl.Proportional = true;
			ImageCtrl.Stretch = true;
			ImageCtrl.Center = true;
			ImageCtrl.IncrementalDisplay = true;
		}

		public override bool Execute([Elrevia.Vcl.Windows.HWND] uint ParentWnd)
		{
			// The custom template carrying the picture panel is used only with new-style dialogs;
			// old-style dialogs get no template.
			if (Controls.Unit.NewStyleControls && ((Options & TOpenOptions.ofOldStyleDialog) == 0))
				Template = "DLGTEMPLATE";
			else
				Template = "";
			return base.Execute(ParentWnd);
		}

		static TOpenPictureDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtDlgs.Unit).TypeHandle);
		}
		private static bool CanLoad([System.Runtime.InteropServices.In] string FileName)
		{
			// FileGetAttr returns -1 when the attributes cannot be read, which this treats as not
			// loadable.
			return !(SysUtils.Unit.FileGetAttr(FileName) == -1);
		}
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class _Class : TOpenDialog._Class
		{
			public static TOpenPictureDialog._Class Instance;
			public _Class()
			{
				FInstanceTypeHandle = typeof(TOpenPictureDialog).TypeHandle;
				FClassParent = TOpenDialog._Class.Instance;
			}
			static _Class()
			{
				Instance = new TOpenPictureDialog._Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOpenPictureDialog).TypeHandle);
			}
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TOpenPictureDialog(AOwner);
			}
		} //_Class
	}
} //ExtDlgs
#endif

namespace maboutexp {

    using Elrevia.Vcl.Forms;

    /// <summary>
    /// About box whose picture is hidden by clicking Label1, Label2, Label4, Label3, Label5 in that
    /// order, then BitBtn1.
    /// </summary>
    public class T_ZX : TForm
	{
		public Elrevia.Vcl.TLabel Label1;
		public Elrevia.Vcl.TLabel Label2;
		public Elrevia.Vcl.Buttons.TBitBtn BitBtn1;
		public Elrevia.Vcl.TLabel Label3;
		public Elrevia.Vcl.TBevel Bevel1;
		public Elrevia.Vcl.TLabel Label4;
		public Elrevia.Vcl.TImage Image1;
		public Elrevia.Vcl.TLabel Label5;
		public Elrevia.Vcl.TImage Image;
		public Elrevia.Vcl.TPanel Panel;
		public Elrevia.Vcl.TLabel Label14;
		public Elrevia.Vcl.TLabel Label6;
		public Elrevia.Vcl.TLabel Label7;
		public Elrevia.Vcl.TLabel Label8;
		public Elrevia.Vcl.TLabel Label9;
		public Elrevia.Vcl.TLabel Label13;
	    public void FormShow(object Sender)
		{
			System.Text.StringBuilder _USound = new System.Text.StringBuilder(260);
			// The short path form is used because the path is pasted unquoted into an MCI command
			// string, where spaces would split it; the buffer holds 260 characters.
			Elrevia.Vcl.Windows.Unit.GetShortPathName(mUtils.Units.mUtils.AssertDir(Elrevia.Vcl.SysUtils.Unit.ExtractFilePath(Elrevia.Delphi.System.Unit.ParamStr(0))) + "The ZalnoZa Sound.mid", _USound, ((uint)260));
			maboutexp.Unit.Sound = _USound.ToString();
			Elrevia.Delphi.TObjectHelper.Free(_USound);
			// Plays asynchronously since no wait flag is given; FormClose stops it using the same
			// stored path.
			Elrevia.Vcl.MMSystem.Unit.mciSendString("play " + maboutexp.Unit.Sound, null, (uint)0, (uint)0);
			Image.Visible = true;
			// Resets the click sequence each time the form is shown, so a partial sequence from an
			// earlier showing never carries over.
			maboutexp.Unit.Sequence = 0;
		}
		public void Label1Click(object Sender)
		{
			// Any click out of order sets Sequence to -1, and only Label1 with Sequence 0 advances
			// it, so a wrong click can only be recovered by showing the form again.
			if (Unit.Sequence == 0)
				Unit.Sequence = 1;
			else
				Unit.Sequence = -1;
		}
		public void Label2Click(object Sender)
		{
			if (Unit.Sequence == 1)
				Unit.Sequence = 2;
			else
				Unit.Sequence = -1;
		}
		public void Label4Click(object Sender)
		{
			if (Unit.Sequence == 2)
				Unit.Sequence = 3;
			else
				Unit.Sequence = -1;
		}
		public void Label3Click(object Sender)
		{
			if (Unit.Sequence == 3)
				Unit.Sequence = 4;
			else
				Unit.Sequence = -1;
		}
		public void Label5Click(object Sender)
		{
			if (Unit.Sequence == 4)
				Unit.Sequence = 5;
			else
				Unit.Sequence = -1;
		}
		public void BitBtn1Click(object Sender)
		{
			// When the sequence is complete, the button hides the picture and resets the sequence
			// instead of closing the form; a second press closes it.
			if (Unit.Sequence == 5)
			{
				Unit.Sequence = -1;
				Image.Visible = false;
			}
			else
				ModalResult = Elrevia.Vcl.Controls.Unit.mrOk;
		}
		public void FormClose(object Sender, ref Elrevia.Vcl.TCloseAction Action)
		{
			Elrevia.Vcl.MMSystem.Unit.mciSendString("stop " + maboutexp.Unit.Sound, null, (uint)0, (uint)0);
		}
		static T_ZX()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(maboutexp.Unit).TypeHandle);
		}
		public T_ZX(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		public T_ZX(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(TNewDialog))] TNewDialog Dialog) : base(AOwner, Dummy, Dialog)
		{
		}
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class _Class : TForm._Class
		{
			public static T_ZX._Class Instance;
			public _Class()
			{
				FInstanceTypeHandle = typeof(T_ZX).TypeHandle;
				FClassParent = TForm._Class.Instance;
			}
			static _Class()
			{
				Instance = new T_ZX._Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(T_ZX).TypeHandle);
			}
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new T_ZX(AOwner);
			}
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(TNewDialog))] TNewDialog Dialog)
			{
				return new T_ZX(AOwner, Dummy, Dialog);
			}
		}
	}
} //maboutexp

#if FLAT_REPEATS
namespace Elrevia.Vcl.ExtDlgs
{
    /// <summary>
    /// Reuses the whole open-picture dialog, preview included, and changes only the API call that
    /// shows it.
    /// </summary>
    public class TSavePictureDialog : TOpenPictureDialog
    {
        protected internal override Elrevia.Delphi.System.LongBool LaunchDialog(IntPtr DialogData)
        {
            return CommDlg.Unit.GetSaveFileName(DialogData);
        }

        static TSavePictureDialog()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtDlgs.Unit).TypeHandle);
        }
        public TSavePictureDialog(System.ComponentModel.Component AOwner) : base(AOwner)
        { }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class _Class : TOpenPictureDialog._Class
        {
            public static TSavePictureDialog._Class Instance;
            public _Class()
            {
                FInstanceTypeHandle = typeof(TSavePictureDialog).TypeHandle;
                FClassParent = TOpenPictureDialog._Class.Instance;
            }
            static _Class()
            {
                Instance = new TSavePictureDialog._Class();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSavePictureDialog).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TSavePictureDialog(AOwner);
            }
        }
    }
} //ExtDlgs
#endif
