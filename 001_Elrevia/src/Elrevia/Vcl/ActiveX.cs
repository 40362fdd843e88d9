/*
 * Delegate signatures matching the four standard COM server exports, each marked to return its
 * HRESULT as an int.
 */
namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    
    [return: HRESULT]
    public delegate int TDLLCanUnloadNow();
    
    [return: HRESULT]
    public delegate int TDLLGetClassObject(System.Guid clsid, System.Guid iid, out object pv);
    
    [return: HRESULT]
    public delegate int TDLLRegisterServer();
    
    [return: HRESULT]
    public delegate int TDLLUnregisterServer();
}
