/*
 * Declares TBasicActionLinkClass, which attributes tie to TBasicActionLink; GetOriginalType
 * returns the same nested type that TAlias names.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl {
	[TClassRef(typeof(TBasicActionLink))]
	[TAlias(typeof(TBasicActionLink.ko))]
	public class TBasicActionLinkClass : TAliasTypeBase {
		public Type GetOriginalType() {
			return typeof(TBasicActionLink.ko);
		}
	}
}
