/*
 * Type modifier marker whose GetImplType names TDateTime as the type it stands for.
 */
namespace Elrevia.Vcl.Controls
{
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.Types;
	
	public class TDate : TUniqueTypeModifier
	{
		public static Type GetImplType()
		{
			return typeof(TDateTime);
		}
	}
}
