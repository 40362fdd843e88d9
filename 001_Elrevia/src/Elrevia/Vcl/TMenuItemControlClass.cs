/*
 * Ties TCustomMenuItem and its nested xh type together through attributes on a TAliasTypeBase
 * subclass.
 */
using System;
using Elrevia.Delphi;
using TObjectClass = System.Type;

namespace Elrevia.Vcl
{
	[TClassRef(typeof (TCustomMenuItem))]
	[TAlias(typeof (TCustomMenuItem.xh))]
	public class TMenuItemControlClass : TAliasTypeBase
	{
		// Constructors
		public TMenuItemControlClass()
		{
		}
		public TObjectClass GetOriginalType()
		{
			// Returns the same Type the TAlias attribute names, so both change together.
			return typeof (TCustomMenuItem.xh);
		}
	}
}
