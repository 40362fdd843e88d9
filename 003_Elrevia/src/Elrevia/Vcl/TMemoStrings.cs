/*
 * Presents a memo control's text as an indexed line list by turning each list operation into
 * edit-control messages sent to the memo's handle. Lines are read by index, and writes select a
 * character range and replace it, so the control itself holds the text. The Memo field must be set
 * before any member runs. Batch updates switch redrawing off and, when they end, back on followed
 * by a refresh.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.StdCtrls")]
	internal class TMemoStrings : TStrings
	{
		private const uint WM_SETREDRAW = 11;
		private const uint WM_SETTEXT = 12;
		private const uint EM_SETSEL = 177;
		private const uint EM_GETLINECOUNT = 186;
		private const uint EM_LINEINDEX = 187;
		private const uint EM_LINELENGTH = 193;
		private const uint EM_REPLACESEL = 194;
		private const uint EM_GETLINE = 196;
		private const uint CM_TEXTCHANGED = 45074;

		static TMemoStrings()
		{
			// Makes sure the StdCtrls unit's static setup has run before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
		}

		public TMemoStrings() {}

		[ComVisible(false), CLSCompliant(false)]
		protected internal class MemoStringsClassInfo : TStrings.ClassInfo2
		{
			public static MemoStringsClassInfo Instance;

			public MemoStringsClassInfo() : base()
			{
				FInstanceTypeHandle = typeof(TMemoStrings).TypeHandle;
				FClassParent = TStrings.ClassInfo2.asm;
			}

			static MemoStringsClassInfo()
			{
				Instance = new MemoStringsClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(TMemoStrings).TypeHandle);
			}

			public override object CreateInstance()
			{
				return new TMemoStrings();
			}
		}

		internal TCustomMemo Memo = null;
		protected internal override string Get(int Index)
		{
			string temp_0 = null;
			Elrevia.Vcl.Units.Messages.SendGetTextMessage(Memo.Handle, EM_GETLINE, Index, ref temp_0, 8192, true);
			return temp_0;
		}

		protected internal override int GetCount()
		{
			int Result2 = default(int);
			{
				Result2 = 0;
				// Skips reading Handle when no handle exists and the window text is empty, so an
				// empty memo reports 0.
				if (Memo.HandleAllocated() || Elrevia.Delphi.Units.System.WStrCmp(Memo.WindowText, "") != 0)
				{
					Result2 = Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_GETLINECOUNT, 0, 0);
					// A final empty line is not counted: "a\r\nb\r\n" gives a line count of 3 with
					// an empty last line, so the result is 2.
					if (Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_LINELENGTH, Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_LINEINDEX, Result2 - 1, 0), 0) == 0)
						--Result2;
				}
			}
			return Result2;
		}

		protected internal override string GetTextStr()
		{
			string Result3 = default(string);
			Result3 = Memo.Text;
			return Result3;
		}

		protected internal override void Put(int Index, [In] string S)
		{
			int I2 = default;
			I2 = Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_LINEINDEX, Index, 0);
			if (I2 >= 0)
			{
				// The selection runs from the line start for the line's length, which excludes its
				// break, so the replacement keeps the line break. A negative EM_LINEINDEX result
				// for an out-of-range Index skips the edit.
				Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_SETSEL, I2, I2 + Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_LINELENGTH, I2, 0));
				Elrevia.Vcl.Units.Messages.SendTextMessage(Memo.Handle, EM_REPLACESEL, 0, S);
			}
		}

		protected internal override void SetTextStr([In] string Value)
		{
			string T2 = default(string);
			T2 = Elrevia.Vcl.Units.SysUtils.AdjustLineBreaks(Value, Elrevia.Delphi.TTextLineBreakStyle.tlbsCRLF);
			// CRLF normalisation turns "a\nb" into "a\r\nb" first. The length check comes before
			// the full comparison, and unchanged text sends neither WM_SETTEXT nor CM_TEXTCHANGED.
			if ((T2?.Length ?? 0) != Memo.GetTextLen() || Elrevia.Delphi.Units.System.WStrCmp(T2, Memo.Text) != 0)
			{
				if (Elrevia.Vcl.Units.Messages.SendTextMessage(Memo.Handle, WM_SETTEXT, 0, T2) == 0)
					throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SInvalidMemoSize"));
				Memo.Perform(CM_TEXTCHANGED, 0, 0);
			}
		}

		protected internal override void SetUpdateState(bool Updating)
		{
			if (Memo.HandleAllocated())
			{
				// A wParam of 0 turns redrawing off while updating, and 1 turns it back on.
				Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, WM_SETREDRAW, Updating ? (0) : 1, 0);
				if (Updating == false)
				{
					Memo.Perform(45081u, 0, 0);
					Memo.Refresh();
				}
			}
		}

		public override void Clear()
		{
			Memo.Clear();
		}

		public override void Delete(int Index)
		{
			int I2 = default, CharIndex = default;
			I2 = Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_LINEINDEX, Index, 0);
			if (I2 >= 0)
			{
				// The end of the range is the start of the next line, so the line's break is
				// removed too. For the last line no next line exists: with "a\r\nb", deleting 1
				// gives 3 to 4, which leaves "a\r\n".
				CharIndex = Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_LINEINDEX, Index + 1, 0);
				if (CharIndex < 0)
					CharIndex = I2 + Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_LINELENGTH, I2, 0);
				Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_SETSEL, I2, CharIndex);
				Elrevia.Vcl.Units.Messages.SendTextMessage(Memo.Handle, EM_REPLACESEL, 0, "");
			}
		}

		public override void Insert(int Index, [In] string S)
		{
			int I2 = default, L2 = default;
			string P2 = default(string);
			// Negative indexes are ignored.
			if (Index >= 0)
			{
				I2 = Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_LINEINDEX, Index, 0);
				if (I2 >= 0)
				{
					P2 = S + "\r\n";
				}
				else
				{
					// Index is past the last line, so the text is appended as "\r\n"+S at the end
					// of the previous line. When that line is empty or missing, nothing is
					// inserted.
					I2 = Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_LINEINDEX, Index - 1, 0);
					if (I2 >= 0)
					{
						L2 = Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_LINELENGTH, I2, 0);
						if (L2 != 0)
						{
							I2 = I2 + L2;
							P2 = "\r\n"+S;
						}
						else
							return;
					}
					else return;
				}
				// A collapsed selection at I2 makes EM_REPLACESEL insert the text rather than
				// overwrite.
				Elrevia.Vcl.Units.StdCtrls.SendMessage(Memo.Handle, EM_SETSEL, I2, I2);
				Elrevia.Vcl.Units.Messages.SendTextMessage(Memo.Handle, EM_REPLACESEL, 0, P2);
			}
		}
	}
}
