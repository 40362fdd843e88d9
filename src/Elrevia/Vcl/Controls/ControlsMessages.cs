// The Controls unit's own message records: CM_HINTSHOW (TCMHintInfo) and CM_DOCKNOTIFICATION
// (TCMDockNotification). Their LParam names a record that holds object references, so the
// records are kept in a table under the LParam the sender passes (AddRecord / RemoveRecord).
using System;
using System.Collections.Generic;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
  /// <summary>What a docked control tells its host about a message it got (visibility, text).</summary>
  public struct TDockNotifyRec
  {
    public int ClientMsg;
    public int MsgWParam;
    public int MsgLParam;
  }

  public struct TDockNotifyRecord
  {
    public TControl Client;
    public TDockNotifyRec NotifyRec;
  }

  /// <summary>The records of the messages in flight, under the LParam they were sent with.</summary>
  internal static class TMessageRecords
  {
    static readonly Dictionary<int, object> Records = new Dictionary<int, object>();
    static int NextKey = 0x7F000000;
    internal static int Add(object Record) { lock (Records) { int K = ++NextKey; Records[K] = Record; return K; } }
    internal static void Remove(int Key) { lock (Records) Records.Remove(Key); }
    internal static object Get(int Key) { lock (Records) { object R; return Records.TryGetValue(Key, out R) ? R : null; } }
    internal static void Set(int Key, object Record) { lock (Records) if (Records.ContainsKey(Key)) Records[Key] = Record; }
  }

  /// <summary>CM_HINTSHOW: the hint about to show (a handler may change it; Result 1 cancels it).</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMHintInfo : TWMNoParams
  {
    public TCMHintInfo() { }
    public TCMHintInfo(TMessage Message) : base(Message) { }
    public THintInfo HintInfo
    {
      get { object R = TMessageRecords.Get(LParam); return R is THintInfo ? (THintInfo)R : default(THintInfo); }
      set { TMessageRecords.Set(LParam, value); }
    }
  }

  /// <summary>CM_DOCKNOTIFICATION: a docked client's message, told to its host.</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCMDockNotification : TWMNoParams
  {
    public TCMDockNotification() { }
    public TCMDockNotification(TMessage Message) : base(Message) { }
    public TControl Client { get { return WParam == 0 ? null : ((TDockNotifyRecord)TMessageRecords.Get(LParam)).Client; } }
    public TDockNotifyRec NotifyRec { get { object R = TMessageRecords.Get(LParam); return R is TDockNotifyRecord ? ((TDockNotifyRecord)R).NotifyRec : default(TDockNotifyRec); } }
  }

  public partial class TControl
  {
    /// <summary>Asks the control (CM_HINTSHOW) whether and how to show its hint; false when a
    /// handler cancelled it.</summary>
    internal bool DoHintShow(ref THintInfo Info)
    {
      int Key = TMessageRecords.Add(Info);
      try
      {
        int R = Perform(Elrevia.Vcl.Controls.Unit.CM_HINTSHOW, 0, Key);
        Info = (THintInfo)TMessageRecords.Get(Key);
        return R == 0;
      }
      finally { TMessageRecords.Remove(Key); }
    }

    /// <summary>Tells the dock host about a message the docked control got (Delphi's
    /// SendDockNotification: its caption or visibility changed).</summary>
    protected internal void SendDockNotification(int Msg, int WParam, int LParam)
    {
      if (FHostDockSite == null) return;
      TDockNotifyRecord Rec = new TDockNotifyRecord();
      Rec.Client = this;
      Rec.NotifyRec.ClientMsg = Msg; Rec.NotifyRec.MsgWParam = WParam; Rec.NotifyRec.MsgLParam = LParam;
      int Key = TMessageRecords.Add(Rec);
      try { FHostDockSite.Perform(Elrevia.Vcl.Controls.Unit.CM_DOCKNOTIFICATION, 1, Key); }
      finally { TMessageRecords.Remove(Key); }
    }
  }
}
