// The handle-type attributes of the Win32 units (Delphi.NET marks a uint or int parameter, field or
// result as a handle of a kind: [HWND] uint Wnd). They live in Elrevia.Vcl.Windows; the global
// aliases below make the bare spelling ([HWND], [return: HRESULT]) bind in every file.
global using HWNDAttribute = Elrevia.Vcl.Windows.HWNDAttribute;
global using HDCAttribute = Elrevia.Vcl.Windows.HDCAttribute;
global using HRESULTAttribute = Elrevia.Vcl.Windows.HRESULTAttribute;
global using HMONITORAttribute = Elrevia.Vcl.Windows.HMONITORAttribute;
global using HMODULEAttribute = Elrevia.Vcl.Windows.HMODULEAttribute;
global using HPALETTEAttribute = Elrevia.Vcl.Windows.HPALETTEAttribute;
global using HRGNAttribute = Elrevia.Vcl.Windows.HRGNAttribute;
global using HKEYAttribute = Elrevia.Vcl.Windows.HKEYAttribute;
global using HBRUSHAttribute = Elrevia.Vcl.Windows.HBRUSHAttribute;
global using HINSTAttribute = Elrevia.Vcl.Windows.HINSTAttribute;
global using HFONTAttribute = Elrevia.Vcl.Windows.HFONTAttribute;
// HWND as a type (a window handle is a 32-bit uint, as in Delphi.NET).
global using HWND = System.UInt32;

namespace Elrevia.Vcl.Windows
{
  using System;

  /// <summary>Base of the handle-type markers: the value is a handle of the named kind.</summary>
  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Struct)]
  public class THandleTypeAttribute : Attribute { }

  public class HWNDAttribute : THandleTypeAttribute { }
  public class HDCAttribute : THandleTypeAttribute { }
  public class HRESULTAttribute : THandleTypeAttribute { }
  public class HMONITORAttribute : THandleTypeAttribute { }
  public class HMODULEAttribute : THandleTypeAttribute { }
  public class HPALETTEAttribute : THandleTypeAttribute { }
  public class HRGNAttribute : THandleTypeAttribute { }
  public class HKEYAttribute : THandleTypeAttribute { }
  public class HBRUSHAttribute : THandleTypeAttribute { }
  public class HINSTAttribute : THandleTypeAttribute { }
  public class HFONTAttribute : THandleTypeAttribute { }
}
