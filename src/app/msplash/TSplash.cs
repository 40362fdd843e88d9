using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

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
	}
}
