// The IniFiles unit's settings files on real files: TMemIniFile keeps the file in memory until
// UpdateFile; TIniFile reads the file on every read and writes it on every change, as the
// profile API does. Section and key names compare without case.
namespace Elrevia.Vcl.IniFiles
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Text;

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.IniFiles")]
  public abstract class TCustomIniFile
  {
    /// <summary>
    /// Kept as given; LoadValues treats a null or empty name as no file, while UpdateFile then
    /// fails and throws EIniFileException.
    /// </summary>
    protected readonly string FFileName;

    protected TCustomIniFile(string FileName) { FFileName = FileName; }

    public string FileName => FFileName;

    public abstract string ReadString(string Section, string Ident, string Default);
    public abstract void WriteString(string Section, string Ident, string Value);
    public abstract void ReadSection(string Section, TStrings Strings);
    public abstract void ReadSections(TStrings Strings);
    public abstract void ReadSectionValues(string Section, TStrings Strings);
    public abstract void EraseSection(string Section);
    public abstract void DeleteKey(string Section, string Ident);
    public abstract void UpdateFile();

    /// <summary>Decimal or $-hex integers; Default when the value is missing or not a number.</summary>
    public virtual int ReadInteger(string Section, string Ident, int Default)
    {
      // A missing key comes back as the empty string, which parses as no number and so gives
      // Default.
      string S = ReadString(Section, Ident, "").Trim();
      int Result;
      // Example: "$1F" drops one character and "0x1F" drops two, and both parse as hex 31. "1F"
      // with no prefix fails the decimal parse and gives Default.
      if (S.StartsWith("$") || S.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
        return int.TryParse(S.Substring(S[0] == '$' ? 1 : 2), System.Globalization.NumberStyles.HexNumber, null, out Result) ? Result : Default;
      return int.TryParse(S, out Result) ? Result : Default;
    }

    public virtual void WriteInteger(string Section, string Ident, int Value) => WriteString(Section, Ident, Value.ToString());
    /// <summary>
    /// Any non-zero integer is true, so "2" reads as true. A text such as "yes" is not a number, so
    /// Default comes back unchanged.
    /// </summary>
    public virtual bool ReadBool(string Section, string Ident, bool Default) => ReadInteger(Section, Ident, Default ? 1 : 0) != 0;
    public virtual void WriteBool(string Section, string Ident, bool Value) => WriteString(Section, Ident, Value ? "1" : "0");

    /// <summary>
    /// True only when the section holds at least one key, so a header with no keys reads as
    /// missing.
    /// </summary>
    public virtual bool SectionExists(string Section)
    {
      TStringList S = new TStringList();
      ReadSection(Section, S);
      return S.Count > 0;
    }

    public virtual bool ValueExists(string Section, string Ident)
    {
      TStringList S = new TStringList();
      ReadSection(Section, S);
      return S.IndexOf(Ident) >= 0;
    }

    /// <summary>
    /// Does nothing; the file is opened only inside each load or UpdateFile call.
    /// </summary>
    public void Free() { }
  }

  /// <summary>A settings file held in memory: read when created, written by UpdateFile.</summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.IniFiles")]
  public class TMemIniFile : TCustomIniFile
  {
    /// <summary>
    /// Values is a list, not a dictionary, so key order is kept. Duplicate keys read from the file
    /// all stay, and IndexOf finds the first.
    /// </summary>
    private sealed class TSection
    {
      public string Name;
      public readonly List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();
      public int IndexOf(string Ident) => Values.FindIndex(V => string.Equals(V.Key, Ident, StringComparison.OrdinalIgnoreCase));
    }

    private readonly List<TSection> FSections = new List<TSection>();

    public TMemIniFile(string FileName) : base(FileName) { LoadValues(); }

    /// <summary>Reads the file into memory; a missing file gives no sections.</summary>
    protected void LoadValues()
    {
      // Cleared first, so a reload replaces what is in memory rather than merging with it, and
      // unsaved changes are lost.
      FSections.Clear();
      if (string.IsNullOrEmpty(FFileName) || !File.Exists(FFileName))
        return;
      TSection Current = null;
      foreach (string Raw in File.ReadAllLines(FFileName, Encoding.Default))
      {
        string Line = Raw.Trim();
        // Lines are trimmed before this check, so indented comments and blank lines are skipped as
        // well.
        if (Line.Length == 0 || Line[0] == ';')
          continue;
        // A repeated header returns the existing section through AddSection, so both parts merge
        // into one. Key lines before the first header never reach the branch below and are
        // dropped.
        if (Line[0] == '[' && Line.EndsWith("]"))
          Current = AddSection(Line.Substring(1, Line.Length - 2).Trim());
        else if (Current != null)
        {
          // Splits at the first '=', so "a = b=c" gives key "a" and value "b=c"; a line with no
          // '=' becomes a key with an empty value.
          int P = Line.IndexOf('=');
          Current.Values.Add(P < 0 ? new KeyValuePair<string, string>(Line, "")
            : new KeyValuePair<string, string>(Line.Substring(0, P).Trim(), Line.Substring(P + 1).Trim()));
        }
      }
    }

    /// <summary>
    /// Case-insensitive ordinal match; the first section with that name wins.
    /// </summary>
    private TSection FindSection(string Section) => FSections.Find(S => string.Equals(S.Name, Section, StringComparison.OrdinalIgnoreCase));

    private TSection AddSection(string Section)
    {
      TSection Result = FindSection(Section);
      if (Result == null)
        FSections.Add(Result = new TSection { Name = Section });
      return Result;
    }

    public override string ReadString(string Section, string Ident, string Default)
    {
      TSection S = FindSection(Section);
      int I = S == null ? -1 : S.IndexOf(Ident);
      return I < 0 ? Default : S.Values[I].Value;
    }

    public override void WriteString(string Section, string Ident, string Value)
    {
      TSection S = AddSection(Section);
      int I = S.IndexOf(Ident);
      // A null value is stored as the empty string. An existing key keeps its position but takes
      // the caller's spelling of Ident.
      KeyValuePair<string, string> Pair = new KeyValuePair<string, string>(Ident, Value ?? "");
      // New keys go to the end of their section; AddSection likewise puts new sections at the end
      // of the file.
      if (I < 0) S.Values.Add(Pair); else S.Values[I] = Pair;
    }

    public override void ReadSection(string Section, TStrings Strings)
    {
      // The try/finally makes EndUpdate always pair BeginUpdate, even if Add throws.
      Strings.BeginUpdate();
      try
      {
        // Strings is cleared, not appended to; an unknown section leaves it empty.
        Strings.Clear();
        TSection S = FindSection(Section);
        if (S != null)
          foreach (KeyValuePair<string, string> V in S.Values)
            Strings.Add(V.Key);
      }
      finally { Strings.EndUpdate(); }
    }

    public override void ReadSections(TStrings Strings)
    {
      Strings.BeginUpdate();
      try
      {
        Strings.Clear();
        foreach (TSection S in FSections)
          Strings.Add(S.Name);
      }
      finally { Strings.EndUpdate(); }
    }

    public override void ReadSectionValues(string Section, TStrings Strings)
    {
      Strings.BeginUpdate();
      try
      {
        Strings.Clear();
        TSection S = FindSection(Section);
        if (S != null)
          foreach (KeyValuePair<string, string> V in S.Values)
            Strings.Add(V.Key + "=" + V.Value);
      }
      finally { Strings.EndUpdate(); }
    }

    /// <summary>
    /// Removes every section of that name; an absent section is not an error.
    /// </summary>
    public override void EraseSection(string Section) => FSections.RemoveAll(S => string.Equals(S.Name, Section, StringComparison.OrdinalIgnoreCase));

    public override void DeleteKey(string Section, string Ident)
    {
      TSection S = FindSection(Section);
      int I = S == null ? -1 : S.IndexOf(Ident);
      // Only the first key of that name is removed; a duplicate read from the file remains.
      if (I >= 0) S.Values.RemoveAt(I);
    }

    /// <summary>Writes the sections back to the file; EIniFileException when it cannot.</summary>
    public override void UpdateFile()
    {
      StringBuilder B = new StringBuilder();
      foreach (TSection S in FSections)
      {
        // Example: section Main with key A=1 writes "[Main]", "A=1" and a blank line, each ended
        // by CR LF. Comment lines and the original spacing of the file are not kept.
        B.Append('[').Append(S.Name).Append("]\r\n");
        foreach (KeyValuePair<string, string> V in S.Values)
          B.Append(V.Key).Append('=').Append(V.Value).Append("\r\n");
        B.Append("\r\n");
      }
      try
      {
        // Uses Encoding.Default, as LoadValues does, so text read and written back keeps the same
        // encoding.
        File.WriteAllText(FFileName, B.ToString(), Encoding.Default);
      }
      catch (Exception E)
      {
        // Any write failure is rethrown as EIniFileException. Its message is formatted from
        // SIniFileWriteError with the file name, and the original exception is kept inside.
        throw new EIniFileException(Elrevia.Vcl.SysUtils.Unit.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit),
          "Elrevia.Vcl.Consts:SIniFileWriteError"), FFileName), E);
      }
    }
  }

  /// <summary>A settings file read on every read and written on every change.</summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.IniFiles")]
  public class TIniFile : TMemIniFile
  {
    public TIniFile(string FileName) : base(FileName) { }

    /// <summary>
    /// Every read reloads the whole file first, so changes made on disk appear, at the cost of a
    /// full parse each time. ReadInteger, ReadBool, SectionExists and ValueExists go through these
    /// overrides and reload too.
    /// </summary>
    public override string ReadString(string Section, string Ident, string Default) { LoadValues(); return base.ReadString(Section, Ident, Default); }
    public override void ReadSection(string Section, TStrings Strings) { LoadValues(); base.ReadSection(Section, Strings); }
    public override void ReadSections(TStrings Strings) { LoadValues(); base.ReadSections(Strings); }
    public override void ReadSectionValues(string Section, TStrings Strings) { LoadValues(); base.ReadSectionValues(Section, Strings); }
    /// <summary>
    /// Each change reloads, edits and rewrites the whole file, so no change waits for UpdateFile. A
    /// failed write throws EIniFileException from the change call itself.
    /// </summary>
    public override void WriteString(string Section, string Ident, string Value) { LoadValues(); base.WriteString(Section, Ident, Value); UpdateFile(); }
    public override void EraseSection(string Section) { LoadValues(); base.EraseSection(Section); UpdateFile(); }
    public override void DeleteKey(string Section, string Ident) { LoadValues(); base.DeleteKey(Section, Ident); UpdateFile(); }
  }
}

namespace Elrevia.Vcl.IniFiles
{
  /// <summary>The IniFiles unit class (Elrevia.Vcl.Units.IniFiles) under its IniFiles.Unit spelling.</summary>
  public class Unit : Elrevia.Vcl.Units.IniFiles
  {
  }
}
