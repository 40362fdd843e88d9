/*
 * Defines the abstract string list that descendants complete with storage. Get, GetCount, Insert,
 * Delete and Clear are required; GetObject, PutObject, Put and the capacity and update hooks have
 * fallbacks. Text, delimited text, name-value access, streaming to files and form data, and Assign
 * are all built from those members, so a descendant that overrides only the required ones still
 * gets the rest. Bulk operations wrap their work in BeginUpdate and EndUpdate, whose counter calls
 * SetUpdateState only on the outermost entry and exit. TStringsView exposes the indexed properties
 * as indexable objects, and Error raises EStringListError.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Delphi's TStrings: the abstract list of strings with associated objects. Descendants supply
  /// Get, GetCount, Put, GetObject, PutObject, Insert, Delete and Clear; everything else (Text,
  /// CommaText, Names/Values, files and streams, Assign) is built on those.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public abstract class TStrings : MarshalByRefObject, IDisposable
  {
    /// <summary>
    /// Nesting depth of BeginUpdate calls; zero means no update block is open.
    /// </summary>
    internal int FUpdateCount;
    internal char FDelimiter = ',';
    internal char FQuoteChar = '"';
    internal char FNameValueSeparator = '=';
    internal string FLineBreak = "\r\n";
    internal bool FStrictDelimiter;

    protected TStrings() { }

    // ---- the parts a descendant provides ----
    protected internal abstract string Get(int Index);
    protected internal abstract int GetCount();
    public abstract void Clear();
    public abstract void Delete(int Index);
    public abstract void Insert(int Index, [In] string S);

    /// <summary>
    /// With these fallbacks objects are not stored: GetObject gives null and PutObject discards the
    /// value.
    /// </summary>
    protected internal virtual object GetObject(int Index) { return null; }

    protected internal virtual void Put(int Index, [In] string S)
    {
      // The fallback keeps the object across the change by reading it first, then deleting and
      // reinserting at the same index.
      object TempObject = GetObject(Index);
      Delete(Index);
      InsertObject(Index, S, TempObject);
    }

    protected internal virtual void PutObject(int Index, object AObject) { }

    protected internal virtual int GetCapacity() { return GetCount(); }

    protected internal virtual void SetCapacity(int NewCapacity) { }

    protected internal virtual void SetUpdateState(bool Updating) { }

    protected internal virtual int CompareStrings([In] string S1, [In] string S2)
    {
      return CultureInfo.CurrentCulture.CompareInfo.Compare(S1, S2, CompareOptions.IgnoreCase);
    }

    protected internal void Error([In] string Msg, int Data)
    {
      // Substitutes Data for %d in the message and always throws, so callers never continue past
      // it.
      throw new EStringListError(Msg.Replace("%d", Data.ToString()));
    }

    protected internal string ExtractName([In] string S)
    {
      int P = S.IndexOf(NameValueSeparator);
      // Returns the text before the first NameValueSeparator; a line without one has an empty
      // name.
      return P >= 0 ? S.Substring(0, P) : "";
    }

    // ---- Text ----
    protected internal virtual string GetTextStr()
    {
      StringBuilder Result = new StringBuilder();
      int Count = GetCount();
      // Every line, the last one included, is followed by LineBreak. So [a, b] gives a CRLF b
      // CRLF, and an empty list gives an empty string.
      for (int I = 0; I < Count; I++)
        Result.Append(Get(I)).Append(LineBreak);
      return Result.ToString();
    }

    protected internal virtual void SetTextStr([In] string Value)
    {
      // The whole reload is one update block, so listeners see one change instead of one per line.
      BeginUpdate();
      try
      {
        Clear();
        if (Value != null)
        {
          // Lines end at CR, LF or CRLF, and a final line break adds no empty line. So a CRLF b LF
          // gives [a, b], and a LF LF b gives [a, empty, b]. A null Value leaves the list empty.
          int P = 0, Len = Value.Length;
          while (P < Len)
          {
            int Start = P;
            while (P < Len && Value[P] != '\n' && Value[P] != '\r')
              P++;
            Add(Value.Substring(Start, P - Start));
            if (P < Len && Value[P] == '\r') P++;
            if (P < Len && Value[P] == '\n') P++;
          }
        }
      }
      finally
      {
        EndUpdate();
      }
    }

    public string GetText() { return GetTextStr(); }

    public void SetText(string Text) { SetTextStr(Text); }

    [Browsable(false)]
    public string Text
    {
      get { return GetTextStr(); }
      set { SetTextStr(value); }
    }

    // ---- adding and finding ----
    public virtual int Add([In] string S)
    {
      // The fallback inserts at the current count and reports that index.
      int Result = GetCount();
      Insert(Result, S);
      return Result;
    }

    public virtual int AddObject([In] string S, object AObject)
    {
      // PutObject targets the index that Add reports, so a sorted descendant's Add must return
      // where the string actually landed.
      int Result = Add(S);
      PutObject(Result, AObject);
      return Result;
    }

    public void Append([In] string S) { Add(S); }

    public virtual void AddStrings(TStrings Strings)
    {
      // One update block around all additions, so listeners see a single change.
      BeginUpdate();
      try
      {
        for (int I = 0; I < Strings.Count; I++)
          AddObject(Strings.Get(I), Strings.GetObject(I));
      }
      finally
      {
        EndUpdate();
      }
    }

    public virtual void InsertObject(int Index, [In] string S, object AObject)
    {
      Insert(Index, S);
      PutObject(Index, AObject);
    }

    public virtual int IndexOf([In] string S)
    {
      // Uses CompareStrings, so by default the match ignores case; returns the first match or -1.
      for (int I = 0; I < GetCount(); I++)
        if (CompareStrings(Get(I), S) == 0)
          return I;
      return -1;
    }

    public virtual int IndexOfName([In] string Name)
    {
      for (int I = 0; I < GetCount(); I++)
      {
        string S = Get(I);
        int P = S.IndexOf(NameValueSeparator);
        // Only lines containing the separator are considered, and only their name part is
        // compared; with the default comparison, Host=x matches the name host.
        if (P >= 0 && CompareStrings(S.Substring(0, P), Name) == 0)
          return I;
      }
      return -1;
    }

    public virtual int IndexOfObject(object AObject)
    {
      for (int I = 0; I < GetCount(); I++)
        if (Equals(GetObject(I), AObject))
          return I;
      return -1;
    }

    public virtual void Exchange(int Index1, int Index2)
    {
      BeginUpdate();
      try
      {
        // Swaps through Put and PutObject inside one update block, so the four writes count as one
        // change.
        string TempString = Get(Index1);
        object TempObject = GetObject(Index1);
        Put(Index1, Get(Index2));
        PutObject(Index1, GetObject(Index2));
        Put(Index2, TempString);
        PutObject(Index2, TempObject);
      }
      finally
      {
        EndUpdate();
      }
    }

    public virtual void Move(int CurIndex, int NewIndex)
    {
      if (CurIndex != NewIndex)
      {
        BeginUpdate();
        try
        {
          string TempString = Get(CurIndex);
          object TempObject = GetObject(CurIndex);
          // NewIndex is applied after the item is removed, so moving index 0 to 2 in [a, b, c]
          // yields [b, c, a].
          Delete(CurIndex);
          InsertObject(NewIndex, TempString, TempObject);
        }
        finally
        {
          EndUpdate();
        }
      }
    }

    public bool Equals(TStrings Strings)
    {
      int Count = GetCount();
      if (Count != Strings.GetCount())
        return false;
      for (int I = 0; I < Count; I++)
        if (Get(I) != Strings.Get(I))
          return false;
      return true;
    }

    public void BeginUpdate()
    {
      // SetUpdateState(true) runs before the increment and SetUpdateState(false) after the
      // decrement. At both moments the counter is zero, so TStringList's Changing and Changed
      // actually fire.
      if (FUpdateCount == 0)
        SetUpdateState(true);
      FUpdateCount++;
    }

    public void EndUpdate()
    {
      FUpdateCount--;
      if (FUpdateCount == 0)
        SetUpdateState(false);
    }

    [Browsable(false)]
    protected internal int UpdateCount { get { return FUpdateCount; } }

    // ---- indexed properties ----
    public string get_Strings(int Index) { return Get(Index); }

    public void set_Strings(int Index, string Value) { Put(Index, Value); }

    public object get_Objects(int Index) { return GetObject(Index); }

    public void set_Objects(int Index, object Value) { PutObject(Index, Value); }

    public string get_Names(int Index) { return ExtractName(Get(Index)); }

    public string get_Values([In] string Name)
    {
      int I = IndexOfName(Name);
      // The value starts one character past the name's length, just after the separator. So
      // Values[Host] of Host=x gives x, and a missing name gives an empty string.
      return I >= 0 ? Get(I).Substring(Name.Length + 1) : "";
    }

    public void set_Values([In] string Name, [In] string Value)
    {
      int I = IndexOfName(Name);
      // A non-empty value rewrites the matching line, or a line appended for it. An empty or null
      // value deletes the matching line if there is one.
      if (!string.IsNullOrEmpty(Value))
      {
        if (I < 0)
          I = Add("");
        Put(I, Name + NameValueSeparator + Value);
      }
      else if (I >= 0)
        Delete(I);
    }

    public string get_ValueFromIndex(int Index)
    {
      if (Index < 0)
        return "";
      string S = Get(Index);
      // Skips the name and one separator character; when the line is no longer than that, the
      // result is empty.
      int Start = get_Names(Index).Length + 1;
      return Start <= S.Length ? S.Substring(Start) : "";
    }

    public void set_ValueFromIndex(int Index, [In] string Value)
    {
      if (!string.IsNullOrEmpty(Value))
      {
        // A negative index appends a new empty line and writes there.
        if (Index < 0)
          Index = Add("");
        Put(Index, get_Names(Index) + NameValueSeparator + Value);
      }
      else if (Index >= 0)
        Delete(Index);
    }

    [IndexerName("StringItems")]
    public string this[int Index]
    {
      get { return Get(Index); }
      set { Put(Index, value); }
    }

    /// <summary>Strings[i], Objects[i], Names[i], Values[name] and ValueFromIndex[i] as indexable views.</summary>
    [Browsable(false)]
    public TStringsView<int, string> Strings { get { return new TStringsView<int, string>(get_Strings, set_Strings); } }

    [Browsable(false)]
    public TStringsView<int, object> Objects { get { return new TStringsView<int, object>(get_Objects, set_Objects); } }

    /// <summary>
    /// No setter delegate is supplied, so only reading through Names works.
    /// </summary>
    [Browsable(false)]
    public TStringsView<int, string> Names { get { return new TStringsView<int, string>(get_Names, null); } }

    [Browsable(false)]
    public TStringsView<string, string> Values { get { return new TStringsView<string, string>(get_Values, set_Values); } }

    [Browsable(false)]
    public TStringsView<int, string> ValueFromIndex { get { return new TStringsView<int, string>(get_ValueFromIndex, set_ValueFromIndex); } }

    [Browsable(false)]
    public int Count { get { return GetCount(); } }

    [Browsable(false)]
    public int Capacity
    {
      get { return GetCapacity(); }
      set { SetCapacity(value); }
    }

    // ---- separators and delimited text ----
    [Browsable(false)]
    public char Delimiter { get { return FDelimiter; } set { FDelimiter = value; } }

    [Browsable(false)]
    public char QuoteChar { get { return FQuoteChar; } set { FQuoteChar = value; } }

    [Browsable(false)]
    public char NameValueSeparator { get { return FNameValueSeparator; } set { FNameValueSeparator = value; } }

    [Browsable(false)]
    public string LineBreak { get { return FLineBreak; } set { FLineBreak = value; } }

    [Browsable(false)]
    public bool StrictDelimiter { get { return FStrictDelimiter; } set { FStrictDelimiter = value; } }

    [Browsable(false)]
    public string DelimitedText
    {
      get { return GetDelimitedText(Delimiter, QuoteChar); }
      set { SetDelimitedText(value, Delimiter, QuoteChar); }
    }

    [Browsable(false)]
    public string CommaText
    {
      get { return GetDelimitedText(',', '"'); }
      set { SetDelimitedText(value, ',', '"'); }
    }

    internal string GetDelimitedText(char Delim, char Quote)
    {
      int Count = GetCount();
      // A single empty line is written as two quote characters, so it differs from an empty list,
      // which gives an empty string.
      if (Count == 1 && Get(0) == "")
        return new string(Quote, 2);
      StringBuilder Result = new StringBuilder();
      for (int I = 0; I < Count; I++)
      {
        string S = Get(I);
        int P = 0;
        // An item is quoted when it holds a character at or below space, the quote or the
        // delimiter, and inner quotes are doubled. So items a, b c and x"y become a,"b c","x""y".
        while (P < S.Length && S[P] > ' ' && S[P] != Quote && S[P] != Delim)
          P++;
        if (P < S.Length)
          S = Quote + S.Replace(Quote.ToString(), new string(Quote, 2)) + Quote;
        if (I > 0)
          Result.Append(Delim);
        Result.Append(S);
      }
      return Result.ToString();
    }

    internal void SetDelimitedText(string Value, char Delim, char Quote)
    {
      BeginUpdate();
      try
      {
        Clear();
        Value = Value ?? "";
        int P = 0, Len = Value.Length;
        // Without StrictDelimiter, control characters and spaces around items are skipped and also
        // end an unquoted item, so a b gives two items. With StrictDelimiter, only the delimiter
        // separates, and spaces stay inside the item.
        if (!StrictDelimiter)
          while (P < Len && Value[P] >= '\x01' && Value[P] <= ' ') P++;
        while (P < Len)
        {
          string S;
          if (Value[P] == Quote)
          {
            StringBuilder B = new StringBuilder();
            P++;
            while (P < Len)
            {
              if (Value[P] == Quote)
              {
                // A doubled quote inside quotes stands for one quote character; a single quote
                // closes the item.
                if (P + 1 < Len && Value[P + 1] == Quote)
                  P++;
                else
                {
                  P++;
                  break;
                }
              }
              B.Append(Value[P]);
              P++;
            }
            S = B.ToString();
          }
          else
          {
            int P1 = P;
            while (P < Len && (StrictDelimiter || Value[P] > ' ') && Value[P] != Delim)
              P++;
            S = Value.Substring(P1, P - P1);
          }
          Add(S);
          if (!StrictDelimiter)
            while (P < Len && Value[P] >= '\x01' && Value[P] <= ' ') P++;
          if (P < Len && Value[P] == Delim)
          {
            // A delimiter as the last character adds a trailing empty item, so the text a, "b c" ,
            // ending in a comma gives a, b c and an empty item.
            if (P + 1 == Len)
              Add("");
            do
              P++;
            while (!StrictDelimiter && P < Len && Value[P] >= '\x01' && Value[P] <= ' ');
          }
        }
      }
      finally
      {
        EndUpdate();
      }
    }

    // ---- files and streams ----
    public virtual void LoadFromFile([In] string FileName) { LoadFromFile(FileName, null); }

    public virtual void LoadFromFile([In] string FileName, Encoding Encoding)
    {
      // Opened for reading while other writers are denied; the stream is freed even when loading
      // fails.
      TFileStream Stream = new TFileStream(FileName, TFileStream.fmOpenRead | TFileStream.fmShareDenyWrite);
      try
      {
        LoadFromStream(Stream, Encoding);
      }
      finally
      {
        Stream.Free();
      }
    }

    public virtual void LoadFromStream(TStream Stream) { LoadFromStream(Stream, null); }

    public virtual void LoadFromStream(TStream Stream, Encoding Encoding)
    {
      // This outer update block contains SetTextStr's own, so listeners see only one change.
      BeginUpdate();
      try
      {
        // Reads from the current position to the end in one buffer, so a stream that was already
        // partly read loads only its remainder.
        int Size = (int)(Stream.Size - Stream.Position);
        byte[] Buffer = new byte[Size];
        Stream.ReadBuffer(Buffer, Size);
        SetTextStr(DecodeText(Buffer, Encoding));
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>Decodes file bytes: a byte-order mark picks the encoding, else Encoding (ANSI by default).</summary>
    internal static string DecodeText(byte[] Buffer, Encoding Encoding)
    {
      // The true flag lets a byte-order mark override the given encoding; without a mark, Encoding
      // or else the ANSI encoding is used.
      using (StreamReader Reader = new StreamReader(new MemoryStream(Buffer), Encoding ?? Elrevia.Delphi.Units.System.AnsiEncoding, true))
        return Reader.ReadToEnd();
    }

    public virtual void SaveToFile([In] string FileName) { SaveToFile(FileName, null); }

    public virtual void SaveToFile([In] string FileName, Encoding Encoding)
    {
      TFileStream Stream = new TFileStream(FileName, TFileStream.fmCreate);
      try
      {
        SaveToStream(Stream, Encoding);
      }
      finally
      {
        Stream.Free();
      }
    }

    public virtual void SaveToStream(TStream Stream) { SaveToStream(Stream, null); }

    public virtual void SaveToStream(TStream Stream, Encoding Encoding)
    {
      string S = GetTextStr();
      // A preamble is written only when an encoding is passed, so the default ANSI output has no
      // byte-order mark. The text always ends with LineBreak after its last line.
      if (Encoding != null)
      {
        byte[] Preamble = Encoding.GetPreamble();
        Stream.WriteBuffer(Preamble, Preamble.Length);
      }
      byte[] Buffer = (Encoding ?? Elrevia.Delphi.Units.System.AnsiEncoding).GetBytes(S);
      Stream.WriteBuffer(Buffer, Buffer.Length);
    }

    // ---- TPersistent ----
    public virtual void Assign(MarshalByRefObject Source)
    {
      TStrings Strings = Source as TStrings;
      if (Strings != null)
      {
        BeginUpdate();
        try
        {
          Clear();
          // Copies Delimiter, QuoteChar and NameValueSeparator but not LineBreak or
          // StrictDelimiter. It then adds the lines with their objects, replacing the current
          // content.
          FDelimiter = Strings.FDelimiter;
          FQuoteChar = Strings.FQuoteChar;
          FNameValueSeparator = Strings.FNameValueSeparator;
          AddStrings(Strings);
        }
        finally
        {
          EndUpdate();
        }
        return;
      }
      TPersistentHelper.Assign(this, Source);
    }

    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    /// <summary>Streams the lines as the "Strings" property (Items.Strings = ('a' 'b') in a form text).</summary>
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      // The last argument makes the property written only when the list has lines.
      Filer.DefineProperty("Strings", new TReaderProc(ReadData), new TWriterProc(WriteData), GetCount() > 0);
    }

    internal void ReadData(TReader Reader)
    {
      // The list marker is read outside the update block; the lines read replace any existing
      // content.
      Reader.ReadListBegin();
      BeginUpdate();
      try
      {
        Clear();
        while (!Reader.EndOfList())
          Add(Reader.ReadString());
      }
      finally
      {
        EndUpdate();
      }
      Reader.ReadListEnd();
    }

    internal void WriteData(TWriter Writer)
    {
      Writer.WriteListBegin();
      for (int I = 0; I < GetCount(); I++)
        Writer.WriteString(Get(I));
      Writer.WriteListEnd();
    }

    protected internal virtual MarshalByRefObject GetOwner() { return null; }

    public virtual string GetNamePath() { return TPersistentHelper.GetNamePath(this); }

    public virtual void Dispose() { }


    /// <summary>
    /// Ensures Elrevia.Vcl.Classes.Unit has run its static constructor before TStrings is first
    /// used.
    /// </summary>
    static TStrings()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
    }

    [ComVisible(false), CLSCompliant(false)]
    public class hb : ClassReference
    {
      public static hb afj = new hb();

      public hb()
      {
        FInstanceTypeHandle = typeof(TStrings).TypeHandle;
      }

      public virtual object CreateInstance() { return __n44d8890f883820620ec58307(); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class jz : hb
    {
      public static jz bbo = new jz();
    }

    [ComVisible(false), CLSCompliant(false)]
    public class ClassInfo2 : jz
    {
      public static ClassInfo2 asm = new ClassInfo2();
    }

    [ComVisible(false), CLSCompliant(false)]
    public class TStringsClass : ClassInfo2
    {
      public static new TStringsClass Instance = new TStringsClass();
    }
  }

  /// <summary>An indexable view of one of TStrings' indexed properties (Strings[i], Values[name] …).</summary>
  public sealed class TStringsView<TKey, TValue>
  {
    /// <summary>
    /// Holds only the two accessors; the view caches no values.
    /// </summary>
    readonly Func<TKey, TValue> FGet;
    readonly Action<TKey, TValue> FSet;

    public TStringsView(Func<TKey, TValue> Getter, Action<TKey, TValue> Setter)
    {
      FGet = Getter;
      FSet = Setter;
    }

    public TValue this[TKey Index]
    {
      get { return FGet(Index); }
      set { FSet(Index, value); }
    }
  }

  /// <summary>
  /// Raised by TStrings.Error, for example on a bad index or on a disallowed operation on a sorted
  /// list.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class EStringListError : Exception
  {
    public EStringListError() { }
    public EStringListError(string message) : base(message) { }
    public EStringListError(string message, Exception innerException) : base(message, innerException) { }
  }
}
