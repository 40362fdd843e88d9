/*
 * Ties TCustomAddRemoveItem and its nested xw type together through attributes on a TAliasTypeBase
 * subclass.
 */
using System;
using Elrevia.Delphi;
using TObjectClass = System.Type;

namespace Elrevia.Vcl
{
	[TAlias(typeof (TCustomAddRemoveItem.xw))]
	[TClassRef(typeof (TCustomAddRemoveItem))]
	public class TAddRemoveItemClass : TAliasTypeBase
	{
		// Constructors
		public TAddRemoveItemClass()
		{
		}
		public TObjectClass GetOriginalType()
		{
			// Returns the same Type the TAlias attribute names, so the two must change together.
			return typeof (TCustomAddRemoveItem.xw);
		}
	}
}
