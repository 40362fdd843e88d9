/*
 * Checks the Delphi runtime layer: one-based string routines, TDateTime arithmetic, the
 * fixed-point Currency type, message dispatch by number and object creation through a class
 * reference. The nested classes are fixtures for the last two tests.
 */
using System.Globalization;
using Elrevia.Delphi;
using Xunit;
using DSystem = Elrevia.Delphi.Units.System;
using TDateTime = Elrevia.Delphi.System.TDateTime;

namespace Elrevia.Tests
{
  public class RuntimeTests
  {
    [Fact]
    public void CopyDeleteAndPosAreOneBased()
    {
      // Index 2 is the second character; a count past the end stops at the end, and a start one
      // past the end gives an empty string.
      Assert.Equal("ell", DSystem.Copy("Hello", 2, 3));
      Assert.Equal("lo", DSystem.Copy("Hello", 4, 99));
      Assert.Equal("", DSystem.Copy("Hello", 6, 1));
      string S = "Hello";
      // Removes the first two characters.
      DSystem.Delete(ref S, 1, 2);
      Assert.Equal("llo", S);
      Assert.Equal(3, DSystem.Pos("l", "Hello"));
      // 0 means not found, because positions start at 1.
      Assert.Equal(0, DSystem.Pos("x", "Hello"));
    }

    [Fact]
    public void DateTimeArithmeticAndFormatting()
    {
      TDateTime D = TDateTime.EncodeDate(2026, 12, 14) + TDateTime.EncodeTime(10, 30, 0, 0);
      Assert.Equal("2026-12-14 10:30", D.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
      // The date is a Monday, so DayOfWeek counts from Sunday as 1.
      Assert.Equal(2, D.DayOfWeek());
      Assert.Equal("2027-01-14 10:30", D.AddMonth(1).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
      // Adding 1.5 days adds 36 hours: 10:30 plus 36 hours is 22:30 on the next day.
      TDateTime Later = D + 1.5;
      Assert.Equal("2026-12-15 22:30", Later.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
      // ReplaceTime keeps Later's date and takes D's time.
      Assert.Equal("2026-12-15 10:30", Later.ReplaceTime(D).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
    }

    [Fact]
    public void CurrencyIsFixedPoint()
    {
      Elrevia.Delphi.System.Currency C = (Elrevia.Delphi.System.Currency)1.25 + 2;
      // 1.25 + 2 = 3.25 is held as 32500, the value scaled by 10000.
      Assert.Equal(32500L, C.Value);
      Assert.Equal("6.50", (C * 2).ToString("0.00", CultureInfo.InvariantCulture));
      Elrevia.Delphi.System.Currency Third = (Elrevia.Delphi.System.Currency)(1.0 / 3);
      // One third is held to four decimals, 0.3333.
      Assert.Equal("0.3333", Third.ToString(Third.GeneralFormatString(), CultureInfo.InvariantCulture));
      // -3.25 is below 0.3333.
      Assert.True(-C < Third);
    }

    public class TestMessage
    {
      public int Msg;
      public string HandledBy;
    }

    public class Dispatcher
    {
      /// <summary>
      /// Binds Five to messages whose Msg is 5; any other number falls to DefaultHandler.
      /// </summary>
      [MessageMethod(5)]
      public void Five(ref TestMessage M) { M.HandledBy = "Five"; }

      public void DefaultHandler(object M) { ((TestMessage)M).HandledBy = "Default"; }
    }

    [Fact]
    public void DispatchFindsTheMessageMethodElseDefaultHandler()
    {
      object Known = new TestMessage { Msg = 5 };
      object Unknown = new TestMessage { Msg = 6 };
      TObjectHelper.Dispatch(new Dispatcher(), ref Known);
      TObjectHelper.Dispatch(new Dispatcher(), ref Unknown);
      Assert.Equal("Five", ((TestMessage)Known).HandledBy);
      Assert.Equal("Default", ((TestMessage)Unknown).HandledBy);
    }

    public class Made
    {
      public string How;

      public class Meta : ClassReference
      {
        /// <summary>
        /// Hides the base Instance so that Made has its own reference.
        /// </summary>
        public static new Meta Instance = new Meta();
        /// <summary>
        /// Points the reference at Made, so ClassType on a Made returns this instance.
        /// </summary>
        public Meta() { FInstanceTypeHandle = typeof(Made).TypeHandle; }
        /// <summary>
        /// Creating through the reference builds a Made with How set to "factory", which the test
        /// checks.
        /// </summary>
        public override object __n44d8890f883820620ec58307() { return new Made { How = "factory" }; }
      }
    }

    [Fact]
    public void ObjectIsCreatedThroughItsClassReference()
    {
      ClassReference Ref = TObjectHelper.ClassType(new Made());
      Assert.Same(Made.Meta.Instance, Ref);
      Assert.Equal("factory", ((Made)Ref.__n44d8890f883820620ec58307()).How);
      Assert.True(TObjectHelper.InheritsFrom(Ref, ClassReference.Instance));
    }
  }
}
