/*
 * Each button item finds its owning category through its collection, and its button control
 * through that category, so the chain runs item → TButtonCollection → TButtonCategory → categories
 * → TCategoryButtons. Change notifications and scrolling go to that control. A nested metaclass
 * creates new items for a given collection.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.Win32;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
/// <summary>
///  Represents a button in a TButtonCategory item.
/// </summary>
[Elrevia.Delphi.TUnitName("Elrevia.Vcl.CategoryButtons")]
public class TButtonItem : TBaseButtonItem {
  internal TCategoryButtons GetButtonGroup () {
    return Category.Categories.ButtonGroup;
  }
  
  internal TButtonCategory GetCategory () {
    // The owning collection must be a TButtonCollection; otherwise the as-cast yields null, and
    // reading Category or ButtonGroup throws NullReferenceException.
    return (Collection as TButtonCollection).Category;
  }
  
  protected internal override System.ComponentModel.Component GetNotifyTarget () {
    return ButtonGroup;
  }
  
  public override void Assign (System.MarshalByRefObject Source) {
    // InterfaceData is copied only when the source is also a TButtonItem; any other source gets
    // just the base copy.
    if (Source is TButtonItem) {
      base.Assign(Source);
      InterfaceData = (Source as TButtonItem).InterfaceData;
    } else base.Assign(Source);
  }
  
  [System.ComponentModel.BrowsableAttribute(false)]
  public object InterfaceData {
    [return: Elrevia.Delphi.IInterface]
    get { return FInterfaceData; }
    [param: Elrevia.Delphi.IInterface]
    set { FInterfaceData = value; }
  }
  
  public override void ScrollIntoView () {
    ButtonGroup.ScrollIntoView(this);
  }
  
  [System.ComponentModel.BrowsableAttribute(false)]
  public TButtonCategory Category {
    get { return GetCategory(); }
  }
  
  [System.ComponentModel.BrowsableAttribute(true)]
  public TCategoryButtons ButtonGroup {
    get { return GetButtonGroup(); }
  }
  
  internal object FInterfaceData;
  
  static TButtonItem () {
    // Forces the CategoryButtons unit's static initialization before any item is used.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
  }
  
  public TButtonItem (TCollection Collection) : base(Collection) {
  }
  
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  [System.CLSCompliantAttribute(false)]
  public class MetaTButtonItem : TBaseButtonItem.Meta {
    public MetaTButtonItem () : base() {
      FInstanceTypeHandle = typeof(TButtonItem).TypeHandle;
      FClassParent = TBaseButtonItem.Meta.Instance;
    }
    
    public override object __n44d8890f883820620ec58307 (TCollection Collection) {
      return new TButtonItem(Collection);
    }
    
    public static TButtonItem.MetaTButtonItem Instance;
    
    static MetaTButtonItem () {
      Instance = new TButtonItem.MetaTButtonItem();
      // Also runs TButtonItem's static constructor, which in turn initializes the CategoryButtons
      // unit.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TButtonItem).TypeHandle);
    }
  }
}
}
