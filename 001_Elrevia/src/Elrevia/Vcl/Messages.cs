/*
 * Hook procedure signature whose lparam is pointer-sized (nint), unlike its int wparam.
 */
namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    
    public delegate int TFNMsgHookProc(int code, int wparam, nint lparam);
}
