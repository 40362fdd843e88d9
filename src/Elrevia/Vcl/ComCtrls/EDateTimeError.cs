// ComCtrls' date and time picker error (TDateTimePicker raises it, and hands its class reference to
// TCommonCalendar as the calendar's exception class), which the copy lacks.
using System;

namespace Elrevia.Vcl.ComCtrls
{
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
  public class EDateTimeError : ECommonCalendarError
  {
    public class aca : ECommonCalendarError.MetaECommonCalendarError
    {
      public static aca bsr = new aca();
      public aca()
      {
        FInstanceTypeHandle = typeof(EDateTimeError).TypeHandle;
        FClassParent = ECommonCalendarError.MetaECommonCalendarError.Instance;
      }
    }

    public EDateTimeError() { }
    public EDateTimeError(string message) : base(message) { }
    public EDateTimeError(string message, Exception innerException) : base(message, innerException) { }
  }
}
