// The WinUtils unit (Delphi.NET's bridge to Win32): module handles, window procedures made from
// TWndMethod, and structures to and from bytes.
namespace Elrevia.Vcl.WinUtils
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;

  public class Unit
  {
    /// <summary>The module handle of this program's code.</summary>
    public static uint HInstance() => unchecked((uint)Marshal.GetHINSTANCE(typeof(Unit).Module).ToInt64());

    /// <summary>The module handle of the program's main assembly.</summary>
    public static uint MainInstance()
    {
      Assembly Main = Assembly.GetEntryAssembly();
      return Main == null ? HInstance() : unchecked((uint)Marshal.GetHINSTANCE(Main.ManifestModule).ToInt64());
    }

    /// <summary>A window procedure that hands each message to Method as a TMessage and returns the
    /// Result the method sets.</summary>
    public static TFNWndProc MakeObjectInstance(TWndMethod Method)
    {
      return (hWnd, Msg, wParam, lParam) =>
      {
        TMessage M = new TMessage(Msg, wParam, lParam);
        Method(ref M);
        return M.Result;
      };
    }

    /// <summary>Releases a window procedure of MakeObjectInstance: the delegate is simply left to
    /// the garbage collector once no window uses it.</summary>
    public static void FreeObjectInstance(TFNWndProc ObjectInstance)
    {
    }

    public static object BytesToStructure(byte[] Bytes, Type AType)
    {
      GCHandle H = GCHandle.Alloc(Bytes, GCHandleType.Pinned);
      try { return Marshal.PtrToStructure(H.AddrOfPinnedObject(), AType); }
      finally { H.Free(); }
    }

    public static byte[] StructureToBytes(object Structure)
    {
      byte[] Result = new byte[Marshal.SizeOf(Structure)];
      GCHandle H = GCHandle.Alloc(Result, GCHandleType.Pinned);
      try { Marshal.StructureToPtr(Structure, H.AddrOfPinnedObject(), false); }
      finally { H.Free(); }
      return Result;
    }
  }
}

namespace Elrevia.Vcl.Units
{
  /// <summary>The WinUtils unit class under its Units.WinUtils spelling.</summary>
  public class WinUtils : Elrevia.Vcl.WinUtils.Unit
  {
  }
}
