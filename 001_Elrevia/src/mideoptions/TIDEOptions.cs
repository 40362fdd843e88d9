/*
 * Edits the fonts and colours used to draw script lines. FormCreate makes nine shared TFont
 * objects, and FormDestroy frees them. The Script list box is owner-drawn: each sample line gets a
 * font chosen by its leading text and is indented by IF/WIZARD LOOP/END nesting. The Element combo
 * and the Script list stay in step through two mapping switches. ReflectSelection then points
 * ActiveFont at the selected category's font and loads the colour and style controls from it.
 * Those controls write back into ActiveFont and refresh the list, so the preview updates at once.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mideoptions
{
	[Elrevia.Delphi.TUnitName("mideoptions")]
	public class TIDEOptions : TForm     {
		public TPageControl PageControl1;
		public TTabSheet TabSheet1;
		public TBitBtn BitBtn1;
		public TBitBtn BitBtn2;
		public TLabel Label1;
		public TFontDialog FontDialog;
		public TPanel Sample;
		public TButton ChangeFont;
		public TTabSheet TabSheet2;
		public TLabel Label2;
		public TComboBox Element;
		public TGroupBox GroupBox1;
		public TCheckBox Bold;
		public TCheckBox Italic;
		public TCheckBox Underline;
		public TLabel Label3;
		public TColorBox Color;
		public TListBox Script;
		public TLabel Label4;
		public TColorBox ColorBack;
		/// <summary>
		/// The font dialog opens on Sample's current font, and its choice is copied back only when
		/// Execute returns true.
		/// </summary>
		public void ChangeFontClick(Object Sender)
		{
			FontDialog.Font = Sample.Font;
			if (FontDialog.Execute())
				Sample.Font = FontDialog.Font;
		}
		public void FormShow(Object Sender)
		{
			// Selects the first sample line and runs ScriptClick so that Element and ActiveFont
			// are set before the style controls can be used.
			ColorBack.Selected = Script.Color;
			Script.ItemIndex = 0;
			ScriptClick(this);
		}
		public void ColorBackChange(Object Sender)
		{
			Script.Color = ColorBack.Selected;
        }
        /// <summary>
        /// Draws one script line: its 1-based number at Left+2 in the line-number font, then the
        /// text in the font for its category, shifted right by LeftAdjust.
        /// </summary>
        public void ScriptDrawItem(TWinControl Control , int Index , TRect Rect , TOwnerDrawState State)
		{
			int
				J = 0,
				LeftAdjust = 24;
			TCanvas
				Grup = null;
			// Every earlier line that begins with IF or WIZARD LOOP adds 12 pixels. Pos(...) == 1
			// means the line starts with that text, so a line such as IFX also counts.
			for (J = 1; (J <= (Index - 0)); J++)
			{
				if ((Elrevia.Delphi.Units.System.Pos("IF", Script.Items.get_Strings(J - 1)) == 1 || Elrevia.Delphi.Units.System.Pos("WIZARD LOOP", Script.Items.get_Strings(J - 1)) == 1))
					LeftAdjust += 12;
			}
			// This loop includes the current line, so an END line outdents to its IF's level, and
			// the 24 floor stops extra ENDs. For lines IF a / b / END: line b gets 24+12=36, and
			// the END line gets 36-12=24.
			for (J = 1; (J <= (Index + 1 - 0)); J++)
			{
				if ((Elrevia.Delphi.Units.System.Pos("END", Script.Items.get_Strings(J - 1)) == 1 && LeftAdjust > 24))
					LeftAdjust -= 12;
			}
			Grup = ((TListBox)(Control)).Canvas;
			Grup.FillRect(Rect);
			Grup.Font.Color = mideoptions.Units.mideoptions.pxfontLine.Color;
			Grup.Font.Style = mideoptions.Units.mideoptions.pxfontLine.Style;
			Grup.TextOut((int)(Rect.Left + 2), (int)(Rect.Top), 
			Convert.ToString(Index + 1));
			Grup.Font.Style = new TFontStyles();
			// The first matching prefix wins, so a line starting with // always uses the comment
			// font. Any line that matches no prefix falls through to the statement font.
			if (Elrevia.Delphi.Units.System.Pos("//", Script.Items.get_Strings(Index)) == 1)
			{
				Grup.Font.Color = mideoptions.Units.mideoptions.pxfontComment.Color;
				Grup.Font.Style = mideoptions.Units.mideoptions.pxfontComment.Style;
			}
			else if (Elrevia.Delphi.Units.System.Pos("CHECK/", Script.Items.get_Strings(Index)) == 1)
			{
				Grup.Font.Color = mideoptions.Units.mideoptions.pxfontPlugIn.Color;
				Grup.Font.Style = mideoptions.Units.mideoptions.pxfontPlugIn.Style;
			}
			else if (Elrevia.Delphi.Units.System.Pos("IF", Script.Items.get_Strings(Index)) == 1)
			{
				Grup.Font.Color = mideoptions.Units.mideoptions.pxfontFlowControl.Color;
				Grup.Font.Style = mideoptions.Units.mideoptions.pxfontFlowControl.Style;
			}
			else if (Elrevia.Delphi.Units.System.Pos("END", Script.Items.get_Strings(Index)) == 1)
			{
				Grup.Font.Color = mideoptions.Units.mideoptions.pxfontFlowControl.Color;
				Grup.Font.Style = mideoptions.Units.mideoptions.pxfontFlowControl.Style;
			}
			else if (Elrevia.Delphi.Units.System.Pos("APPLY", Script.Items.get_Strings(Index)) == 1)
			{
				Grup.Font.Color = mideoptions.Units.mideoptions.pxfontModifySystem.Color;
				Grup.Font.Style = mideoptions.Units.mideoptions.pxfontModifySystem.Style;
			}
			else if (Elrevia.Delphi.Units.System.Pos("INSTALL FILES", Script.Items.get_Strings(Index)) == 1)
			{
				Grup.Font.Color = mideoptions.Units.mideoptions.pxfontWindowsInstaller.Color;
				Grup.Font.Style = mideoptions.Units.mideoptions.pxfontWindowsInstaller.Style;
			}
			else if (Elrevia.Delphi.Units.System.Pos("[DEFINE WEB MEDIA", Script.Items.get_Strings(Index)) == 1)
			{
				Grup.Font.Color = mideoptions.Units.mideoptions.pxfontDirective.Color;
				Grup.Font.Style = mideoptions.Units.mideoptions.pxfontDirective.Style;
				// Directive lines and label lines ignore nesting and are always drawn at the base
				// indent of 24.
				LeftAdjust = 24;
			}
			else if (Elrevia.Delphi.Units.System.Pos("LABEL: ", Script.Items.get_Strings(Index)) == 1)
			{
				Grup.Font.Color = mideoptions.Units.mideoptions.pxfontLabel.Color;
				Grup.Font.Style = mideoptions.Units.mideoptions.pxfontLabel.Style;
				LeftAdjust = 24;
            }
            else
            {
                Grup.Font.Color = mideoptions.Units.mideoptions.pxfontStatement.Color;
                Grup.Font.Style = mideoptions.Units.mideoptions.pxfontStatement.Style;
            }
            Grup.TextOut((int)(Rect.Left + LeftAdjust), (int)(Rect.Top), 
			((TListBox)(Control)).Items.get_Strings(Index));
		}
		/// <summary>
		/// Maps each combo entry to its sample line in the list. Indices outside 0..7 leave the
		/// list selection as it was.
		/// </summary>
		public void ElementChange(Object Sender)
		{
			switch( Element.ItemIndex )
			{
				case 0:
					Script.ItemIndex = 0;
					break;
				case 1:
					Script.ItemIndex = 8;
					break;
				case 2:
					Script.ItemIndex = 7;
					break;
				case 3:
					Script.ItemIndex = 1;
					break;
				case 4:
					Script.ItemIndex = 3;
					break;
				case 5:
					Script.ItemIndex = 2;
					break;
				case 6:
					Script.ItemIndex = 4;
					break;
				case 7:
					Script.ItemIndex = 5;
					break;
			}
			ScriptClick(this);
		}
		public void ScriptClick(Object Sender)
		{
			switch( Script.ItemIndex )
			{
				case 0:
					Element.ItemIndex = 0;
					break;
				case 8:
					Element.ItemIndex = 1;
					break;
				case 7:
					Element.ItemIndex = 2;
					break;
				case 1:
					Element.ItemIndex = 3;
					break;
				case 3:
					Element.ItemIndex = 4;
					break;
				case 2:
					Element.ItemIndex = 5;
					break;
				case 4:
					Element.ItemIndex = 6;
					break;
				case 5:
					Element.ItemIndex = 7;
					break;
				case 6:
					Element.ItemIndex = 3;
					break;
			}
			ReflectSelection();
		}
		/// <summary>
		/// The bold, italic and underline handlers each set or clear one bit of ActiveFont.Style.
		/// Because ActiveFont is one of the shared fonts, every line of that category is redrawn
		/// with the change.
		/// </summary>
		public void BoldClick(Object Sender)
		{
			if (Bold.Checked)
				mideoptions.Units.mideoptions.ActiveFont.Style = mideoptions.Units.mideoptions.ActiveFont.Style | TFontStyles.fsBold;
			else
				mideoptions.Units.mideoptions.ActiveFont.Style = (TFontStyles)((byte)mideoptions.Units.mideoptions.ActiveFont.Style & ~(byte)TFontStyles.fsBold);
			Script.Refresh();
		}
		public void ItalicClick(Object Sender)
		{
			if (Italic.Checked)
				mideoptions.Units.mideoptions.ActiveFont.Style = mideoptions.Units.mideoptions.ActiveFont.Style | TFontStyles.fsItalic;
			else
				mideoptions.Units.mideoptions.ActiveFont.Style = (TFontStyles)((byte)mideoptions.Units.mideoptions.ActiveFont.Style & ~(byte)TFontStyles.fsItalic);
			Script.Refresh();
		}
		public void UnderlineClick(Object Sender)
		{
			if (Underline.Checked)
				mideoptions.Units.mideoptions.ActiveFont.Style = mideoptions.Units.mideoptions.ActiveFont.Style | TFontStyles.fsUnderline;
			else
				mideoptions.Units.mideoptions.ActiveFont.Style = (TFontStyles)((byte)mideoptions.Units.mideoptions.ActiveFont.Style & ~(byte)TFontStyles.fsUnderline);
			Script.Refresh();
		}
		public void ColorChange(Object Sender)
		{
			mideoptions.Units.mideoptions.ActiveFont.Color = Color.Selected;
			Script.Refresh();
		}
		/// <summary>
		/// Creates the nine fonts that ScriptDrawItem and ReflectSelection read, so they must exist
		/// before the list is first drawn.
		/// </summary>
		public void FormCreate(Object Sender)
		{
			mideoptions.Units.mideoptions.pxfontComment = new TFont();
			mideoptions.Units.mideoptions.pxfontStatement = new TFont();
			mideoptions.Units.mideoptions.pxfontLabel = new TFont();
			mideoptions.Units.mideoptions.pxfontFlowControl = new TFont();
			mideoptions.Units.mideoptions.pxfontDirective = new TFont();
			mideoptions.Units.mideoptions.pxfontPlugIn = new TFont();
			mideoptions.Units.mideoptions.pxfontWindowsInstaller = new TFont();
			mideoptions.Units.mideoptions.pxfontModifySystem = new TFont();
			mideoptions.Units.mideoptions.pxfontLine = new TFont();
		}
		/// <summary>
		/// Frees the nine fonts FormCreate made.
		/// </summary>
		public void FormDestroy(Object Sender)
		{
			mideoptions.Units.mideoptions.pxfontComment.Free();
			mideoptions.Units.mideoptions.pxfontStatement.Free();
			mideoptions.Units.mideoptions.pxfontLabel.Free();
			mideoptions.Units.mideoptions.pxfontFlowControl.Free();
			mideoptions.Units.mideoptions.pxfontDirective.Free();
			mideoptions.Units.mideoptions.pxfontPlugIn.Free();
			mideoptions.Units.mideoptions.pxfontWindowsInstaller.Free();
			mideoptions.Units.mideoptions.pxfontModifySystem.Free();
			mideoptions.Units.mideoptions.pxfontLine.Free();
		}
		/// <summary>
		/// A list index outside 0..8 leaves ActiveFont as it was, and the controls then show that
		/// font's settings.
		/// </summary>
		public void ReflectSelection()
		{
			switch( Script.ItemIndex )
			{
				case 0:
					mideoptions.Units.mideoptions.ActiveFont = mideoptions.Units.mideoptions.pxfontComment;
					break;
				case 1:
					mideoptions.Units.mideoptions.ActiveFont = mideoptions.Units.mideoptions.pxfontFlowControl;
					break;
				case 2:
					mideoptions.Units.mideoptions.ActiveFont = mideoptions.Units.mideoptions.pxfontPlugIn;
					break;
				case 3:
					mideoptions.Units.mideoptions.ActiveFont = mideoptions.Units.mideoptions.pxfontDirective;
					break;
				case 4:
					mideoptions.Units.mideoptions.ActiveFont = mideoptions.Units.mideoptions.pxfontWindowsInstaller;
					break;
				case 5:
					mideoptions.Units.mideoptions.ActiveFont = mideoptions.Units.mideoptions.pxfontModifySystem;
					break;
				case 6:
					mideoptions.Units.mideoptions.ActiveFont = mideoptions.Units.mideoptions.pxfontFlowControl;
					break;
				case 7:
					mideoptions.Units.mideoptions.ActiveFont = mideoptions.Units.mideoptions.pxfontLabel;
					break;
				case 8:
					mideoptions.Units.mideoptions.ActiveFont = mideoptions.Units.mideoptions.pxfontStatement;
					break;
			}
			Color.Selected = mideoptions.Units.mideoptions.ActiveFont.Color;
			// Each check box shows whether its own style bit is set in ActiveFont.Style.
			Bold.Checked = (mideoptions.Units.mideoptions.ActiveFont.Style & TFontStyles.fsBold) != 0;
			Italic.Checked = (mideoptions.Units.mideoptions.ActiveFont.Style & TFontStyles.fsItalic) != 0;
			Underline.Checked = (mideoptions.Units.mideoptions.ActiveFont.Style & TFontStyles.fsUnderline) != 0;
		}
		/// <summary>
		/// Class-level factory for the form: it records the form's type handle and parent, and its
		/// two overrides construct a TIDEOptions with the given owner.
		/// </summary>
		public class MetaClass : TForm.po
		{
			public static TIDEOptions.MetaClass Instance;
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TIDEOptions).TypeHandle;
				FClassParent = TForm.po.bqa;
			}
			static MetaClass()
			{
				Instance = new TIDEOptions.MetaClass();
			}
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object o = new TIDEOptions(AOwner);
				return o;
			}
			public override object __n031d950c2947446590b0e203(Component AOwner , int Dummy , Elrevia.Vcl.apq  EmptyParam)
			{
				object o = new TIDEOptions(AOwner, Dummy, EmptyParam);
				return o;
			}
		}    
        public TIDEOptions(Component AOwner)
            : base(AOwner){}

        public TIDEOptions(Component AOwner , [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, global::Elrevia.Vcl.apq  EmptyParam = default(global::Elrevia.Vcl.apq )) 
            : base(AOwner, Dummy, EmptyParam){}
	}
}
