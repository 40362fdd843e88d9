/*
 * Declares the callback, event and state types for action lists. TActionEvent and THintEvent take
 * ref parameters, so a handler writes its answer back through them instead of returning one.
 */
namespace Elrevia.Vcl.ActnList
{
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using Variant = Elrevia.Vcl.Variant;


  #region Interface

  public delegate void TActionEvent(Elrevia.Vcl.TBasicAction
      Action, ref bool Handled);

  public enum TActionListState : byte { asNormal, asSuspended, asSuspendedEnabled }

  public delegate void TEnumActionProc(string Category,
    [TAliasType(typeof(Elrevia.Vcl.TBasicActionClass))]
    Elrevia.Vcl.TBasicAction.MetaTBasicAction ActionClass, object Info);

  public delegate void THintEvent(ref string HintStr, ref bool CanShow);
  #endregion

}
