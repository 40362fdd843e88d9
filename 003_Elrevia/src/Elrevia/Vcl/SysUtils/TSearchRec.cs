/*
 * Value record that pairs a file's time, size, attributes and name with an attribute mask, a
 * handle and the raw _WIN32_FIND_DATA. Its static constructor forces the SysUtils unit initializer
 * to run first.
 */
using System.Runtime.InteropServices;
using System.Drawing;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.SysUtils
{
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  [StructLayout(LayoutKind.Auto)]
  public struct TSearchRec
  {
    public int Time;
    public int Size;
    public int Attr;
    public string Name;
    public int ExcludeAttr;
    public int FindHandle;
    public global::Elrevia.Vcl.Windows._WIN32_FIND_DATA FindData;
    static TSearchRec ()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.SysUtils.Unit).TypeHandle);
    }
  } // TSearchRec
} // Elrevia.Vcl.SysUtils
