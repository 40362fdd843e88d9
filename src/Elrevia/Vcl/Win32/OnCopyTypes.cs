// The Win32 declarations that build on types the copy declares in files of other areas: the
// WM_NOTIFY records of the common controls (over TWMNotify, 003 WinHelpViewer.cs) and the rich edit
// stream record (over TEditStreamCallBack, 001 StdCtrls.cs). Reached bare through the aliases below.
global using _editstream = Elrevia.Vcl.RichEdit._editstream;
global using TWMNotifyTRB = Elrevia.Vcl.CommCtrl.TWMNotifyTRB;
global using TWMNotifyDT = Elrevia.Vcl.CommCtrl.TWMNotifyDT;
global using TWMNotifyHC = Elrevia.Vcl.CommCtrl.TWMNotifyHC;
global using TWMNotifyPS = Elrevia.Vcl.CommCtrl.TWMNotifyPS;

namespace Elrevia.Vcl.CommCtrl
{
  using Elrevia.Delphi;

  /// <summary>WM_NOTIFY from a trackbar: the custom-draw record.</summary>
  [TUnitName("Elrevia.Vcl.CommCtrl")]
  public class TWMNotifyTRB : Elrevia.Vcl.TWMNotify
  {
    public TWMNotifyTRB() { }
    public TWMNotifyTRB(Elrevia.Vcl.Messages.TMessage Message) : base(Message) { }
    public tagNMCUSTOMDRAWINFO NMCustomDraw { get { return GetLParamStruct<tagNMCUSTOMDRAWINFO>(); } set { SetLParamStruct(value); } }
  }

  /// <summary>WM_NOTIFY from a date and time picker.</summary>
  [TUnitName("Elrevia.Vcl.CommCtrl")]
  public class TWMNotifyDT : Elrevia.Vcl.TWMNotify
  {
    public TWMNotifyDT() { }
    public TWMNotifyDT(Elrevia.Vcl.Messages.TMessage Message) : base(Message) { }
    public tagNMDATETIMECHANGE NMDateTimeChange { get { return GetLParamStruct<tagNMDATETIMECHANGE>(); } set { SetLParamStruct(value); } }
    public tagNMDATETIMESTRING NMDateTimeString { get { return GetLParamStruct<tagNMDATETIMESTRING>(); } set { SetLParamStruct(value); } }
  }

  /// <summary>WM_NOTIFY from a header control.</summary>
  [TUnitName("Elrevia.Vcl.CommCtrl")]
  public class TWMNotifyHC : Elrevia.Vcl.TWMNotify
  {
    public TWMNotifyHC() { }
    public TWMNotifyHC(Elrevia.Vcl.Messages.TMessage Message) : base(Message) { }
    public tagNMHEADER HDNotify { get { return GetLParamStruct<tagNMHEADER>(); } set { SetLParamStruct(value); } }
  }

  /// <summary>WM_NOTIFY from a pager (page scroller).</summary>
  [TUnitName("Elrevia.Vcl.CommCtrl")]
  public class TWMNotifyPS : Elrevia.Vcl.TWMNotify
  {
    public TWMNotifyPS() { }
    public TWMNotifyPS(Elrevia.Vcl.Messages.TMessage Message) : base(Message) { }
    public NMPGCALCSIZE NMPGCalcSize { get { return GetLParamStruct<NMPGCALCSIZE>(); } set { SetLParamStruct(value); } }
    public NMPGSCROLL NMPGScroll { get { return GetLParamStruct<NMPGSCROLL>(); } set { SetLParamStruct(value); } }
  }
}

namespace Elrevia.Vcl.RichEdit
{
  using System.Runtime.InteropServices;

  /// <summary>EM_STREAMIN/EM_STREAMOUT: the callback moves the text through dwCookie's stream.</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct _editstream
  {
    public int dwCookie;
    public int dwError;
    [MarshalAs(UnmanagedType.FunctionPtr)] public Elrevia.Vcl.TEditStreamCallBack pfnCallback;
  }
}
