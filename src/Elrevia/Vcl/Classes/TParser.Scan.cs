/*
 * Scans the next token from a byte buffer for TParser, advancing FSourcePtr and recording
 * FTokenPtr and FToken, so the raw token text runs from FTokenPtr to FSourcePtr. String tokens are
 * decoded in two passes: the first measures the length and checks for #n codes above 127, and the
 * second writes the characters either back over the source bytes or into FWideStr. Number scanning
 * also records a float suffix in FFloatType. EParserError and its class references are the
 * exception side of the parser.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
  public delegate void TParserErrorEvent(TParser Parser, [In] string Message, ref bool Handled);

  /// <summary>The scanner of the copy's TParser (Delphi's TParser.NextToken).</summary>
  public partial class TParser
  {
    /// <summary>
    /// Token kinds are returned as the chars 0 to 5; any other token is a single character returned
    /// as itself.
    /// </summary>
    public const char toEOF = '\0';
    public const char toSymbol = '\x01';
    public const char toString = '\x02';
    public const char toInteger = '\x03';
    public const char toFloat = '\x04';
    public const char toWString = '\x05';

    /// <summary>
    /// Only ASCII letters and underscore start a symbol; digits may follow but not lead.
    /// </summary>
    static bool IsIdentStart(byte B)
    {
      return B >= 'A' && B <= 'Z' || B >= 'a' && B <= 'z' || B == '_';
    }

    static bool IsDigit(byte B)
    {
      return B >= '0' && B <= '9';
    }

    /// <summary>
    /// Reads the next token: a symbol, a string (quoted parts and #n characters joined; written back
    /// in place, or into FWideStr when a character is above 127), an integer ($hex or decimal), a
    /// float (with an optional c/d/s type suffix) or a single character.
    /// </summary>
    public char NextToken()
    {
      char Result;
      SkipBlanks();
      int P = FSourcePtr;
      FTokenPtr = P;
      byte B = FBuffer[P];
      if (IsIdentStart(B))
      {
        P++;
        while (IsIdentStart(FBuffer[P]) || IsDigit(FBuffer[P]))
          P++;
        Result = toSymbol;
      }
      else if (B == '#' || B == '\'')
      {
        // The first pass only measures. J counts output characters and IsWideStr notes any #n code
        // above 127, so the second pass knows its target and its size.
        bool IsWideStr = false;
        int J = 0;
        int S = P;
        while (true)
        {
          if (FBuffer[P] == '#')
          {
            P++;
            int I = 0;
            while (IsDigit(FBuffer[P]))
            {
              I = I * 10 + (FBuffer[P] - '0');
              P++;
            }
            if (I > 127)
              IsWideStr = true;
            J++;
          }
          else if (FBuffer[P] == '\'')
          {
            P++;
            while (true)
            {
              byte C = FBuffer[P];
              if (C == 0 || C == 10 || C == 13)
              {
                Error("Invalid string constant");
                break;
              }
              if (C == '\'')
              {
                // A quote followed by another quote is an escaped quote counted as one character;
                // any other quote ends this quoted part.
                P++;
                if (FBuffer[P] != '\'')
                  break;
              }
              J++;
              P++;
            }
          }
          else
            break;
        }
        // The second pass restarts from the same position. Narrow output overwrites the buffer
        // from the token start; every output byte consumes at least one source byte, so S never
        // passes P. For example, 'it''s'#65 decodes to the five characters it's followed by A.
        P = S;
        char[] Wide = IsWideStr ? new char[J] : null;
        J = 0;
        while (true)
        {
          if (FBuffer[P] == '#')
          {
            P++;
            int I = 0;
            while (IsDigit(FBuffer[P]))
            {
              I = I * 10 + (FBuffer[P] - '0');
              P++;
            }
            if (IsWideStr)
              Wide[J++] = (char)I;
            else
              FBuffer[S++] = (byte)I;
          }
          else if (FBuffer[P] == '\'')
          {
            P++;
            while (true)
            {
              byte C = FBuffer[P];
              if (C == 0 || C == 10 || C == 13)
                break;
              if (C == '\'')
              {
                P++;
                if (FBuffer[P] != '\'')
                  break;
              }
              if (IsWideStr)
                Wide[J++] = (char)FBuffer[P];
              else
                FBuffer[S++] = FBuffer[P];
              P++;
            }
          }
          else
            break;
        }
        // FStringPtr marks the end of the decoded narrow text, which begins at FTokenPtr.
        FStringPtr = S;
        if (IsWideStr)
        {
          FWideStr = new string(Wide, 0, J);
          Result = toWString;
        }
        else
          Result = toString;
      }
      else if (B == '$')
      {
        P++;
        // The '$' stays part of the token text; only hex digits follow it.
        while (IsDigit(FBuffer[P]) || FBuffer[P] >= 'A' && FBuffer[P] <= 'F' || FBuffer[P] >= 'a' && FBuffer[P] <= 'f')
          P++;
        Result = toInteger;
      }
      else if (B == '-' && IsDigit(FBuffer[P + 1]) || IsDigit(B))
      {
        P++;
        while (IsDigit(FBuffer[P]))
          P++;
        Result = toInteger;
        // Any dot, exponent letter or sign after the digits turns the token into a float, so
        // 1.5e+3 scans as one toFloat token.
        while (IsDigit(FBuffer[P]) || FBuffer[P] == '.' || FBuffer[P] == 'e' || FBuffer[P] == 'E' || FBuffer[P] == '+' || FBuffer[P] == '-')
        {
          P++;
          Result = toFloat;
        }
        byte T = FBuffer[P];
        // A trailing c, d or s forces toFloat and is kept in FFloatType, so 12d is a float of type
        // 'd'. Without a suffix, FFloatType is reset to zero.
        if (T == 'c' || T == 'C' || T == 'd' || T == 'D' || T == 's' || T == 'S')
        {
          Result = toFloat;
          FFloatType = (char)T;
          P++;
        }
        else
          FFloatType = '\0';
      }
      else
      {
        Result = (char)B;
        // At end of input the pointer does not advance, so every later call returns toEOF again.
        if (Result != toEOF)
          P++;
      }
      FSourcePtr = P;
      FToken = Result;
      return Result;
    }
  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public class EParserError : Exception
  {
    public EParserError() { }
    public EParserError(string message) : base(message) { }
    public EParserError(string message, Exception innerException) : base(message, innerException) { }

    public static Exception CreateFmt(ClassReference Self, [In] string Msg, [In] params object[] Args)
    {
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    [ComVisible(false), CLSCompliant(false)]
    public class akk : ClassReference
    {
      public static akk cko = new akk();

      public akk() { FInstanceTypeHandle = typeof(EParserError).TypeHandle; }

      public override object __n44d8890f883820620ec58307() { return new EParserError(); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class _ : akk
    {
      public static new _ Instance = new _();
    }
  }
}
