/*
 * Ties TCustomMenuButton and its nested xn type together through attributes on a TAliasTypeBase
 * subclass.
 */
using System;
using Elrevia.Delphi;
using TObjectClass = System.Type;

namespace Elrevia.Vcl
{
	[TClassRef(typeof (TCustomMenuButton))]
	[TAlias(typeof (TCustomMenuButton.xn))]
	public class TMenuButtonControlClass : TAliasTypeBase
	{
		// Constructors
		public TMenuButtonControlClass()
		{
		}
		public TObjectClass GetOriginalType()
		{
			// Returns the same Type the TAlias attribute names, so the two must change together.
			return typeof (TCustomMenuButton.xn);
		}
	}
}
