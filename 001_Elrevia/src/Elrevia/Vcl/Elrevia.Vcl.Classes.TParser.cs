/*
 * Reads a byte stream through a 4096-byte buffer and exposes the current token along with its
 * text, line, column and absolute offset. ReadBuffer refills the buffer, keeping the bytes not yet
 * consumed, and marks the end of the scannable text with a 0 byte whose displaced value is held in
 * FSaveChar. Scanners such as SkipBlanks stop on that 0 and call ReadBuffer again. The token
 * helpers read the text from FTokenPtr up to FSourcePtr, or up to FStringPtr for token code 2.
 * Every error goes through ErrorStr, where an OnError handler may mark it handled before an
 * EParserError is thrown.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl {
	[TUnitName("Elrevia.Vcl.Classes")]
	public partial class TParser : IDisposable {
		internal TStream FStream;
		/// <summary>
		/// Stream offset of FBuffer[0]; ReadBuffer adds each discarded prefix, so SourcePos can add
		/// a buffer index to it.
		/// </summary>
		internal int FOrigin;
		internal byte[] FBuffer;
		/// <summary>
		/// Count of valid bytes read into FBuffer; FBufEnd is the buffer capacity, 4096.
		/// </summary>
		internal int FBufPtr;
		internal int FBufEnd;
		internal int FSourcePtr; //int; 
		/// <summary>
		/// Index of the 0 sentinel that ends the scannable text; the byte it covers is kept in
		/// FSaveChar.
		/// </summary>
		internal int FSourceEnd; //int; 
		internal int FTokenPtr; //int; 
		/// <summary>
		/// End of the token text that TokenString uses when the token code is 2.
		/// </summary>
		internal int FStringPtr; //int; 
		internal int FSourceLine; //int; 
		internal byte FSaveChar; //byte; 
		internal char FToken; //Char; 
		internal char FFloatType; //Char; 
		internal string FWideStr; //string; 
		internal TParserErrorEvent FOnError; //TParserErrorEvent; 
		protected internal bool Disposed_; //Boolean; 
		
		internal void ReadBuffer() {
			// The bytes before FSourcePtr are dropped below, so the origin moves forward by that
			// many.
			FOrigin += FSourcePtr;
			// Put back the byte hidden by the sentinel before the tail is moved.
			FBuffer[FSourceEnd] = FSaveChar;
			// Example: FSourcePtr 4000 and FBufPtr 4096 move 96 bytes to the front, then up to
			// 4000 new bytes are read after them.
			int Count = FBufPtr - FSourcePtr;
			if (Count != 0) Array.Copy(FBuffer, FSourcePtr, FBuffer, 0, Count);
			FBufPtr = Count;
			FBufPtr += FStream.Read(ref FBuffer, FBufPtr, FBufEnd - FBufPtr);
			FSourcePtr = 0;
			FSourceEnd = FBufPtr;
			// A full buffer may end mid-line, so the end is pulled back with LineStart; 0 means a
			// single line fills the buffer and SLineTooLong is raised.
			if (FSourceEnd == FBufEnd) {
				FSourceEnd = Classes.Unit.LineStart(FBuffer, FSourceEnd - 2);
				if (FSourceEnd == 0) Error(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SLineTooLong"));
			}
			// Save the byte at the new end and overwrite it with 0 so that scanning stops there.
			FSaveChar = FBuffer[FSourceEnd];
			FBuffer[FSourceEnd] = 0;
		}
		
		internal void SkipBlanks() {
			while (true) {
				switch (FBuffer[FSourcePtr]) {
					// At the sentinel, refill; a 0 still present afterwards means the stream gave
					// nothing more, so the scan stops on it.
					case 0:
						ReadBuffer();
						if (FBuffer[FSourcePtr] == 0) return;
						continue;
					case 0x0A:
						// Line feeds are counted for SourceLine and for error messages.
						++FSourceLine;
						break;
					default:
						// Bytes below 0x21 are skipped as blanks; the first higher byte ends the
						// scan, with FSourcePtr on it.
						if (FBuffer[FSourcePtr] >= 0x21) return;
						break;
				}
				++FSourcePtr;
			}
		}
		
		/// <summary>
		/// Column of the token: its buffer index minus the index that LineStart gives for it.
		/// </summary>
		protected internal int GetLinePos() => FTokenPtr - Classes.Unit.LineStart(FBuffer, FTokenPtr);
		
		public TParser(TStream Stream, [Optional][DefaultParameterValue(null)] TParserErrorEvent AOnError) {
			FStream = Stream;
			var NewBuffer = new byte[4096];
			if (FBuffer != null) {
				int Count = FBuffer.Length;
				if (Count > 4096) Count = 4096;
				if (Count > 0) Array.Copy(FBuffer, NewBuffer, Count);
			}
			FBuffer = NewBuffer;
			// With FSourceEnd at 0 and a 0 at index 0, the first scan meets the sentinel and calls
			// ReadBuffer to load data.
			FBuffer[0] = 0;
			FBufPtr = 0;
			FBufEnd = 4096;
			FSourcePtr = 0;
			FSourceEnd = 0;
			FTokenPtr = 0;
			FSourceLine = 1;
			FOnError = AOnError;
			NextToken();
		}

		/// <summary>
		/// Runs once. The seek offset FTokenPtr - FBufPtr is zero or negative, so the stream moves
		/// back from the end of the bytes read to the current token; for example, 500 bytes read
		/// with FTokenPtr 120 seek back 380.
		/// </summary>
		public virtual void Dispose() {
			if (!Disposed_) {
				if ((FBuffer?.Length ?? 0) > 0) {
					FStream.Seek(FTokenPtr - FBufPtr, TSeekOrigin.soCurrent);
				}
				Disposed_ = true;
			}
		}
		
		public void CheckToken(char T) {
			if (Token != T) {
				// Code 1 gives the identifier message, codes 2 and 5 the string message, and 3 and
				// 4 the number message; any other code is formatted into SCharExpected.
				switch (T) {
					case '\u0001':
						Error(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SIdentifierExpected"));
						break;
					case '\u0002':
					case '\u0005':
						Error(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SStringExpected"));
						break;
					case '\u0003':
					case '\u0004':
						Error(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SNumberExpected"));
						break;
					default:
						ErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SCharExpected"), T);
						break;
				}
			}
		}
		
		public void CheckTokenSymbol([In] string S) {
			if (!TokenSymbolIs(S)) ErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SSymbolExpected"), S);
		}
		
		public void Error([In] string Ident) => ErrorStr(Ident);

		public void ErrorFmt([In] string Ident, [In] params object[] Args) => ErrorStr(SysUtils.Unit.Format(Ident, Args));
		
		/// <summary>
		/// A handler that sets Handled suppresses the exception and ErrorStr returns, so control
		/// comes back to callers of Error; otherwise EParserError carries the message and
		/// FSourceLine.
		/// </summary>
		public void ErrorStr([In] string Message) {
			bool Handled = false;
			if (FOnError != null) FOnError(this, Message, ref Handled);
			if (!Handled) throw EParserError.CreateFmt(EParserError.akk.cko, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SParseError"), new object[] { Message, FSourceLine });
		}
		
		public unsafe void HexToBinary(TStream Stream) {
			var Buffer = new byte[256];
			SkipBlanks();
			while (FBuffer[FSourcePtr] != 0x7D) {
				// Each pass converts at most sizeof(nint) bytes into Buffer: 8 in a 64-bit
				// process, 4 in a 32-bit one.
				var Count = Classes.Unit.HexToBin(FBuffer, FSourcePtr, Buffer, 0, sizeof(nint));
				// If nothing was converted, return without calling NextToken; this matters when
				// the handler has marked the error handled.
				if (Count == 0) {
					Error(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidBinary"));
					return;
				}
				Stream.Write(Buffer, Count);
				// Each byte came from two hex digits, so a Count of 4 advances 8 source bytes.
				FSourcePtr += Count << 1;
				SkipBlanks();
			}
			NextToken();
		}
		
		/// <summary>
		/// Example: FOrigin 8000 and FTokenPtr 37 give 8037.
		/// </summary>
		public int SourcePos() => FOrigin + FTokenPtr;
		
		public string TokenComponentIdent() {
			string Result;
			CheckToken('\u0001');
			// The span is widened over period-separated parts by moving FSourcePtr, so TokenString
			// then returns all the parts as one text.
			int Pointer = FSourcePtr;
			while (FBuffer[Pointer] == 0x2E) {
				++Pointer;
				byte b = FBuffer[Pointer];
				// After a period the next byte must be a letter or an underscore; if the error is
				// handled, the scan goes on anyway.
				if ((b < 0x41) || (b >= 0x5B) && (b != 0x5F) && ((b < 0x61) || (b >= 0x7B))) {
					Error(Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SIdentifierExpected"));
				}
				do {
					++Pointer;
					b = FBuffer[Pointer];
				} while ((b >= 0x30) && ((b < 0x3A) || (b >= 0x41) && ((b < 0x5B) || (b == 0x5F) || (b >= 0x61) && (b < 0x7B))));
			}
			FSourcePtr = Pointer;
			Result = TokenString();
			return Result;
		}
		
		[return: Extended]
		public double TokenFloat() {
			double Result;
			// A nonzero FFloatType steps FSourcePtr back one byte so the suffix is left out of the
			// text, then restores it; a 4-byte token is read as 3 bytes.
			if (FFloatType != 0) --FSourcePtr;
			Result = SysUtils.Unit.StrToFloat(TokenString());
			if (FFloatType != 0) ++FSourcePtr;
			return Result;
		}
		
		public long TokenInt() {
			long Result;
			Result = SysUtils.Unit.StrToInt64(TokenString());
			return Result;
		}

		public string TokenString() {
			int Count;
			string Result;
			if (FToken == '\u0002') Count = FStringPtr - FTokenPtr;
			else Count = FSourcePtr - FTokenPtr;
			Result = Elrevia.Delphi.Units.System.AnsiEncoding.GetString(FBuffer, FTokenPtr, Count);
			return Result;
		}
		
		public string TokenWideString() {
			string Result;
			// Other token codes return FWideStr as it stands.
			if (FToken == '\u0002') Result = TokenString();
			else Result = FWideStr;
			return Result;
		}
		
		public bool TokenSymbolIs([In] string S) {
			bool Result;
			// True only for token code 1 whose text gives CompareText 0 against S under the
			// invariant locale.
			Result = (Token == '\u0001') && (SysUtils.Unit.CompareText(S, TokenString(), TLocaleOptions.loInvariantLocale) == 0);
			return Result;
		}

		[Browsable(false)]
		public char FloatType => FFloatType;
		
		[Browsable(false)]
		public int SourceLine => FSourceLine;
		
		[Browsable(false)]
		public int LinePos => GetLinePos();
		
		[Browsable(false)]
		public char Token => FToken;

		/// <summary>
		/// Synchronized locks the instance for each access to FOnError.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TParserErrorEvent get_OnError() => FOnError;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnError(TParserErrorEvent Value) {
			FOnError = Value;
		}

		[Browsable(false)]
		public event TParserErrorEvent OnError {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				set_OnError(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				if ((object) get_OnError() == (object) value) set_OnError(null);
			}
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(g))]
		public g ClassType() {
			return TObjectHelper.ClassType(this);
		}

		[TMethodAttribute(4u)]
		public static string ClassName(TParser.MetaTParser Self) {
			return TObjectHelper.ClassName(Self);
		}

		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TParser.MetaTParser Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(g))]
		public static g ClassParent(TParser.MetaTParser Self) {
			return TObjectHelper.ClassParent(Self);
		}

		[TMethodAttribute(4u)]
		public static Type ClassInfo(TParser.MetaTParser Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TParser.MetaTParser Self, g AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(TParser.MetaTParser Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethodAttribute(4u)]
		public static string MethodName(TParser.MetaTParser Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the static constructor of Classes.Unit to run before this type is used.
		/// </summary>
		static TParser() {
			RuntimeHelpers.RunClassConstructor(typeof(Classes.Unit).TypeHandle);
		}

		[ComVisible(false), CLSCompliant(false)]
		public class MetaTParser : g {
			/// <summary>
			/// Shared metaclass instance; its constructor records the TParser type handle.
			/// </summary>
			public static MetaTParser Instance = new MetaTParser();

			public MetaTParser() {
				FInstanceTypeHandle = typeof(TParser).TypeHandle;
			}

			static MetaTParser() {
				RuntimeHelpers.RunClassConstructor(typeof(TParser).TypeHandle);
			}

			/// <summary>
			/// Factory that forwards to the TParser constructor with the same arguments.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(TStream Stream, [Optional][DefaultParameterValue(null)] TParserErrorEvent AOnError) {
				var result = new TParser(Stream, AOnError);
				return result;
			}
		}
	}
}
