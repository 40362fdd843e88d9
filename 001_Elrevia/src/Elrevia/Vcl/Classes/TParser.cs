/*
 * Tokenizes text read from a TStream through a 4096-byte buffer, with a 0 byte placed after the
 * usable text as an end marker. ReadBuffer keeps the unread tail, refills from the stream, cuts a
 * full buffer back at a line start and restores the byte it overwrote with the marker. SkipBlanks
 * steps over control and space bytes, counts line feeds, and refills when it reaches the marker.
 * The Token* methods turn the bytes from FTokenPtr to the scan position into strings and numbers.
 * The Check* methods compare the current token and report a mismatch through ErrorStr, which
 * always throws EParserError with the source line. Dispose seeks the stream back to the start of
 * the current token.
 */
namespace Elrevia.Vcl.Classes
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.RTLConsts;
    using Elrevia.Vcl.SysUtils;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;


    public partial class TParser : System.IDisposable
    {

        /// <summary>
        /// Source of bytes: ReadBuffer reads from it and Dispose seeks it back.
        /// </summary>
        internal TStream FStream;

        /// <summary>
        /// Offset of FBuffer[0] from where parsing began. ReadBuffer adds the bytes it discards, so
        /// FOrigin plus a buffer index gives an absolute position, as SourcePos uses.
        /// </summary>
        internal int FOrigin;

        /// <summary>
        /// Source bytes; the byte at FSourceEnd is replaced by 0 as an end marker.
        /// </summary>
        internal byte[] FBuffer;

        /// <summary>
        /// Count of bytes in FBuffer that came from the stream, including any held back past
        /// FSourceEnd.
        /// </summary>
        internal int FBufPtr;

        internal int FBufEnd;

        /// <summary>
        /// Scan position inside FBuffer.
        /// </summary>
        internal int FSourcePtr;

        /// <summary>
        /// Index of the end marker. Bytes from here up to FBufPtr wait for the next refill.
        /// </summary>
        internal int FSourceEnd;

        internal int FTokenPtr;

        /// <summary>
        /// End of a string token's text, which TokenString uses instead of FSourcePtr when FToken
        /// is 2.
        /// </summary>
        internal int FStringPtr;

        internal int FSourceLine;

        /// <summary>
        /// The real byte at FSourceEnd, put back by the next ReadBuffer before the tail is moved.
        /// </summary>
        internal byte FSaveChar;

        internal char FToken;

        /// <summary>
        /// When nonzero, TokenFloat leaves the byte just before FSourcePtr out of the parsed text.
        /// </summary>
        internal char FFloatType;

        /// <summary>
        /// Returned by TokenWideString for tokens other than kind 2.
        /// </summary>
        internal string FWideStr;

        /// <summary>
        /// Lets Dispose run its seek only once.
        /// </summary>
        protected internal bool Disposed_;

        internal void ReadBuffer()
        {
            // The bytes before FSourcePtr are about to be dropped, so their count moves into
            // FOrigin; for example, FOrigin 0 with FSourcePtr 4000 gives 4000.
            FOrigin += FSourcePtr;
            // Undo the end marker first, or the moved tail would carry a 0 inside real text.
            FBuffer[FSourceEnd] = FSaveChar;
            // Count is the unread tail, from the scan position to the last byte read, and it is
            // moved to the front of the buffer.
            int Count = (FBufPtr - FSourcePtr);
            if (Count != 0)
            {
                System.Array.Copy(((System.Array)(FBuffer)), FSourcePtr, ((System.Array)(FBuffer)), 0, Count);
            }
            FBufPtr = Count;
            // Only the space after the tail is filled; for example, a 96-byte tail leaves room for
            // up to 4000 new bytes.
            FBufPtr += FStream.Read(ref FBuffer, FBufPtr, (FBufEnd - FBufPtr));
            FSourcePtr = 0;
            FSourceEnd = FBufPtr;
            // A full buffer may end mid-line, so the usable end is pulled back to Unit.LineStart's
            // result for two bytes before the end, and the rest waits for the next refill. A
            // result of 0 means no boundary fits, and SLineTooLong is raised.
            if (FSourceEnd == FBufEnd)
            {
                FSourceEnd = Unit.LineStart(FBuffer, FSourceEnd - 2);
                if (FSourceEnd == 0)
                {
                    Error(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SLineTooLong"));
                }
            }
            // Save the real byte and put the marker in its place. When the buffer is not full,
            // FSourceEnd equals FBufPtr and the marker sits just past the data.
            FSaveChar = FBuffer[FSourceEnd];
            FBuffer[FSourceEnd] = 0;
        }

        internal void SkipBlanks()
        {
            while (true)
            {
                byte C = FBuffer[FSourcePtr];
                switch (C)
                {
                    // At the marker the buffer is refilled. If the byte at the scan position is
                    // still 0 afterwards, the stream is exhausted and the method returns with
                    // FSourcePtr on the marker. Otherwise continue re-examines the same position
                    // without advancing.
                    case 0:
                        ReadBuffer();
                        if (FBuffer[FSourcePtr] == 0)
                        {
                            return;
                        }
                        continue;
                    // A line feed is skipped like a blank but also increments FSourceLine, which
                    // error messages report.
                    case 10:
                        FSourceLine++;
                        break;
                    default:
                        // The unsigned subtraction is below 223 only for bytes 33 to 255. For
                        // example, 65 gives 32 and stops the scan, while 32 wraps to a huge value
                        // and is skipped, as is every other byte from 1 to 32.
                        if (((uint)(C - 33)) < 223u)
                        {
                            return;
                        }
                        break;
                }
                FSourcePtr++;
            }
        }

        public TParser(TStream Stream)
        {
            FStream = Stream;
            {
                // FBuffer is still null in a new instance, so this block just allocates a fresh
                // zeroed 4096-byte buffer.
                byte[] copy_0001 = FBuffer;
                byte[] tmpSet8E66793 = new byte[4096];
                if (copy_0001 != null)
                {
                    int CopyCount = copy_0001.Length;
                    if (CopyCount > 4096)
                    {
                        CopyCount = 4096;
                    }
                    if (CopyCount > 0)
                    {
                        System.Array.Copy(((System.Array)(copy_0001)), ((System.Array)(tmpSet8E66793)), CopyCount);
                    }
                }
                FBuffer = tmpSet8E66793;
            }
            // A 0 at FSourcePtr with FSourceEnd at 0 makes the buffer look empty, so the first
            // SkipBlanks refills through ReadBuffer.
            FBuffer[0] = 0;
            FBufPtr = 0;
            FBufEnd = 4096;
            FSourcePtr = 0;
            FSourceEnd = 0;
            FTokenPtr = 0;
            // Line numbers count from 1.
            FSourceLine = 1;
            NextToken();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if ((FBuffer != null ? FBuffer.Length : 0) > 0)
                {
                    // FBufPtr - FTokenPtr bytes were read but not consumed as tokens, and seeking
                    // back by that many leaves the stream at the current token. For example,
                    // FBufPtr 300 with FTokenPtr 120 seeks back 180.
                    FStream.Seek(FTokenPtr - FBufPtr, TSeekOrigin.soCurrent);
                }
                Disposed_ = true;
            }
        }

        public void CheckToken(char T)
        {
            // Every mismatch ends in a thrown EParserError, with the message chosen from the
            // expected kind T.
            if (Token != T)
            {
                switch (T)
                {
                    case (char)1:
                        Error(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SIdentifierExpected"));
                        break;
                    case (char)2:
                    case (char)5:
                        Error(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SStringExpected"));
                        break;
                    default:
                        // Unsigned wrap makes this true only for 3 and 4, which get
                        // SNumberExpected. Any other T is reported as the character itself through
                        // SCharExpected.
                        if ((((uint)(T)) - 3) <= 1u)
                        {
                            Error(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SNumberExpected"));
                        }
                        else
                        {
                            ErrorFmt(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SCharExpected"), T);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Matches only identifier tokens (kind 1), comparing case-insensitively through SameText.
        /// </summary>
        public void CheckTokenSymbol([In()] string S)
        {
            if (!TokenSymbolIs(S))
            {
                ErrorFmt(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SSymbolExpected"), S);
            }
        }

        public void Error([In()] string Ident)
        {
            ErrorStr(Ident);
        }

        public void ErrorFmt([In()] string Ident, [In()] params object[] Args)
        {
            ErrorStr(Elrevia.Vcl.SysUtils.Unit.Format(Ident, Args));
        }

        /// <summary>
        /// Never returns normally. Error and ErrorFmt both end here, and the thrown message formats
        /// SParseError with the text and FSourceLine.
        /// </summary>
        public void ErrorStr([In()] string Message)
        {
            throw EParserError.CreateFmt(EParserError._.Instance, Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SParseError"), new object[] { Message, FSourceLine });
        }

        public unsafe void HexToBinary(TStream Stream)
        {
            byte[] Buffer = new byte[256];
            SkipBlanks();
            // Converts hex text until a '}' (125) is at the scan position, skipping blanks and
            // line breaks between groups.
            while (FBuffer[FSourcePtr] != 125)
            {
                // Each call converts up to sizeof(nint) bytes, 8 in a 64-bit process, and returns
                // how many it wrote. A result of 0 means the text at the scan position is not hex.
                int Count = Unit.HexToBin(FBuffer, FSourcePtr, Buffer, 0, sizeof(nint));
                if (Count == 0)
                {
                    Error(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidBinary"));
                }
                Stream.Write(Buffer, Count);
                // Two hex digits make one byte, so the scan moves by twice the byte count: 8 bytes
                // written advance FSourcePtr by 16.
                FSourcePtr += Count << 1;
                SkipBlanks();
            }
            NextToken();
        }

        /// <summary>
        /// Absolute offset of the current token: FOrigin counts bytes discarded by refills, and
        /// FTokenPtr is the token's index in the buffer.
        /// </summary>
        public int SourcePos()
        {
            return FOrigin + FTokenPtr;
        }

        /// <summary>
        /// Extends the current identifier over dotted parts, so that Form1.Button1 becomes one
        /// token, and moves FSourcePtr past them.
        /// </summary>
        public string TokenComponentIdent()
        {
            CheckToken('\x01');
            int P = FSourcePtr;
            while (FBuffer[P] == 46)
            {
                P++;
                AnsiChar C = ((AnsiChar)(FBuffer[P]));
                // After a dot, only A–Z, a–z or '_' may start a part. Anything else, including a
                // digit or the end marker, raises SIdentifierExpected.
                if ((((byte)(C)) < 65)
                            || ((((byte)(C)) >= 91) && ((C != (AnsiChar)95) && ((((byte)(C)) < 97) || (((byte)(C)) >= 123)))))
                {
                    Error(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SIdentifierExpected"));
                }
                do
                {
                    P++;
                    C = ((AnsiChar)(FBuffer[P]));
                }
                // Then digits, letters and '_' are taken; the loop stops on the first other byte,
                // which may be another dot.
                while ((((byte)(C)) >= 48)
                            && ((((byte)(C)) < 58)
                            || ((((byte)(C)) >= 65)
                            && ((((byte)(C)) < 91)
                            || ((C == (AnsiChar)95)
                            || ((((byte)(C)) >= 97) && (((byte)(C)) < 123)))))));
            }
            FSourcePtr = P;
            return TokenString();
        }

        [return: Extended]
        public double TokenFloat()
        {
            // Steps back one byte so the parsed text excludes it, and FSourcePtr is restored
            // afterwards, leaving the scan position unchanged.
            if (FFloatType != 0)
            {
                FSourcePtr--;
            }
            double Result;

            Result = Elrevia.Vcl.SysUtils.Unit.StrToFloat(TokenString());
            if (FFloatType != 0)
            {
                FSourcePtr++;
            }
            return Result;
        }

        public long TokenInt()
        {
            // Parses the current token's text with StrToInt64, so the result is 64-bit.
            return Elrevia.Vcl.SysUtils.Unit.StrToInt64(TokenString());
        }

        public string TokenString()
        {
            int Count;

            // For a string token (kind 2) the text ends at FStringPtr; otherwise it runs to the
            // scan position. For example, FTokenPtr 10 with FSourcePtr 17 gives 7 bytes, decoded
            // with AnsiEncoding.
            if (FToken == (char)2)
            {
                Count = FStringPtr - FTokenPtr;
            }
            else
            {
                Count = FSourcePtr - FTokenPtr;
            }
            return Elrevia.Delphi.System.Unit.AnsiEncoding.GetString(FBuffer, FTokenPtr, Count);
        }

        public string TokenWideString()
        {
            // Only kind 2 tokens are read back from the buffer; for every other token the stored
            // FWideStr is returned as is.
            if (Token != (char)2)
            {
                return FWideStr;
            }
            else
            {
                return TokenString();
            }
        }

        public bool TokenSymbolIs([In()] string S)
        {
            return ((Token == (char)1) && Elrevia.Vcl.SysUtils.Unit.SameText(S, TokenString()));
        }

        [BrowsableAttribute(false)]
        public char FloatType
        {
            get
            {
                return FFloatType;
            }
        }

        /// <summary>
        /// Counts line feeds passed by SkipBlanks, starting from 1.
        /// </summary>
        [BrowsableAttribute(false)]
        public int SourceLine
        {
            get
            {
                return FSourceLine;
            }
        }

        [BrowsableAttribute(false)]
        public char Token
        {
            get
            {
                return FToken;
            }
        }
        
        /// <summary>
        /// Free and the other TObject-style members forward to TObjectHelper. The instance members
        /// pass this parser, and the static members pass the given class reference.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public static string ClassName(_ Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(_ Self, [In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(_ Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(_ Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(_ Self, _TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(_ Self, [In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(_ Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces Unit's static constructor to run before TParser is first used.
        /// </summary>
        static TParser()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Class-reference type. Its single Instance is built in the static constructor and records
        /// TParser's type handle, and its factory creates a parser on the given stream, which runs
        /// the constructor's first NextToken.
        /// </summary>
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class _ : _TClass
        {
            public static _ Instance;

            public _()
            {
                FInstanceTypeHandle = typeof(TParser).TypeHandle;
            }

            static _()
            {
                Instance = new _();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TParser).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307(TStream Stream)
            {
                return new TParser(Stream);
            }
        }
    }
}
