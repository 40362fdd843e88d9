/*
 * Routes Text-file output to the printer. The factory's Open attaches a TPrinterWriter, whose
 * constructor starts a print document and sets up a PrnRec cursor covering the page. Each Write
 * overload turns its input into a string and passes it, with a length, to Unit.PrnString, which
 * updates the writer's PrnRec by reference. WriteLine moves the same record on through
 * Unit.NewLine, and closing ends the document. Each class has a nested MetaClass holding a static
 * Instance and a method that builds a new object.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Printers {
	internal class TPrinterTextFactory : ITextDeviceFactory
	{
		/// <summary>
		/// Any mode other than 55218 returns 102 and leaves t unchanged. Mode 55218 clears the
		/// reader, installs a new writer and returns 0.
		/// </summary>
		public int Open(Text t, ushort Mode)
		{
			int result;
			if (Mode != 55218) {
				result = 102;
			} else {
				t.Reader = null;
				// The writer's constructor calls BeginDoc, so every successful Open starts a new
				// print document.
				t.Writer = new TPrinterWriter();
				t.Mode = 55218;
				result = 0;
			}
			return result;
		}
		public int Close(Text t)
		{
			// Closing ends the print job through the writer's own Close, then resets the mode to
			// 55216 and drops the writer.
			if (t.Writer != null)
				t.Writer.Close();
			t.Reader = null;
			t.Writer = null;
			t.Mode = 55216;
			return 0;
		}
		
		public void Free() => TObjectHelper.Free(this);
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliant(false)]
		protected internal class MetaClass : ClassReference
		{
			public static TPrinterTextFactory.MetaClass Instance;
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TPrinterTextFactory).TypeHandle;
			}
			static MetaClass()
			{
				Instance = new TPrinterTextFactory.MetaClass();
				// Forces the outer class's static initialization once the metaclass Instance
				// exists.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrinterTextFactory).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307() => new TPrinterTextFactory();
		}
		[return: Elrevia.Delphi.TAliasType(typeof(TClass))]
		public ClassReference ClassType() => TObjectHelper.ClassType(this);
		public static string ClassName(TPrinterTextFactory.MetaClass Self) => TObjectHelper.ClassName(Self);
		public static bool ClassNameIs(TPrinterTextFactory.MetaClass Self, [System.Runtime.InteropServices.In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
		[return: Elrevia.Delphi.TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(TPrinterTextFactory.MetaClass Self) => TObjectHelper.ClassParent(Self);
		public static Type ClassInfo(TPrinterTextFactory.MetaClass Self) => TObjectHelper.ClassInfo(Self);
		public static bool InheritsFrom(TPrinterTextFactory.MetaClass Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
		public static MemberInfo MethodAddress(TPrinterTextFactory.MetaClass Self, [System.Runtime.InteropServices.In] string AName) => TObjectHelper.MethodAddress(Self, AName);
		public static string MethodName(TPrinterTextFactory.MetaClass Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
		public object FieldAddress([System.Runtime.InteropServices.In] string AName) => TObjectHelper.FieldAddress(this, AName);
		public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
	}
	
	internal class TPrinterWriter : System.IO.TextWriter
	{
		/// <summary>
		/// A field rather than a property, so it can be passed by ref and updated in place by
		/// PrnString and NewLine.
		/// </summary>
		internal PrnRec FPrnRec;
		public TPrinterWriter()
		{
			// BeginDoc runs before any output. Cur then starts at 0,0, Height at 0, and Finish
			// takes the page width and height as the printable extent.
			Unit.FPrinter.BeginDoc();
			FPrnRec.Cur.X = 0;
			FPrnRec.Cur.Y = 0;
			FPrnRec.Finish.X = Unit.FPrinter.PageWidth;
			FPrnRec.Finish.Y = Unit.FPrinter.PageHeight;
			FPrnRec.Height = 0;
		}
		/// <summary>
		/// Only ends the printer document; the base TextWriter Close is not called.
		/// </summary>
		public override void Close() => Unit.FPrinter.EndDoc();
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliant(false)]
		protected internal class MetaClass : ClassReference
		{
			public static TPrinterWriter.MetaClass Instance;
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TPrinterWriter).TypeHandle;
			}
			static MetaClass()
			{
				Instance = new TPrinterWriter.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrinterWriter).TypeHandle);
			}
			/// <summary>
			/// Building a writer this way also begins a print document.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307() => new TPrinterWriter();
		}
		public override System.Text.Encoding Encoding => System.Text.Encoding.ASCII;
		public override void Write(char Value)
		{
			// A single char is always sent as a one-character string with length 1.
			Unit.PrnString(ref this.FPrnRec, Elrevia.Delphi.System.Unit.CharToString(Value), 1);
		}
		public override void Write(params char[] buffer)
		{
			string a = new string(buffer);
			// The length is the character count of the array, for example {'a','b'} sends "ab"
			// with 2.
			Unit.PrnString(ref this.FPrnRec, a, (a != null) ? a.Length : 0);
		}
		public override void Write(char[] buffer, int index, int count)
		{
			// Only the slice is sent, for example buffer "hello", index 1, count 3 sends "ell"
			// with 3.
			string a = new string(buffer, index, count);
			Unit.PrnString(ref this.FPrnRec, a, count);
		}
		public override void Write(string Value)
		{
			// A null string is passed through with length 0.
			Unit.PrnString(ref this.FPrnRec, Value, (Value != null) ? Value.Length : 0);
		}
		public override void WriteLine()
		{
			Unit.NewLine(ref this.FPrnRec);
		}
	}
	
	/// <summary>
	/// Cursor state that lives only in managed code, so the runtime may choose its field layout.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct PrnRec
	{
		public TPoint Cur;
		public TPoint Finish;
		public int Height;
	}
}
