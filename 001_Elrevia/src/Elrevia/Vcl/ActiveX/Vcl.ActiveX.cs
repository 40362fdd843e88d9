/*
 * Declares COM interface bindings for objects that save themselves to and load themselves from a
 * stream, and for objects that report whether an interface supplies rich error information. The
 * runtime matches each interface to the native one by its GUID. It calls the methods through the
 * native vtable in their declared order, so that order must not change.
 */
namespace Elrevia.Vcl.ActiveX
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using Variant = Elrevia.Vcl.Variant;


  #region Interface

  /// <summary>
  /// InterfaceIsIUnknown means the vtable slots begin right after IUnknown's three methods, with no
  /// IDispatch slots between.
  /// </summary>
  [ComImport]
  [GuidAttribute("00000109-0000-0000-C000-000000000046")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IPersistStream
  {
    /// <summary>
    /// PreserveSig hands back the HRESULT as the int result instead of turning a failure into an
    /// exception, so every caller of these methods must test the returned code itself.
    /// </summary>
    [return: Elrevia.Vcl.Windows.HRESULT]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int GetClassID(
                            [Out]
                            out Guid
                            classID);

    [return: Elrevia.Vcl.Windows.HRESULT]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int IsDirty();

    [return: Elrevia.Vcl.Windows.HRESULT]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int Load(
                           [In]
                           System.Runtime.InteropServices.UCOMIStream
                           stm);

    [return: Elrevia.Vcl.Windows.HRESULT]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int Save(
                           [In]
                           System.Runtime.InteropServices.UCOMIStream
                           stm,
                           Elrevia.Delphi.System.LongBool
                           fClearDirty);

    [return: Elrevia.Vcl.Windows.HRESULT]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int GetSizeMax(
                            [Out]
                            out long
                            cbSize);
  }

  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [GuidAttribute("DF0B3D60-548F-101B-8E65-08002B2BD119")]
  public interface ISupportErrorInfo
  {
    [return: Elrevia.Vcl.Windows.HRESULT]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int InterfaceSupportsErrorInfo(
                          [MarshalAs(UnmanagedType.LPStruct)]
                          Guid
                          iid);
  }

  #endregion


}
