/*
 * Defines the exception type raised for month calendar errors, derived from ECommonCalendarError.
 * A nested metaclass singleton records this type's handle and its parent metaclass, and builds new
 * instances through the same three constructor shapes the exception itself offers.
 */
namespace Elrevia.Vcl.ComCtrls
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.Types;
	using Elrevia.Vcl.SysUtils;
	
	public class EMonthCalError : ECommonCalendarError
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaEMonthCalError : ECommonCalendarError.MetaECommonCalendarError
		{
			/// <summary>
			/// Shared singleton. Its constructor links it to the parent metaclass instance, so the
			/// parent's Instance has to exist first.
			/// </summary>
			public static MetaEMonthCalError Instance = new MetaEMonthCalError();
			public MetaEMonthCalError()
			{
				FInstanceTypeHandle = typeof(EMonthCalError).TypeHandle;
				FClassParent = ECommonCalendarError.MetaECommonCalendarError.Instance;
			}
			
			public virtual object CreateInstance()
			{
				return new EMonthCalError();
			}
			
			public virtual object CreateInstance(string message)
			{
				return new EMonthCalError(message);
			}
			
			public virtual object CreateInstance(string message, System.Exception innerException)
			{
				return new EMonthCalError(message, innerException);
			}
		}
		
		public EMonthCalError() : base()
		{
		}
		
		public EMonthCalError(string message) : base(message)
		{
		}
		
		public EMonthCalError(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
	
}
