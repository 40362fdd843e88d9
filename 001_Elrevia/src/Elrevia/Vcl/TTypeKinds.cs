/*
 * Flag set over TTypeKind. Each member is 1 shifted left by the ordinal of the same-named kind, so
 * sets combine with bitwise OR; for example, tkFloat has ordinal 4 and gives 0x10.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[Flags]
	[Serializable]
	[TSetElementType(typeof(TTypeKind))]
	public enum TTypeKinds : uint
	{
		tkUnknown = 1u,
		tkInteger = 2u,
		tkChar = 4u,
		tkEnumeration = 8u,
		tkFloat = 0x10u,
		tkString = 0x20u,
		tkSet = 0x40u,
		tkClass = 0x80u,
		tkMethod = 0x100u,
		tkWChar = 0x200u,
		tkLString = 0x400u,
		tkWString = 0x800u,
		tkVariant = 0x1000u,
		tkArray = 0x2000u,
		tkRecord = 0x4000u,
		tkInterface = 0x8000u,
		tkInt64 = 0x10000u,
		/// <summary>
		/// The highest ordinal, 17, gives bit 0x20000, well inside the 32-bit uint base.
		/// </summary>
		tkDynArray = 0x20000u,
	}
}
