/*
 * Alias type whose GetOriginalType method returns the nested type TContainedAction.lh as the
 * original type.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Types;
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.ActnList
{
	public class TContainedActionClass : TAliasTypeBase
	{
		public Type GetOriginalType()
		{
			return typeof(TContainedAction.lh);
		}
	}
}
