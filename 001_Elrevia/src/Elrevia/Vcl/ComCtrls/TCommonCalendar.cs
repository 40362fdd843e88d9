/*
 * Shared base for the date calendar controls, keeping the selected date, optional end date, limits
 * and display options in fields and pushing them to the native calendar window whenever a handle
 * exists. Property setters route through the Set methods, which validate, send a message through
 * the abstract Msg hooks or CommCtrl helpers, and then store the value. While no handle exists,
 * values are only stored, and CreateWnd replays them all in a fixed order once the window is
 * built. Display options that are window styles go through SetComCtlStyle and GetCalStyles rather
 * than messages.
 */
namespace Elrevia.Vcl.ComCtrls
{
	using System;
	using System.Text;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Delphi.System;
	using System.ComponentModel;
	using Elrevia.Vcl.Types;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.CommCtrl;
	using Elrevia.Vcl.ComStrs;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Windows;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.Messages;
	
	public abstract class TCommonCalendar : TWinControl
	{
		internal TMonthCalColors FCalColors;
		internal j FCalExceptionClass;
		internal TDateTime FDateTime;
		internal TDateTime FEndDate;
		internal TCalDayOfWeek FFirstDayOfWeek;
		internal TDateTime FMaxDate;
		internal int FMaxSelectRange;
		internal TDateTime FMinDate;
		internal int FMonthDelta;
		internal bool FMultiSelect;
		internal bool FShowToday;
		internal bool FShowTodayCircle;
		internal bool FWeekNumbers;
		internal TOnGetMonthInfoEvent FOnGetMonthInfo;
		[return: HWND]
		protected internal abstract uint GetCalendarHandle();
		
		protected internal abstract bool MsgSetCalColors(int ColorIndex, TColor ColorValue);
		
		protected internal abstract bool MsgSetDateTime(_SYSTEMTIME Value);
		
		protected internal abstract bool MsgSetRange(int Flags, _SYSTEMTIME[] SysTime);
		
		/// <summary>
		/// EndDate is persisted only in multi-select mode, because otherwise FEndDate is kept at 0.
		/// </summary>
		internal bool DoStoreEndDate()
		{
			return FMultiSelect;
		}
		
		/// <summary>
		/// A zero limit means no limit, so there is nothing to persist.
		/// </summary>
		internal bool DoStoreMaxDate()
		{
			return FMaxDate != 0;
		}
		
		internal bool DoStoreMinDate()
		{
			return FMinDate != 0;
		}
		
		[return: TDate]
		internal TDateTime GetDate()
		{
			return FDateTime;
		}
		
		internal void SetCalColors(TMonthCalColors Value)
		{
			// Copies the values into the owned color object rather than replacing the reference,
			// so FCalColors keeps the object created in the constructor.
			if (! object.Equals(FCalColors, Value))
				FCalColors.Assign(Value);
			
		}
		
		internal void SetDate([TDate]TDateTime Value)
		{
			TDateTime tempDate;
			
			tempDate = Value;
			// ReplaceTime is applied with FDateTime before validation, and only the truncated day
			// is then checked against the limits.
			Elrevia.Vcl.SysUtils.Unit.ReplaceTime(ref tempDate, FDateTime);
			if (tempDate == 0)
				CheckEmptyDate();
			try 
			{
				CheckValidDate((TDateTime) TDateTime.op_Trunc(tempDate));
				SetDateTime(tempDate);
			}
			catch (Exception caught)
			{
				object e = caught is RuntimeWrappedException ? ((RuntimeWrappedException) caught).WrappedException : caught;
				Elrevia.Delphi.System.Unit.Exception = e;
				// Reapplies the last accepted value so the native control matches FDateTime again,
				// then rethrows the original exception.
				SetDateTime(FDateTime);
				throw;
			}
		}
		
		internal void SetDateTime(TDateTime Value)
		{
			_SYSTEMTIME date = default(_SYSTEMTIME);
			
			Elrevia.Vcl.SysUtils.Unit.DateTimeToSystemTime(Value, ref date);
			// In multi-select mode the single date is written through the range path, keeping the
			// current FEndDate.
			if (FMultiSelect)
				SetSelectedRange(Value, FEndDate);
			else
			{
				// With no handle the value is only stored. A refused message throws before
				// FDateTime changes.
				if (HandleAllocated() && ! MsgSetDateTime(date))
					throw new ECommonCalendarError(Elrevia.Delphi.System.Unit.ResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sFailSetCalDateTime"));
				FDateTime = Value;
			}
		}
		
		internal void SetEndDate([TDate]TDateTime Value)
		{
			TDateTime newEnd;
			
			// Only whole days are compared, so a change in time of day alone does nothing.
			newEnd = (TDateTime) TDateTime.op_Trunc(Value);
			if ((TDateTime) TDateTime.op_Trunc(FEndDate) != newEnd)
			{
				Value = newEnd + 0;
				if (Value == 0)
					CheckEmptyDate();
				// The start stays at the current Date. Outside multi-select mode SetSelectedRange
				// reduces this to SetDateTime(Date).
				SetSelectedRange(Date, newEnd);
			}
		}
		
		internal void SetFirstDayOfWeek(TCalDayOfWeek Value)
		{
			StringBuilder buffer;
			int firstDay;
			
			if (HandleAllocated())
			{
				if (Value == TCalDayOfWeek.dowLocaleDefault)
				{
					buffer = new StringBuilder(2);
					Elrevia.Vcl.Windows.Unit.GetLocaleInfo(Elrevia.Vcl.Windows.Unit.LOCALE_USER_DEFAULT, Elrevia.Vcl.Windows.Unit.LOCALE_IFIRSTDAYOFWEEK, buffer, buffer.Capacity);
					// The locale answer is a single digit, turned into a number by subtracting
					// '0', so a reply of "6" gives 6.
					firstDay = buffer[0] - (short) ('0');
				}
				else
					firstDay = (sbyte) ((byte) Value);
					
				if (CalendarHandle != 0)
					Elrevia.Vcl.CommCtrl.Unit.MonthCal_SetFirstDayOfWeek(CalendarHandle, firstDay);
			}
			// Stored even without a handle so that CreateWnd can apply it later.
			FFirstDayOfWeek = Value;
		}
		
		internal void SetMaxDate([TDate]TDateTime Value)
		{
			// A zero minimum is unset and allows any maximum. Otherwise a maximum below the
			// minimum is rejected with the minimum shown.
			if (FMinDate != 0 && Value < FMinDate)
			{
				throw ExceptionHelper.CreateFmt(CalExceptionClass, Elrevia.Delphi.System.Unit.ResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sDateTimeMin"), new object[] { Elrevia.Vcl.SysUtils.Unit.DateToStr(FMinDate) });
			}
			if (FMaxDate != Value)
			{
				// SetRange runs before the field changes. If it throws, FMaxDate keeps its old
				// value.
				SetRange(FMinDate, Value);
				FMaxDate = Value;
			}
		}
		
		internal void SetMaxSelectRange(int Value)
		{
			// The count reaches the control only in multi-select mode with a handle. A result of 0
			// from the control is treated as a failure.
			if (FMultiSelect && HandleAllocated() && Elrevia.Vcl.CommCtrl.Unit.MonthCal_SetMaxSelCount(CalendarHandle, unchecked((uint) Value)) == 0)
				throw new ECommonCalendarError(Elrevia.Delphi.System.Unit.ResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sFailSetCalMaxSelRange"));
			FMaxSelectRange = Value;
		}
		
		internal void SetMinDate([TDate]TDateTime Value)
		{
			if (FMaxDate != 0 && Value > FMaxDate)
			{
				throw ExceptionHelper.CreateFmt(CalExceptionClass, Elrevia.Delphi.System.Unit.ResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sDateTimeMax"), new object[] { Elrevia.Vcl.SysUtils.Unit.DateToStr(FMaxDate) });
			}
			if (FMinDate != Value)
			{
				SetRange(Value, FMaxDate);
				FMinDate = Value;
			}
		}
		
		internal void SetMonthDelta(int Value)
		{
			if (HandleAllocated())
			{
				if (CalendarHandle != 0)
					Elrevia.Vcl.CommCtrl.Unit.MonthCal_SetMonthDelta(CalendarHandle, Value);
			}
			FMonthDelta = Value;
		}
		
		internal void SetMultiSelect(bool Value)
		{
			if (FMultiSelect != Value)
			{
				// Multi-select is a window style (see GetCalStyles), so the window is recreated
				// and CreateWnd replays the state. Turning it on starts the range as the single
				// current day.
				FMultiSelect = Value;
				if (Value)
					FEndDate = FDateTime;
				else
					FEndDate = 0;
				RecreateWnd();
			}
		}
		
		/// <summary>
		/// Clamps the current date and end date into the new limits, then sends the limits to the
		/// control. Each bound takes part only when its whole-day value is nonzero. For example, a
		/// current day of 45000 with a minimum of 45010 moves the date to MinVal before the range
		/// is sent. When MultiSelect is off FEndDate is 0, so any nonzero minimum also goes through
		/// SetEndDate.
		/// </summary>
		internal void SetRange([TDate]TDateTime MinVal, [TDate]TDateTime MaxVal)
		{
			long iMin;
			long iMax;
			long date;
			long eDate;
			_SYSTEMTIME[] range = new _SYSTEMTIME[2];
			uint flags;
			
			flags = 0;
			iMin = TDateTime.op_Trunc(MinVal);
			iMax = TDateTime.op_Trunc(MaxVal);
			date = TDateTime.op_Trunc(FDateTime);
			eDate = TDateTime.op_Trunc(FEndDate);
			if (iMin != 0)
			{
				if (date < iMin)
					SetDate(MinVal);
				if (eDate < iMin)
					SetEndDate(MinVal);
				// The flags tell the control which slot of range is set. An unset slot stays as
				// the zeroed default.
				flags |= Elrevia.Vcl.CommCtrl.Unit.MCMV_MINVALID;
				Elrevia.Vcl.SysUtils.Unit.DateTimeToSystemTime((TDateTime) iMin, ref range[0]);
			}
			if (iMax != 0)
			{
				if (date > iMax)
					SetDate(MaxVal);
				if (eDate > iMax)
					SetEndDate(MaxVal);
				flags |= Elrevia.Vcl.CommCtrl.Unit.MCMV_MAXVALID;
				Elrevia.Vcl.SysUtils.Unit.DateTimeToSystemTime((TDateTime) iMax, ref range[1]);
			}
			if (HandleAllocated())
			{
				if (! MsgSetRange((int) flags, range))
					throw new ECommonCalendarError(Elrevia.Delphi.System.Unit.ResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sFailSetCalMinMaxRange"));
			}
		}
		
		internal void SetSelectedRange([TDate]TDateTime Date, [TDate]TDateTime EndDate)
		{
			// Two slots hold the start and end of the selection, in that order.
			_SYSTEMTIME[] sysTime = new _SYSTEMTIME[2];
			
			if (! FMultiSelect)
				SetDateTime(Date);
			else
			{
				Elrevia.Vcl.SysUtils.Unit.DateTimeToSystemTime(Date, ref sysTime[0]);
				Elrevia.Vcl.SysUtils.Unit.DateTimeToSystemTime(EndDate, ref sysTime[1]);
				if (HandleAllocated() && Elrevia.Vcl.CommCtrl.Unit.MonthCal_SetSelRange(Handle, sysTime) == 0)
					throw new ECommonCalendarError(Elrevia.Delphi.System.Unit.ResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sFailsetCalSelRange"));
				// The fields change only after the control accepts the range, or when there is no
				// handle yet.
				FDateTime = Date;
				FEndDate = EndDate;
			}
		}
		
		internal void SetShowToday(bool Value)
		{
			if (FShowToday != Value)
			{
				FShowToday = Value;
				// The native style bit works in reverse, so showing today clears MCS_NOTODAY.
				Unit.SetComCtlStyle(this, Elrevia.Vcl.CommCtrl.Unit.MCS_NOTODAY, ! Value);
			}
		}
		
		internal void SetShowTodayCircle(bool Value)
		{
			if (FShowTodayCircle != Value)
			{
				FShowTodayCircle = Value;
				Unit.SetComCtlStyle(this, Elrevia.Vcl.CommCtrl.Unit.MCS_NOTODAYCIRCLE, ! Value);
			}
		}
		
		internal void SetWeekNumbers(bool Value)
		{
			if (FWeekNumbers != Value)
			{
				FWeekNumbers = Value;
				// Unlike the two today options, this style bit is set directly by Value.
				Unit.SetComCtlStyle(this, Elrevia.Vcl.CommCtrl.Unit.MCS_WEEKNUMBERS, Value);
			}
		}
		
		protected internal virtual void CheckEmptyDate()
		{
		}
		
		/// <summary>
		/// Each limit is checked only when it is nonzero. A date above the maximum is tested first,
		/// and the message names the limit that was crossed, built from CalExceptionClass.
		/// </summary>
		protected internal virtual void CheckValidDate([TDate]TDateTime Value)
		{
			if (FMaxDate != 0 && Value > FMaxDate)
			{
				throw ExceptionHelper.CreateFmt(CalExceptionClass, Elrevia.Delphi.System.Unit.ResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sDateTimeMax"), new object[] { Elrevia.Vcl.SysUtils.Unit.DateToStr(FMaxDate) });
			}
			if (FMinDate != 0 && Value < FMinDate)
			{
				throw ExceptionHelper.CreateFmt(CalExceptionClass, Elrevia.Delphi.System.Unit.ResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sDateTimeMin"), new object[] { Elrevia.Vcl.SysUtils.Unit.DateToStr(FMinDate) });
			}
		}
		
		protected internal override void CreateWnd()
		{
			// The order matters. Colors come first, then the limits, so that the date fits them.
			// The selection count is set before the selection, and the date is set last.
			base.CreateWnd();
			FCalColors.SetAllColors();
			SetRange(FMinDate, FMaxDate);
			SetMaxSelectRange(FMaxSelectRange);
			SetMonthDelta(FMonthDelta);
			SetFirstDayOfWeek(FFirstDayOfWeek);
			if (FMultiSelect)
				SetSelectedRange(FDateTime, FEndDate);
			else
				SetDateTime(FDateTime);
		}
		
		protected internal virtual uint GetCalStyles()
		{
			// MCS_DAYSTATE is always included. Each bool picks index 0 or 1 from its flag table.
			return Elrevia.Vcl.CommCtrl.Unit.MCS_DAYSTATE | Unit.CCShowTodayFlags[FShowToday ? 1 : 0] | Unit.CCShowTodayCircleFlags[FShowTodayCircle ? 1 : 0] | Unit.CCWeekNumFlags[FWeekNumbers ? 1 : 0] | Unit.CCMultiSelFlags[FMultiSelect ? 1 : 0];
		}
		
		protected internal TMonthCalColors CalColors
		{
			get
			{
				return FCalColors;
			}
			set
			{
				SetCalColors(value);
			}
		}
		
		protected internal uint CalendarHandle
		{
			[return: HWND]
			get
			{
				return GetCalendarHandle();
			}
		}
		
		/// <summary>
		/// The exception class used by the formatted limit errors in SetMinDate, SetMaxDate and
		/// CheckValidDate.
		/// </summary>
		[TAliasType(typeof(ECommonCalExceptClass))]
		protected internal j CalExceptionClass
		{
			[return: TAliasType(typeof(ECommonCalExceptClass))]
			get
			{
				return FCalExceptionClass;
			}
			[param: TAliasType(typeof(ECommonCalExceptClass))]
			set
			{
				FCalExceptionClass = value;
			}
		}
		
		protected internal TDateTime Date
		{
			[return: TDate]
			get
			{
				return GetDate();
			}
			[param: TDate]
			set
			{
				SetDate(value);
			}
		}
		
		protected internal TDateTime DateTime
		{
			get
			{
				return FDateTime;
			}
			set
			{
				SetDateTime(value);
			}
		}
		
		protected internal TDateTime EndDate
		{
			[return: TDate]
			get
			{
				return FEndDate;
			}
			[param: TDate]
			set
			{
				SetEndDate(value);
			}
		}
		
		protected internal bool stored_EndDate()
		{
			return DoStoreEndDate();
		}
		
		protected internal TCalDayOfWeek FirstDayOfWeek
		{
			get
			{
				return FFirstDayOfWeek;
			}
			set
			{
				SetFirstDayOfWeek(value);
			}
		}
		
		protected internal TDateTime MaxDate
		{
			[return: TDate]
			get
			{
				return FMaxDate;
			}
			[param: TDate]
			set
			{
				SetMaxDate(value);
			}
		}
		
		protected internal bool stored_MaxDate()
		{
			return DoStoreMaxDate();
		}
		
		protected internal int MaxSelectRange
		{
			get
			{
				return FMaxSelectRange;
			}
			set
			{
				SetMaxSelectRange(value);
			}
		}
		
		protected internal TDateTime MinDate
		{
			[return: TDate]
			get
			{
				return FMinDate;
			}
			[param: TDate]
			set
			{
				SetMinDate(value);
			}
		}
		
		protected internal bool stored_MinDate()
		{
			return DoStoreMinDate();
		}
		
		protected internal int MonthDelta
		{
			get
			{
				return FMonthDelta;
			}
			set
			{
				SetMonthDelta(value);
			}
		}
		
		protected internal bool MultiSelect
		{
			get
			{
				return FMultiSelect;
			}
			set
			{
				SetMultiSelect(value);
			}
		}
		
		protected internal bool ShowToday
		{
			get
			{
				return FShowToday;
			}
			set
			{
				SetShowToday(value);
			}
		}
		
		protected internal bool ShowTodayCircle
		{
			get
			{
				return FShowTodayCircle;
			}
			set
			{
				SetShowTodayCircle(value);
			}
		}
		
		protected internal bool WeekNumbers
		{
			get
			{
				return FWeekNumbers;
			}
			set
			{
				SetWeekNumbers(value);
			}
		}
		/// <summary>
		/// Synchronized locks on the instance for each access to the handler field.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TOnGetMonthInfoEvent get_OnGetMonthInfo()
		{
			return FOnGetMonthInfo;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_OnGetMonthInfo(TOnGetMonthInfoEvent Value)
		{
			FOnGetMonthInfo = Value;
		}
		
		[Browsable(false)]
		protected internal event TOnGetMonthInfoEvent OnGetMonthInfo
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetMonthInfo(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object) get_OnGetMonthInfo() == (object) value)
					set_OnGetMonthInfo(null);
			}
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaTCommonCalendar : TWinControl.MetaTWinControl
		{
			/// <summary>
			/// Singleton metaclass, linked to the TWinControl metaclass as its parent.
			/// </summary>
			public static MetaTCommonCalendar Instance = new MetaTCommonCalendar();
			public MetaTCommonCalendar()
			{
				FInstanceTypeHandle = typeof(TCommonCalendar).TypeHandle;
				FClassParent = TWinControl.MetaTWinControl.Instance;
			}
			
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return Activator.CreateInstance(typeof(TCommonCalendar), new object[] { AOwner });
			}
		}
		
		public TCommonCalendar(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// Makes sure the common-control date classes are available before any window is
			// created.
			Unit.CheckCommonControl(Elrevia.Vcl.CommCtrl.Unit.ICC_DATE_CLASSES);
			FShowToday = true;
			FShowTodayCircle = true;
			ControlStyle = TControlStyle.csClickEvents | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csReflector;
			FCalColors = new TMonthCalColors(this);
			FDateTime = Elrevia.Vcl.SysUtils.Unit.Now();
			FFirstDayOfWeek = TCalDayOfWeek.dowLocaleDefault;
			// Defaults: at most 31 days can be selected, the month step is 1, and zero limits mean
			// no minimum or maximum.
			FMaxSelectRange = 31;
			FMonthDelta = 1;
			FMaxDate = 0;
			FMinDate = 0;
		}
		
		public override void Dispose()
		{
			// The Disposed_ guard makes repeat calls do nothing. The base is disposed before the
			// color object is freed.
			if (!Disposed_)
			{
				base.Dispose();
				FCalColors.Free();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Builds a 32-bit mask where day n sets bit n-1, and ignores values outside 1..31. For
		/// example, Days {1, 3, 31} gives 0x40000005. An empty array leaves the mask at 0.
		/// </summary>
		public void BoldDays(uint[] Days, ref uint MonthBoldInfo)
		{
			uint idx;
			
			MonthBoldInfo = 0;
			for (idx = 0; idx <= Days.Length -1; idx++)
			{
				if (Days[(int) idx] > 0 && Days[(int) idx] < 32)
					MonthBoldInfo |= 1U << unchecked((int) Days[(int) idx]) - 1;
			}
		}
	}
	
}
