/*
 * Implements Delphi-style streams over .NET: TStream builds whole-buffer, scalar, Position, Size
 * and copy operations on three abstract primitives (Read, Write, Seek). Descendants supply those
 * primitives either over a .NET Stream (THandleStream, TFileStream) or over a growable byte array
 * plus a logical size and position (the memory, string and resource streams). Every scalar and
 * char overload goes through a little-endian byte array and then through ReadBuffer or
 * WriteBuffer. So a short transfer always surfaces as EReadError or EWriteError. File-open
 * failures are rethrown as EFCreateError or EFOpenError, and a missing embedded resource as
 * EResNotFound.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Delphi's TStream: Read/Write/Seek supplied by descendants; ReadBuffer/WriteBuffer (which fail
  /// on a short transfer), Position, Size and CopyFrom built on them. Scalar overloads move the
  /// little-endian bytes of the value, as Delphi's untyped buffers do.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public abstract class TStream : IDisposable
  {
    public abstract int Read(ref byte[] Buffer, int Offset, int Count);
    public abstract int Write(byte[] Buffer, int Offset, int Count);
    public abstract long Seek(long Offset, TSeekOrigin Origin);

    public int Read(ref byte[] Buffer, int Count) { return Read(ref Buffer, 0, Count); }

    public int Write(byte[] Buffer, int Count) { return Write(Buffer, 0, Count); }

    protected internal virtual void SetSize(long NewSize) { }

    [System.ComponentModel.Browsable(false)]
    public long Position
    {
      // Seeking zero bytes from the current point moves nothing and returns the current offset, so
      // the getter has no side effect.
      get { return Seek(0, TSeekOrigin.soCurrent); }
      set { Seek(value, TSeekOrigin.soBeginning); }
    }

    [System.ComponentModel.Browsable(false)]
    public virtual long Size
    {
      get
      {
        // The current offset is saved and restored around the seek to the end, so asking for Size
        // leaves Position where it was.
        long Pos = Seek(0, TSeekOrigin.soCurrent);
        long Result = Seek(0, TSeekOrigin.soEnd);
        Seek(Pos, TSeekOrigin.soBeginning);
        return Result;
      }
      set { SetSize(value); }
    }

    public void ReadBuffer(byte[] Buffer, int Count)
    {
      // A zero Count skips the call entirely, so a descendant is never asked for an empty
      // transfer; any shorter result, including 0 at end of data, throws.
      if (Count != 0 && Read(ref Buffer, 0, Count) != Count)
        throw new EReadError("Stream read error");
    }

    public void ReadBuffer(ref byte[] Buffer, int Count) { ReadBuffer(Buffer, Count); }

    public void ReadBuffer(char[] Buffer, int Count)
    {
      byte[] B = new byte[Count];
      ReadBuffer(B, Count);
      // Each pair of bytes becomes one UTF-16 char, low byte first. The loop stops at the last
      // whole pair or when Buffer is full, so with an odd Count the trailing byte is consumed from
      // the stream but not stored.
      for (int I = 0; I + 1 < Count && I / 2 < Buffer.Length; I += 2)
        Buffer[I / 2] = (char)(B[I] | (B[I + 1] << 8));
    }

    /// <summary>
    /// Reads exactly Count bytes and assembles at most Width of them, low byte first. For example,
    /// with Count 4, Width 2 and bytes 34 12 AB CD, the loop takes B[1] then B[0] and yields
    /// 0x1234. With Count 0 nothing is read and the result is 0.
    /// </summary>
    long ReadScalar(int Count, int Width)
    {
      // The array is at least 8 long, but only the first Count bytes are filled; indices below
      // Count are the only ones the loop reads.
      byte[] B = new byte[Math.Max(Count, 8)];
      ReadBuffer(B, Count);
      long Result = 0;
      for (int I = Math.Min(Count, Width) - 1; I >= 0; I--)
        Result = (Result << 8) | B[I];
      return Result;
    }

    public void ReadBuffer(ref byte Buffer, int Count) { Buffer = (byte)ReadScalar(Count, 1); }
    public void ReadBuffer(ref sbyte Buffer, int Count) { Buffer = (sbyte)ReadScalar(Count, 1); }
    public void ReadBuffer(ref bool Buffer, int Count) { Buffer = ReadScalar(Count, 1) != 0; }
    public void ReadBuffer(ref short Buffer, int Count) { Buffer = (short)ReadScalar(Count, 2); }
    public void ReadBuffer(ref ushort Buffer, int Count) { Buffer = (ushort)ReadScalar(Count, 2); }
    public void ReadBuffer(ref char Buffer, int Count) { Buffer = (char)ReadScalar(Count, 2); }
    public void ReadBuffer(ref int Buffer, int Count) { Buffer = (int)ReadScalar(Count, 4); }
    public void ReadBuffer(ref uint Buffer, int Count) { Buffer = (uint)ReadScalar(Count, 4); }
    public void ReadBuffer(ref long Buffer, int Count) { Buffer = ReadScalar(Count, 8); }
    /// <summary>
    /// The eight raw bytes are reinterpreted as an IEEE double bit pattern rather than converted
    /// numerically.
    /// </summary>
    public void ReadBuffer(ref double Buffer, int Count) { Buffer = BitConverter.Int64BitsToDouble(ReadScalar(Count, 8)); }

    public void WriteBuffer(byte[] Buffer, int Count)
    {
      if (Count != 0 && Write(Buffer, 0, Count) != Count)
        throw new EWriteError("Stream write error");
    }

    public void WriteBuffer(char[] Buffer, int Count)
    {
      byte[] B = new byte[Count];
      // Mirrors ReadBuffer(char[]): low byte then high byte per char. Positions the loop does not
      // reach, such as an odd last byte or chars past Buffer's end, stay zero yet are still
      // written.
      for (int I = 0; I + 1 < Count && I / 2 < Buffer.Length; I += 2)
      {
        B[I] = (byte)Buffer[I / 2];
        B[I + 1] = (byte)(Buffer[I / 2] >> 8);
      }
      WriteBuffer(B, Count);
    }

    /// <summary>
    /// Count is a byte count, not a character count; two bytes are sent per char.
    /// </summary>
    public void WriteBuffer(string Buffer, int Count) { WriteBuffer(Buffer.ToCharArray(), Count); }

    /// <summary>
    /// Writes the low Count bytes of Value in little-endian order. Bytes past the eighth stay zero.
    /// Signed values arrive sign-extended, so a short of -1 written with Count 4 gives FF FF FF FF.
    /// </summary>
    void WriteScalar(long Value, int Count)
    {
      byte[] B = new byte[Count];
      for (int I = 0; I < Count && I < 8; I++)
        B[I] = (byte)(Value >> (8 * I));
      WriteBuffer(B, Count);
    }

    public void WriteBuffer(byte Buffer, int Count) { WriteScalar(Buffer, Count); }
    public void WriteBuffer(sbyte Buffer, int Count) { WriteScalar(Buffer, Count); }
    public void WriteBuffer(bool Buffer, int Count) { WriteScalar(Buffer ? 1 : 0, Count); }
    public void WriteBuffer(short Buffer, int Count) { WriteScalar(Buffer, Count); }
    public void WriteBuffer(ushort Buffer, int Count) { WriteScalar(Buffer, Count); }
    public void WriteBuffer(char Buffer, int Count) { WriteScalar(Buffer, Count); }
    public void WriteBuffer(int Buffer, int Count) { WriteScalar(Buffer, Count); }
    public void WriteBuffer(uint Buffer, int Count) { WriteScalar(Buffer, Count); }
    public void WriteBuffer(long Buffer, int Count) { WriteScalar(Buffer, Count); }
    public void WriteBuffer(double Buffer, int Count) { WriteScalar(BitConverter.DoubleToInt64Bits(Buffer), Count); }

    /// <summary>Copies Count bytes from Source (all of it, from its start, when Count is 0).</summary>
    public long CopyFrom(TStream Source, long Count)
    {
      // Rewinding the source makes a zero Count mean a copy of the whole source from its start,
      // not from its current position.
      if (Count == 0)
      {
        Source.Position = 0;
        Count = Source.Size;
      }
      long Result = Count;
      // Copies in chunks of at most 0xF000 (61440) bytes; 100000 bytes go as 61440 then 38560. An
      // empty source with Count 0 allocates an empty buffer and skips the loop.
      byte[] Buffer = new byte[Math.Min(Count, 0xF000)];
      while (Count != 0)
      {
        int N = (int)Math.Min(Count, Buffer.Length);
        Source.ReadBuffer(Buffer, N);
        WriteBuffer(Buffer, N);
        Count -= N;
      }
      return Result;
    }

    public virtual void Dispose() { }

  }

  /// <summary>A TStream over a .NET stream (Delphi's stream on an operating-system handle).</summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class THandleStream : TStream
  {
    internal Stream FHandle;

    public THandleStream(Stream AHandle) { FHandle = AHandle; }

    protected THandleStream() { }

    public Stream Handle { get { return FHandle; } }

    public override int Read(ref byte[] Buffer, int Offset, int Count)
    {
      int Total = 0, N;
      // A .NET Stream.Read may return fewer bytes than asked, so the loop keeps reading until
      // Count is reached or the stream returns 0 at its end.
      while (Total < Count && (N = FHandle.Read(Buffer, Offset + Total, Count - Total)) > 0)
        Total += N;
      return Total;
    }

    public override int Write(byte[] Buffer, int Offset, int Count)
    {
      // Stream.Write either transfers every byte or throws, so Count is reported unconditionally.
      FHandle.Write(Buffer, Offset, Count);
      return Count;
    }

    public override long Seek(long Offset, TSeekOrigin Origin)
    {
      return FHandle.Seek(Offset, Origin == TSeekOrigin.soBeginning ? SeekOrigin.Begin : Origin == TSeekOrigin.soCurrent ? SeekOrigin.Current : SeekOrigin.End);
    }

    protected internal override void SetSize(long NewSize) { FHandle.SetLength(NewSize); }

    public override void Dispose()
    {
      if (FHandle != null)
        FHandle.Dispose();
      // Clearing the field makes a second Dispose a no-op.
      FHandle = null;
    }
  }

  /// <summary>Delphi's TFileStream: fmCreate, or fmOpenRead/Write/ReadWrite with an fmShare* mode.</summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TFileStream : THandleStream
  {
    public const ushort fmCreate = 0xFFFF;
    public const ushort fmOpenRead = 0x0000;
    public const ushort fmOpenWrite = 0x0001;
    public const ushort fmOpenReadWrite = 0x0002;
    public const ushort fmShareCompat = 0x0000;
    public const ushort fmShareExclusive = 0x0010;
    public const ushort fmShareDenyWrite = 0x0020;
    public const ushort fmShareDenyRead = 0x0030;
    public const ushort fmShareDenyNone = 0x0040;

    internal string FFileName;

    public TFileStream([In] string FileName, ushort Mode) : this(FileName, Mode, 0) { }

    public TFileStream([In] string FileName, ushort Mode, uint Rights)
    {
      FFileName = FileName;
      try
      {
        // fmCreate is tested before any masking, because 0xFFFF masked with 3 would read as an
        // open mode. FileMode.Create truncates an existing file; other processes may only read it.
        if (Mode == fmCreate)
          FHandle = new FileStream(Elrevia.Vcl.Windows.Unit.Native(FileName), FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
        else
        {
          // The low two bits choose access and bits 4 to 7 choose sharing. For example, fmOpenRead
          // | fmShareDenyWrite (0x20) opens read-only with FileShare.Read. fmShareCompat and
          // fmShareDenyNone both fall through to FileShare.ReadWrite.
          FileAccess Access = (Mode & 3) == fmOpenWrite ? FileAccess.Write : (Mode & 3) == fmOpenReadWrite ? FileAccess.ReadWrite : FileAccess.Read;
          int Share = Mode & 0xF0;
          FileShare S = Share == fmShareExclusive ? FileShare.None : Share == fmShareDenyWrite ? FileShare.Read
            : Share == fmShareDenyRead ? FileShare.Write : FileShare.ReadWrite;
          FHandle = new FileStream(Elrevia.Vcl.Windows.Unit.Native(FileName), FileMode.Open, Access, S);
        }
      }
      catch (Exception E)
      {
        // Any failure, whether a missing file, denied access or a sharing conflict, is rewrapped
        // with the file name and the original message, keyed on whether creation was requested.
        if (Mode == fmCreate)
          throw new EFCreateError(string.Format("Cannot create file \"{0}\". {1}", FileName, E.Message));
        throw new EFOpenError(string.Format("Cannot open file \"{0}\". {1}", FileName, E.Message));
      }
    }

    public string FileName { get { return FFileName; } }
  }

  /// <summary>Delphi's TCustomMemoryStream: a stream over a byte array (Memory) of Size bytes.</summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public abstract class TCustomMemoryStream : TStream
  {
    /// <summary>
    /// FMemory may be longer than FSize; only the first FSize bytes are stream content. FPosition
    /// is unclamped and may lie past FSize after a Seek.
    /// </summary>
    internal byte[] FMemory = new byte[0];
    internal long FSize;
    internal long FPosition;

    protected internal void SetPointer(byte[] Ptr, long Size)
    {
      FMemory = Ptr;
      FSize = Size;
    }

    public override int Read(ref byte[] Buffer, int Offset, int Count)
    {
      if (FPosition >= 0 && Count >= 0)
      {
        // The bytes left before the logical end cap the copy. With FSize 10, FPosition 7 and Count
        // 5, three bytes are copied. A position at or past the end, or a negative one, returns 0.
        long Result = FSize - FPosition;
        if (Result > 0)
        {
          if (Result > Count) Result = Count;
          Array.Copy(FMemory, FPosition, Buffer, Offset, Result);
          FPosition += Result;
          return (int)Result;
        }
      }
      return 0;
    }

    public override long Seek(long Offset, TSeekOrigin Origin)
    {
      // The position is stored without checks; reads past the end return 0 and a later Write is
      // what grows the data.
      switch (Origin)
      {
        case TSeekOrigin.soBeginning: FPosition = Offset; break;
        case TSeekOrigin.soCurrent: FPosition += Offset; break;
        case TSeekOrigin.soEnd: FPosition = FSize + Offset; break;
      }
      return FPosition;
    }

    public override long Size { get { return FSize; } set { SetSize(value); } }

    /// <summary>
    /// Returns the whole backing array, which may include spare capacity past Size.
    /// </summary>
    public byte[] Memory { get { return FMemory; } }

    public void SaveToStream(TStream Stream)
    {
      // Only the logical Size bytes are written, not any spare capacity.
      if (FSize != 0)
        Stream.WriteBuffer(FMemory, (int)FSize);
    }

    public void SaveToFile([In] string FileName)
    {
      TFileStream Stream = new TFileStream(FileName, TFileStream.fmCreate);
      try { SaveToStream(Stream); } finally { Stream.Free(); }
    }
  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public class TMemoryStream : TCustomMemoryStream
  {
    public TMemoryStream() { }

    public void Clear()
    {
      // A fresh empty array replaces the old one, so capacity drops to zero as well.
      FMemory = new byte[0];
      FSize = 0;
      FPosition = 0;
    }

    public void LoadFromStream(TStream Stream)
    {
      // The source is rewound and read in full; this stream's own position is left as it was.
      Stream.Position = 0;
      long Count = Stream.Size;
      SetSize(Count);
      if (Count != 0)
        Stream.ReadBuffer(FMemory, (int)Count);
    }

    public void LoadFromFile([In] string FileName)
    {
      TFileStream Stream = new TFileStream(FileName, TFileStream.fmOpenRead | TFileStream.fmShareDenyWrite);
      try { LoadFromStream(Stream); } finally { Stream.Free(); }
    }

    protected internal override void SetSize(long NewSize)
    {
      long OldPosition = FPosition;
      // Capacity only ever grows, so shrinking Size keeps the array and just lowers FSize. A
      // position past the new end is moved to the end.
      Capacity = NewSize;
      FSize = NewSize;
      if (OldPosition > NewSize)
        Seek(0, TSeekOrigin.soEnd);
    }

    public long Capacity
    {
      get { return FMemory.Length; }
      set
      {
        if (value > FMemory.Length)
          Array.Resize(ref FMemory, (int)((value + 0x1FFF) & ~0x1FFFL));
      }
    }

    public override int Write(byte[] Buffer, int Offset, int Count)
    {
      if (FPosition >= 0 && Count >= 0)
      {
        // Pos is where the write will end. Growth happens only when this passes FSize, so
        // overwriting inside existing data leaves Size unchanged.
        long Pos = FPosition + Count;
        // A zero-byte write at position 0 gives Pos 0 and falls through to return 0 without
        // changing anything.
        if (Pos > 0)
        {
          if (Pos > FSize)
          {
            Capacity = Pos;
            FSize = Pos;
          }
          Array.Copy(Buffer, Offset, FMemory, FPosition, Count);
          FPosition = Pos;
          return Count;
        }
      }
      return 0;
    }
  }

  /// <summary>Delphi's TStringStream: a memory stream holding a string's bytes (ANSI by default).</summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TStringStream : TMemoryStream
  {
    internal Encoding FEncoding;

    public TStringStream([In] string AString) : this(AString, null) { }

    public TStringStream([In] string AString, Encoding AEncoding)
    {
      // A null encoding selects the ANSI encoding exposed by the Delphi System unit, and a null
      // string is encoded as empty.
      FEncoding = AEncoding ?? Elrevia.Delphi.Units.System.AnsiEncoding;
      byte[] B = FEncoding.GetBytes(AString ?? "");
      Write(B, 0, B.Length);
      // Writing the initial bytes advanced the position, so it is reset to let reads start at the
      // beginning.
      FPosition = 0;
    }

    /// <summary>
    /// Decodes exactly the logical Size bytes, whatever the current position.
    /// </summary>
    public string DataString { get { return FEncoding.GetString(FMemory, 0, (int)FSize); } }

    public string ReadString(int Count)
    {
      // Count is in bytes, not characters. With FSize 10, FPosition 8 and Count 5, only 2 bytes
      // are decoded. A position past the end gives a negative length, which is clamped to 0 for an
      // empty result.
      int Len = (int)Math.Min(Count, FSize - FPosition);
      string Result = FEncoding.GetString(FMemory, (int)FPosition, Math.Max(Len, 0));
      FPosition += Math.Max(Len, 0);
      return Result;
    }

    public void WriteString([In] string AString)
    {
      // The encoded bytes are written at the current position, overwriting or extending the data
      // like any Write.
      byte[] B = FEncoding.GetBytes(AString);
      Write(B, 0, B.Length);
    }
  }

  /// <summary>
  /// Delphi's TResourceStream: the bytes of a resource. Resources are the program's embedded
  /// (manifest) resources, found by name (optionally with ".ResType" after it), case-insensitive.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class TResourceStream : TCustomMemoryStream
  {
    /// <summary>
    /// Instance is not consulted; lookup goes by name, and a numeric ID is matched as its decimal
    /// text.
    /// </summary>
    public TResourceStream(uint Instance, [In] string ResName, [In] string ResType) { Initialize(ResName, ResType); }

    public TResourceStream(uint Instance, int ResID, [In] string ResType) { Initialize(ResID.ToString(), ResType); }

    public TResourceStream(int Instance, [In] string ResName, [In] string ResType) { Initialize(ResName, ResType); }

    public TResourceStream(int Instance, int ResID, [In] string ResType) { Initialize(ResID.ToString(), ResType); }

    void Initialize(string Name, string ResType)
    {
      byte[] Data = FindResource(Name, ResType);
      if (Data == null)
        throw new EResNotFound(string.Format("Resource {0} not found", Name));
      // The resource bytes become the backing array directly, and Size equals their length.
      SetPointer(Data, Data.Length);
    }

    internal static byte[] FindResource(string Name, string ResType, Assembly First = null)
    {
      // Assemblies are searched in order: the caller-given one, the entry assembly, then this
      // library. Null entries are skipped, and the first matching resource wins.
      foreach (Assembly A in new[] { First, Assembly.GetEntryAssembly(), typeof(TResourceStream).Assembly })
      {
        if (A == null)
          continue;
        foreach (string R in A.GetManifestResourceNames())
          if (MatchesName(R, Name) || (ResType != null && MatchesName(R, Name + "." + ResType)))
            using (Stream S = A.GetManifestResourceStream(R))
            {
              // S.Length sizes the array up front; the loop then reads repeatedly because one Read
              // may deliver fewer bytes than asked.
              byte[] Data = new byte[S.Length];
              int Total = 0, N;
              while (Total < Data.Length && (N = S.Read(Data, Total, Data.Length - Total)) > 0)
                Total += N;
              return Data;
            }
      }
      return null;
    }

    static bool MatchesName(string ResourceName, string Name)
    {
      // A name matches exactly or as a dot-separated suffix, ignoring case. "App.Images.Logo.png"
      // matches Name "logo.png", or Name "Logo" with ResType "png".
      return string.Equals(ResourceName, Name, StringComparison.OrdinalIgnoreCase)
        || ResourceName.EndsWith("." + Name, StringComparison.OrdinalIgnoreCase);
    }

    public override int Write(byte[] Buffer, int Offset, int Count)
    {
      // Every write is refused, whatever the arguments. Reading and seeking still work through the
      // inherited members.
      throw new EStreamError("Can't write to a read-only resource stream");
    }
  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public class EFileStreamError : EStreamError
  {
    public EFileStreamError() { }
    public EFileStreamError(string message) : base(message) { }
    public EFileStreamError(string message, Exception innerException) : base(message, innerException) { }
  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public class EFCreateError : EFileStreamError
  {
    public EFCreateError() { }
    public EFCreateError(string message) : base(message) { }
    public EFCreateError(string message, Exception innerException) : base(message, innerException) { }
  }

  [TUnitName("Elrevia.Vcl.Classes")]
  public class EFOpenError : EFileStreamError
  {
    public EFOpenError() { }
    public EFOpenError(string message) : base(message) { }
    public EFOpenError(string message, Exception innerException) : base(message, innerException) { }
  }

  /// <summary>
  /// Unlike the file errors, this derives directly from Exception, so handlers catching
  /// EStreamError will not see it.
  /// </summary>
  [TUnitName("Elrevia.Vcl.Classes")]
  public class EResNotFound : Exception
  {
    public EResNotFound() { }
    public EResNotFound(string message) : base(message) { }
    public EResNotFound(string message, Exception innerException) : base(message, innerException) { }

    public static Exception CreateFmt(ClassReference Self, [In] string Msg, [In] params object[] Args)
    {
      // Formatting and construction are handed to ExceptionHelper together with the class
      // reference Self.
      return ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    [ComVisible(false), CLSCompliant(false)]
    public class ResNotFoundMetaclass : ClassReference
    {
      public static new ResNotFoundMetaclass Instance = new ResNotFoundMetaclass();

      /// <summary>
      /// Ties this class reference to EResNotFound through the type's runtime handle.
      /// </summary>
      public ResNotFoundMetaclass() { FInstanceTypeHandle = typeof(EResNotFound).TypeHandle; }
    }
  }
}
