// Stand-in for the Windows common controls (comctl32's SysListView32, SysTabControl32,
// msctls_statusbar32, msctls_progress32): the WinForms control made for each window class the
// ComCtrls classes ask for in CreateParams, and the window procedure answering the LVM_/TCM_/SB_/
// PBM_ messages the VCL sends to it, as the native control does. Notifications go back to the VCL
// control as the native control sends them: WM_NOTIFY reflected as CN_NOTIFY, with the NMHDR (and
// the rest of the notification record) in memory the LParam points to.
namespace Elrevia.Vcl
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;
  using WF = System.Windows.Forms;
  using SD = System.Drawing;
  using CC = Elrevia.Vcl.CommCtrl.Unit;
  using CU = Elrevia.Vcl.Controls.Unit;

  internal static class CommonControls
  {
    internal const int LVN_DELETEITEM = -103, LVFI_STRING = 2, LVFI_PARTIAL = 8;
    /// <summary>Offset of NMLISTVIEW.lParam: NMHDR, iItem, iSubItem, uNewState, uOldState, uChanged, ptAction.</summary>
    internal static readonly int NMLISTVIEW_LPARAM = Marshal.SizeOf(typeof(tagNMHDR)) + 5 * 4 + 8;

    static bool Registered;

    /// <summary>Registers the window classes and their procedures with the WinForms bridge once.</summary>
    internal static void Register()
    {
      if (Registered) return;
      Registered = true;
      TWinControl.RegisterWindowClass("SysListView32", (TWinControl C, ref TCreateParams P) => new WF.ListView());
      TWinControl.RegisterWindowProc("SysListView32", ListViewProc);
    }

    /// <summary>Sends the VCL control of W a CN_NOTIFY with Code and Extra bytes after the NMHDR.</summary>
    internal static int Notify(WF.Control W, int Code, byte[] Extra)
    {
      TWinControl C = TWinControl.FindWindowControl(W);
      if (C == null || !C.HandleAllocated()) return 0;
      int N = Marshal.SizeOf(typeof(tagNMHDR));
      IntPtr P = Elrevia.Vcl.Windows.Unit.LowAlloc(N + (Extra == null ? 0 : Extra.Length));
      try
      {
        tagNMHDR H = new tagNMHDR { hwndFrom = C.Handle, code = Code };
        Marshal.StructureToPtr(H, P, false);
        if (Extra != null) Marshal.Copy(Extra, 0, P + N, Extra.Length);
        return C.Perform((uint)CU.CN_NOTIFY, 0, (int)P);
      }
      finally { Elrevia.Vcl.Windows.Unit.LowFree(P); }
    }

    static T Read<T>(int LParam) { return (T)Marshal.PtrToStructure((IntPtr)LParam, typeof(T)); }

    // ---------------------------------------------------------------- SysListView32
    static void ListViewDeleted(WF.ListView W, WF.ListViewItem R)
    {
      byte[] E = new byte[5 * 4 + 8 + 4];
      BitConverter.GetBytes(R.Index).CopyTo(E, 0);
      BitConverter.GetBytes(R.Tag is int ? (int)R.Tag : 0).CopyTo(E, 28);
      Notify(W, LVN_DELETEITEM, E);
    }

    static int ListViewProc(WF.Control Window, uint Msg, int WParam, int LParam)
    {
      WF.ListView W = Window as WF.ListView;
      if (W == null) return 0;
      switch (Msg)
      {
        case CC.LVM_GETITEMCOUNT: return W.Items.Count;
        case CC.LVM_INSERTITEMW:
        {
          tagLVITEM I = Read<tagLVITEM>(LParam);
          WF.ListViewItem R = new WF.ListViewItem { Tag = I.lParam, ImageIndex = I.iImage };
          if ((I.mask & 1) != 0 && I.pszText != IntPtr.Zero) R.Text = Marshal.PtrToStringAuto(I.pszText);
          int At = I.iItem < 0 || I.iItem > W.Items.Count ? W.Items.Count : I.iItem;
          W.Items.Insert(At, R);
          return R.Index;
        }
        case CC.LVM_GETITEMW:
        {
          tagLVITEM I = Read<tagLVITEM>(LParam);
          if (I.iItem < 0 || I.iItem >= W.Items.Count) return 0;
          WF.ListViewItem R = W.Items[I.iItem];
          if ((I.mask & 4) != 0) I.lParam = R.Tag is int ? (int)R.Tag : 0;
          if ((I.mask & 2) != 0) I.iImage = R.ImageIndex;
          Marshal.StructureToPtr(I, (IntPtr)LParam, false);
          return 1;
        }
        case CC.LVM_DELETEITEM:
        {
          if (WParam < 0 || WParam >= W.Items.Count) return 0;
          WF.ListViewItem R = W.Items[WParam];
          ListViewDeleted(W, R);
          W.Items.Remove(R);
          return 1;
        }
        case CC.LVM_DELETEALLITEMS:
        {
          W.BeginUpdate();
          try
          {
            while (W.Items.Count > 0)
            {
              WF.ListViewItem R = W.Items[W.Items.Count - 1];
              ListViewDeleted(W, R);
              W.Items.Remove(R);
            }
          }
          finally { W.EndUpdate(); }
          return 1;
        }
        case CC.LVM_FINDITEMW:
        {
          tagLVFINDINFO F = Read<tagLVFINDINFO>(LParam);
          string S = (F.flags & LVFI_STRING) != 0 && F.psz != IntPtr.Zero ? Marshal.PtrToStringAuto(F.psz) : null;
          for (int I = WParam + 1; I < W.Items.Count; I++)
          {
            WF.ListViewItem R = W.Items[I];
            if ((F.flags & CC.LVFI_PARAM) != 0 && R.Tag is int && (int)R.Tag == F.lParam) return I;
            if (S != null && ((F.flags & LVFI_PARTIAL) != 0 ? R.Text.StartsWith(S, StringComparison.CurrentCultureIgnoreCase) : string.Equals(R.Text, S, StringComparison.CurrentCultureIgnoreCase))) return I;
          }
          return -1;
        }
        case CC.LVM_SETITEMCOUNT:
          if (W.VirtualMode) W.VirtualListSize = WParam;
          return 1;
        default: return 0;
      }
    }
  }
}
