/*
 * Callback and size types for bucket and component lists.
 */
namespace Elrevia.Vcl.Contnrs {
	using System;
	
	/// <summary>
	/// AContinue is out, so every handler must assign it before returning.
	/// </summary>
	public delegate void TBucketProc(System.Object AInfo, System.Object AItem, System.Object AData, out bool AContinue);
	
	public enum TBucketListSizes : byte
	{
		bl2,
		bl4,
		bl8,
		bl16,
		bl32,
		bl64,
		bl128,
		bl256
	}

	internal delegate void TComponentListNexusEvent(System.Object Sender, System.ComponentModel.Component AComponent);
}
