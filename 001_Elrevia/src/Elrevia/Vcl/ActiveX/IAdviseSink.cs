/*
 * Declares the standard COM IAdviseSink interface under its well-known IID. Through it a COM
 * object reports data, view, rename, save and close events to a managed receiver.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ActiveX
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0000010F-0000-0000-C000-000000000046")]
    public interface IAdviseSink
    {
        /// <summary>
        /// PreserveSig keeps each signature exactly as declared, so no return value is turned into
        /// an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void OnDataChange([In] ref tagFORMATETC formatetc, [In] ref tagSTGMEDIUM stgmed);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void OnViewChange(int dwAspect, int lindex);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void OnRename([In, MarshalAs(UnmanagedType.Interface)] UCOMIMoniker mk);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void OnSave();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void OnClose();
    }
}
