using System.IO;

namespace Elrevia.Delphi.Units
{
  /// <summary>The System unit's file and directory routines, on real files.</summary>
  public partial class System
  {
    public const ushort fmClosed = Text.fmClosed;

    /// <summary>The error code of the last failed directory routine ({$I-} style); IOResult
    /// returns it and clears it.</summary>
    internal static int InOutRes;

    public static int IOResult()
    {
      int Result = InOutRes;
      InOutRes = 0;
      return Result;
    }

    /// <summary>The device of files bound to a name: files on disk (003 TDefaultTextFactory).</summary>
    private static readonly ITextDeviceFactory DefaultTextFactory = new Elrevia.Delphi.System.TDefaultTextFactory();

    /// <summary>Binds the file variable (made when null) to FileName, on disk through the default
    /// text device; an empty name is the console. The file stays closed.</summary>
    public static void AssignFile(ref Text t, string FileName)
    {
      if (t == null)
        t = new Text();
      else if (t.Mode != fmClosed)
        CloseFile(t);
      t.Filename = FileName ?? "";
      t.Factory = t.Filename.Length == 0 ? null : DefaultTextFactory;
      t.Mode = fmClosed;
    }

    /// <summary>Opens the file in Mode through its device (the console when it has none). An
    /// open file is closed first.</summary>
    private static void Open(Text t, ushort Mode)
    {
      if (t.Mode != fmClosed)
        CloseFile(t);
      t.Mode = Mode;
      if (t.Factory == null)
      {
        if (Mode == Text.fmInput)
          t.Reader = global::System.Console.In;
        else
          t.Writer = global::System.Console.Out;
        return;
      }
      int Error;
      try
      {
        Error = t.Factory.Open(t, Mode);
      }
      catch (global::System.Exception)
      {
        t.Mode = fmClosed;
        throw;
      }
      if (Error != 0)
      {
        t.Mode = fmClosed;
        throw new IOException("I/O error " + Error + ": " + t.Filename);
      }
    }

    /// <summary>Opens an existing file for reading.</summary>
    public static void Reset(Text t) { Open(t, Text.fmInput); }

    /// <summary>Creates (or empties) the file and opens it for writing.</summary>
    public static void Rewrite(Text t) { Open(t, Text.fmOutput); }

    /// <summary>Opens the file for writing at its end.</summary>
    public static void Append(Text t) { Open(t, Text.fmInOut); }

    /// <summary>Flushes and closes the file (the console stays open).</summary>
    public static void CloseFile(Text t)
    {
      if (t == null || t.Mode == fmClosed)
        return;
      if (t.Writer != null)
        t.Writer.Flush();
      if (t.Factory != null)
        t.Factory.Close(t);
      t.Reader = null;
      t.Writer = null;
      t.Mode = fmClosed;
    }

    /// <summary>Deletes the (closed) file.</summary>
    public static void Erase(ref Text t)
    {
      if (t.Mode != fmClosed)
        throw new IOException("File is open: " + t.Filename);
      File.Delete(t.Filename);
    }

    /// <summary>Reads a line from the console.</summary>
    public static void InputLn()
    {
      global::System.Console.In.ReadLine();
    }

    /// <summary>Makes Dir the current directory; a failure sets IOResult (3: path not found).</summary>
    public static void ChDir(string Dir)
    {
      try
      {
        Directory.SetCurrentDirectory(Dir);
      }
      catch (global::System.Exception)
      {
        InOutRes = 3;
      }
    }

    /// <summary>The current directory of Drive (0: the current drive, 1: A, 2: B, ...).</summary>
    public static void GetDir(int Drive, ref string Dir)
    {
      Dir = Directory.GetCurrentDirectory();
      if (Drive > 0 && Path.DirectorySeparatorChar == '\\' && char.ToUpperInvariant(Dir[0]) != (char)('A' + Drive - 1))
        Dir = (char)('A' + Drive - 1) + ":\\";
    }

    /// <summary>The command line: 0 is the program file, then the parameters.</summary>
    public static string ParamStr(int Index)
    {
      string[] Args = global::System.Environment.GetCommandLineArgs();
      if (Index == 0)
      {
        global::System.Reflection.Assembly Entry = global::System.Reflection.Assembly.GetEntryAssembly();
        return Entry != null ? Entry.Location : Args[0];
      }
      return Index > 0 && Index < Args.Length ? Args[Index] : "";
    }

    public static int ParamCount()
    {
      return global::System.Environment.GetCommandLineArgs().Length - 1;
    }
  }
}
