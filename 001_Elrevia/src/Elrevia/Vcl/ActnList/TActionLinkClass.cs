/*
 * Alias type whose GetOriginalType reports the nested type TActionLink.qx as its original.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.ActnList
{
	public class TActionLinkClass : TAliasTypeBase
	{
		public Type GetOriginalType()
		{
			return typeof(TActionLink.qx);
		}
	}
}
