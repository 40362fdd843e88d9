using System.IO;
using System.Runtime.CompilerServices;

namespace Elrevia.Delphi
{
  /// <summary>Delphi's Text (TextFile): a text file variable, bound by AssignFile and opened by
  /// Reset, Rewrite or Append. Reads and writes go through Reader and Writer.</summary>
  [TUnitName("Elrevia.Delphi.System")]
  public class Text
  {
    public const ushort fmClosed = 0xD7B0, fmInput = 0xD7B1, fmOutput = 0xD7B2, fmInOut = 0xD7B3;

    public TextReader Reader;
    public TextWriter Writer;
    public ushort Mode = fmClosed;
    public ushort Flags;
    public string Filename = "";
    public ITextDeviceFactory Factory;

    static Text()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    }

    private TextReader In()
    {
      if (Reader == null)
        throw new EFileNotOpenForInput("File not open for input");
      return Reader;
    }

    private TextWriter Out()
    {
      if (Writer == null)
        throw new EFileNotOpenForOutput("File not open for output");
      return Writer;
    }

    /// <summary>True at the end of the file.</summary>
    public bool Eof()
    {
      return In().Peek() < 0;
    }

    /// <summary>True at a line end or at the end of the file.</summary>
    private bool Eoln()
    {
      int C = In().Peek();
      return C < 0 || C == '\r' || C == '\n';
    }

    /// <summary>Skips the rest of the current line and its line break.</summary>
    public Text ReadLn()
    {
      In().ReadLine();
      return this;
    }

    /// <summary>Reads up to (not past) the end of the current line.</summary>
    public string ReadWideString()
    {
      global::System.Text.StringBuilder S = new global::System.Text.StringBuilder();
      while (!Eoln())
        S.Append((char)Reader.Read());
      return S.ToString();
    }

    /// <summary>Reads an integer: skips blanks and line breaks, then reads the number.</summary>
    public int ReadInteger()
    {
      TextReader R = In();
      while (R.Peek() >= 0 && char.IsWhiteSpace((char)R.Peek()))
        R.Read();
      global::System.Text.StringBuilder S = new global::System.Text.StringBuilder();
      while (R.Peek() >= 0 && !char.IsWhiteSpace((char)R.Peek()))
        S.Append((char)R.Read());
      if (S.Length == 0)
        return 0;
      int Result;
      if (!int.TryParse(S.ToString(), out Result))
        throw new EInvalidInput("Invalid numeric input");
      return Result;
    }

    /// <summary>Ends the line with CR LF, Delphi's line break on Windows.</summary>
    public Text WriteLn()
    {
      Out().Write("\r\n");
      return this;
    }

    /// <summary>Writes S right-aligned in Width characters.</summary>
    public Text WriteWideString(string S, int Width)
    {
      Out().Write((S ?? "").PadLeft(Width));
      return this;
    }

    public Text WriteInteger(long Value, int Width)
    {
      return WriteWideString(Value.ToString(), Width);
    }

    public Text WriteBoolean(bool Value, int Width)
    {
      return WriteWideString(Value ? "TRUE" : "FALSE", Width);
    }

    public Text WriteWideChar(char C, int Width)
    {
      return WriteWideString(C.ToString(), Width);
    }

  }
}
