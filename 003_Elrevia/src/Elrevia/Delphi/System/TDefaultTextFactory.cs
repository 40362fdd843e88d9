/*
 * Opens and closes text files for a Text record. Open attaches a StreamReader or StreamWriter,
 * chosen by the requested mode, to the record's file name and then stores that mode on the record.
 * Close shuts whichever stream is attached, clears both slots and marks the record closed. The
 * nested Meta class publishes one shared class reference and builds new factories.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Vcl;

namespace Elrevia.Delphi.System
{
  using Elrevia.Delphi;
  using Elrevia.Vcl.SysUtils;
  using Elrevia.Delphi.System;
  internal class TDefaultTextFactory : ITextDeviceFactory
  {
    /// <summary>
    /// Mode tags kept in Text.Mode. fmInOut contains all the fmOutput bits, so (fmInOut &amp;
    /// fmOutput) == fmOutput and both of these modes open a writer.
    /// </summary>
    private const ushort fmClosed = 0xD7B0;
    private const ushort fmInput = 0xD7B1;
    private const ushort fmOutput = 0xD7B2;
    private const ushort fmInOut = 0xD7B3;

    public int Open(Text t, ushort Mode)
    {
      int Result = 0;
      
      // Open acts only when the record's current mode, not the requested one, is already input,
      // output or in-out. Otherwise it returns 0 and leaves the record as it was.
      if (t.Mode >= fmInput && t.Mode <= fmInOut)
      {
        
        if (Mode == fmInput)
        {
          // The reader decodes with Unit.AnsiEncoding, but a byte-order mark at the start of the
          // file overrides that encoding. The writer slot is cleared so that Close touches only
          // the reader.
          t.Reader = new global::System.IO.StreamReader(t.Filename, Unit.AnsiEncoding, true);
          t.Writer = null;
        }
        else
          
          if ((Mode & fmOutput) == fmOutput)
          {
            // Append is true only for fmInOut, so fmOutput overwrites an existing file. A
            // requested fmClosed matches neither branch and opens nothing.
            t.Writer = new global::System.IO.StreamWriter(t.Filename, Mode == fmInOut);
            t.Reader = null;
          }

        // Result stays 0 on every path shown here. A stream constructor that throws leaves before
        // this point, so the old mode is kept.
        if (Result == 0)
          t.Mode = Mode;
      }
      return Result;
    }

    /// <summary>
    /// Class reference for the factory. Its static constructor sets Instance and forces
    /// TDefaultTextFactory's type initializer to run, and Create returns a new factory.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    protected internal class Meta : e
    {
      public Meta ()
      {
        this.FInstanceTypeHandle = typeof(TDefaultTextFactory).TypeHandle;
      }
      static Meta ()
      {
        Meta.Instance = new TDefaultTextFactory.Meta();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDefaultTextFactory).TypeHandle);
      }
      public static TDefaultTextFactory.Meta Instance;
      public virtual object Create()
      {
        return new TDefaultTextFactory();
      }
    } // TDefaultTextFactory.Meta

    /// <summary>
    /// With no stream attached, Close only resets the record. It returns 0.
    /// </summary>
    public int Close(Text t)
    {
      int Result;
      
      // For a reader, only the underlying stream is closed.
      if (t.Reader != null)
        ((global::System.IO.StreamReader)t.Reader).BaseStream.Close();
      
      // Closing the writer flushes its buffered text before the file is closed.
      if (t.Writer != null)
        ((global::System.IO.StreamWriter)t.Writer).Close();
      t.Reader = null;
      t.Writer = null;
      t.Mode = fmClosed;
      Result = 0;
      return Result;
    }

    public void Free()
    {
      TObjectHelper.Free(this);
      return ;
    }

    [return: TAliasType(typeof(global::Elrevia.Delphi.TClass))]
    public e ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    public static string ClassName(TDefaultTextFactory.Meta Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(TDefaultTextFactory.Meta Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: TAliasType(typeof(global::Elrevia.Delphi.TClass))]
    public static e ClassParent(TDefaultTextFactory.Meta Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    public static global::System.Type ClassInfo(TDefaultTextFactory.Meta Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(TDefaultTextFactory.Meta Self, e AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static global::System.Reflection.MemberInfo MethodAddress(TDefaultTextFactory.Meta Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(TDefaultTextFactory.Meta Self, global::System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
      return ;
    }

    /// <summary>
    /// Forces the System unit's type initializer to run first, because Open reads
    /// Unit.AnsiEncoding.
    /// </summary>
    static TDefaultTextFactory ()
    {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.System.Unit).TypeHandle);
    }
  } // TDefaultTextFactory
} // Elrevia.Delphi.System
