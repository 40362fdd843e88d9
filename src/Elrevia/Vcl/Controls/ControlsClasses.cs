// The class references of the Controls classes (every nested name the code uses, each chain
// deriving from the parent class's), TCustomControl, and the parts of TGraphicControl that the
// other copies of it add (their class-reference names).
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using MU = Elrevia.Vcl.Messages.Unit;

namespace Elrevia.Vcl
{
  /// <summary>The marker of the CreateNew constructors of forms (keeps the overload distinct).</summary>
  public enum apq : byte { }

  public partial class TControl
  {
    /// <summary>A CreateNew marker type (forms that were built with it).</summary>
    public enum __TEnumCreateNew : byte { }

    /// <summary>TControl's class reference: "class of TControl". Its Create entry points fall
    /// back on each other, so a class reference overriding any one of them creates its class.</summary>
    [ComVisible(false), CLSCompliant(false)]
    public class od : TComponentClass
    {
      /// <summary>
      /// The single od made by the static constructor; TWinControl's kc, he, TWinControlClass,
      /// MetaTWinControl and Factory all take it as their FClassParent.
      /// </summary>
      public static od bot;
      /// <summary>
      /// Derived class references run this constructor first and then overwrite both fields with
      /// their own values, so the last assignment in the chain decides what an object describes.
      /// </summary>
      public od() { FInstanceTypeHandle = typeof(TControl).TypeHandle; FClassParent = TComponentClass.Instance; }
      /// <summary>
      /// Running TControl's static constructor here means TControl's class-level setup is done
      /// before bot is handed out.
      /// </summary>
      static od() { bot = new od(); RuntimeHelpers.RunClassConstructor(typeof(TControl).TypeHandle); }
      /// <summary>
      /// Creation enters here and walks CreateInstance, then __CreateInstance, then Create, each a
      /// virtual call; an override at any step in a derived class takes over every step after it.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Component AOwner) { return CreateInstance(AOwner); }
      public virtual object CreateInstance(Component AOwner) { return __CreateInstance(AOwner); }
      public virtual object __CreateInstance(Component AOwner) { return Create(AOwner); }
      /// <summary>
      /// The last step passes the owner as a one-element argument array to the object-array
      /// CreateInstance overload inherited from TComponentClass.
      /// </summary>
      public virtual object Create(Component AOwner) { return base.CreateInstance(new object[] { AOwner }); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class ku : od
    {
      public static ku ayg;
      public ku() { FInstanceTypeHandle = typeof(TControl).TypeHandle; FClassParent = TComponentClass.Instance; }
      static ku() { ayg = new ku(); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class ControlClass : ku
    {
      /// <summary>
      /// ard and Instance name the same object; GraphicControlClass takes ard as its parent, and
      /// derived classes that do not hide Instance share this one.
      /// </summary>
      public static ControlClass ard, Instance;
      public ControlClass() { FInstanceTypeHandle = typeof(TControl).TypeHandle; FClassParent = TComponentClass.Instance; }
      static ControlClass() { ard = Instance = new ControlClass(); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class MetaClass : ControlClass
    {
      /// <summary>
      /// new hides ControlClass.Instance: MetaClass.Instance is a separate MetaClass object, while
      /// ControlClass.Instance keeps the ControlClass object.
      /// </summary>
      public static new MetaClass Instance = new MetaClass();
      public MetaClass() { FInstanceTypeHandle = typeof(TControl).TypeHandle; FClassParent = TComponentClass.Instance; }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class MetaTControl : MetaClass
    {
      public static new MetaTControl Instance = new MetaTControl();
      public MetaTControl() { FInstanceTypeHandle = typeof(TControl).TypeHandle; FClassParent = TComponentClass.Instance; }
    }
  }

  public abstract partial class TWinControl
  {
    [ComVisible(false), CLSCompliant(false)]
    public class kc : TControl.MetaTControl
    {
      public static kc bbr;
      /// <summary>
      /// kc describes TWinControl but, being derived from MetaTControl, inherits od's creation
      /// chain unchanged; its static constructor runs TWinControl's class constructor.
      /// </summary>
      public kc() { FInstanceTypeHandle = typeof(TWinControl).TypeHandle; FClassParent = TControl.od.bot; }
      static kc() { bbr = new kc(); RuntimeHelpers.RunClassConstructor(typeof(TWinControl).TypeHandle); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class he : kc
    {
      public static he afm;
      public he() { FInstanceTypeHandle = typeof(TWinControl).TypeHandle; FClassParent = TControl.od.bot; }
      static he() { afm = new he(); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class TWinControlClass : he
    {
      /// <summary>
      /// Hides the inherited Instance; TWinControlClass, MetaTWinControl and Factory each keep
      /// their own object under that name.
      /// </summary>
      public static new TWinControlClass Instance = new TWinControlClass();
      public TWinControlClass() { FInstanceTypeHandle = typeof(TWinControl).TypeHandle; FClassParent = TControl.od.bot; }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class MetaTWinControl : TWinControlClass
    {
      public static new MetaTWinControl Instance = new MetaTWinControl();
      public MetaTWinControl() { FInstanceTypeHandle = typeof(TWinControl).TypeHandle; FClassParent = TControl.od.bot; }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class Factory : MetaTWinControl
    {
      public static new Factory Instance = new Factory();
      public Factory() { FInstanceTypeHandle = typeof(TWinControl).TypeHandle; FClassParent = TControl.od.bot; }
    }
  }

  /// <summary>A windowed control that paints itself on a Canvas (Paint).</summary>
  [TUnitName("Elrevia.Vcl.Controls")]
  public class TCustomControl : TWinControl
  {
    /// <summary>
    /// Created in the constructor and freed in Dispose; its Handle carries a device context only
    /// while PaintWindow runs.
    /// </summary>
    internal TCanvas FCanvas;

    public TCustomControl(Component AOwner) : base(AOwner)
    {
      FCanvas = new TControlCanvas();
      ((TControlCanvas)FCanvas).Control = this;
    }

    static TCustomControl()
    {
      // Runs the Controls unit's class constructor so that unit's static state exists before the
      // first TCustomControl is built.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
    }

    [Browsable(false)] public TCanvas Canvas { get { return FCanvas; } }

    /// <summary>
    /// Empty by default; overrides draw on Canvas, which is bound to the paint DC only for the
    /// length of this call.
    /// </summary>
    protected internal virtual void Paint() { }

    /// <summary>Paint on the message's DC through the Canvas.</summary>
    protected internal override void PaintWindow([Elrevia.Vcl.Windows.HDC] uint DC)
    {
      // Lock, attach the DC, paint, detach, unlock: the nested finally blocks reset Handle to 0
      // and unlock even when Paint throws, so the canvas never keeps the DC after painting.
      FCanvas.Lock();
      try
      {
        FCanvas.Handle = DC;
        try { Paint(); }
        finally { FCanvas.Handle = 0; }
      }
      finally { FCanvas.Unlock(); }
    }

    public override void WMPaint(ref TWMPaint Message)
    {
      // csCustomPaint is set only while the base handler runs and is cleared in finally, so it
      // never stays set after this message, even on an exception.
      FControlState |= TControlState.csCustomPaint;
      try { base.WMPaint(ref Message); }
      finally { FControlState &= ~TControlState.csCustomPaint; }
    }

    public override void Dispose()
    {
      // A repeated call returns at once, so the canvas is freed only once; it is freed after
      // base.Dispose, so it still exists during the base disposal.
      if (Disposed_) return;
      base.Dispose();
      FCanvas.Free();
    }

    [ComVisible(false), CLSCompliant(false)]
    public class kk : TWinControl.Factory
    {
      public static kk bby;
      /// <summary>
      /// kk derives from TWinControl.Factory yet names kc.bbr as its parent, and oj below does the
      /// same rather than naming kk.
      /// </summary>
      public kk() { FInstanceTypeHandle = typeof(TCustomControl).TypeHandle; FClassParent = TWinControl.kc.bbr; }
      static kk() { bby = new kk(); RuntimeHelpers.RunClassConstructor(typeof(TCustomControl).TypeHandle); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class oj : kk
    {
      public static oj boz;
      public oj() { FInstanceTypeHandle = typeof(TCustomControl).TypeHandle; FClassParent = TWinControl.kc.bbr; }
      static oj() { boz = new oj(); }
    }
  }

  public partial class TGraphicControl
  {
    [ComVisible(false), CLSCompliant(false)]
    public class ru : TControl.ku
    {
      public static TGraphicControl.ru bex;
      public ru() { FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle; FClassParent = TControl.ku.ayg; }
      static ru() { bex = new TGraphicControl.ru(); RuntimeHelpers.RunClassConstructor(typeof(TGraphicControl).TypeHandle); }
      /// <summary>
      /// This override builds TGraphicControl directly and skips the CreateInstance chain, so
      /// overriding CreateInstance in a class derived from ru does not change what this entry
      /// returns.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Component AOwner) { return new TGraphicControl(AOwner); }
    }

    [ComVisible(false), CLSCompliant(false)]
    public class GraphicControlClass : TControl.ControlClass
    {
      /// <summary>
      /// Stored as SharedInstance because Instance is not hidden here: GraphicControlClass.Instance
      /// still refers to the ControlClass object from ControlClass's static constructor.
      /// </summary>
      public static TGraphicControl.GraphicControlClass SharedInstance;
      static GraphicControlClass() { SharedInstance = new TGraphicControl.GraphicControlClass(); }
      public GraphicControlClass() { FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle; FClassParent = TControl.ControlClass.ard; }
      /// <summary>
      /// Overriding CreateInstance redirects od's entry method too, since that calls
      /// CreateInstance; calling __CreateInstance or Create directly still takes the inherited
      /// path.
      /// </summary>
      public override object CreateInstance(Component AOwner) { return new TGraphicControl(AOwner); }
    }
  }
}
