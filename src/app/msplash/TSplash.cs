using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace msplash
{
	/// <summary>
	/// Splash window of the start: created with no owner before the forms, shown and painted at
	/// once (Update), refreshed by the main form's FormCreate, then hidden and freed there.
	/// </summary>
	[TUnitName("msplash")]
	public class TSplash : TForm
	{
		public TPanel Panel1;

		public TLabel Title;

		public TLabel Status;

		static TSplash()
		{
			RuntimeHelpers.RunClassConstructor(typeof(msplash.Units.msplash).TypeHandle);
		}

		public TSplash(Component AOwner) : base(AOwner)
		{
		}

		[TIdentifier("CreateNew")]
		public TSplash(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d) : base(AOwner, Dummy, d)
		{
		}

		/// <summary>
		/// Class record of TSplash.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.po
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TSplash).TypeHandle;
				FClassParent = TForm.po.bqa;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TSplash).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TSplash(AOwner);
			}

			public override object __n031d950c2947446590b0e203(Component AOwner, [Optional] [DefaultParameterValue(0)] int Dummy, [Optional] [DefaultParameterValue(default(apq))] [In] apq d)
			{
				return new TSplash(AOwner, Dummy, d);
			}
		}
	}
}
