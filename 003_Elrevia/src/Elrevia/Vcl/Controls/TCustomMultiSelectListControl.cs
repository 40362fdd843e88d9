/*
 * Adds multi-selection to the abstract list control through a MultiSelect flag and a SelCount that
 * subclasses compute in GetSelCount. A nested meta class, built like the base one, links to the
 * list control's meta singleton as its parent.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Controls;
namespace Elrevia.Vcl.Controls
{
	/*
	__________________________________________________________________________________________________
	*/
	public abstract class TCustomMultiSelectListControl : TCustomListControl
	{
		/// <summary>
		/// The MultiSelect getter reads this field directly, but writes go only through
		/// SetMultiSelect. A subclass must therefore store the new value here for the getter to see
		/// it.
		/// </summary>
		protected internal bool FMultiSelect;
		protected internal abstract void SetMultiSelect(bool Value);
		protected internal abstract int GetSelCount();
		static TCustomMultiSelectListControl() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		public TCustomMultiSelectListControl(System.ComponentModel.Component AOwner)
		: base(AOwner) {}
		[Browsable(false)]
		public bool MultiSelect
		{
			get => FMultiSelect;
			set => SetMultiSelect(value);
		}
		[Browsable(false)]
		public int SelCount => GetSelCount();
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class TCustomMultiSelectListControlMeta : TCustomListControl.TCustomListControlMeta
		{
			public static Elrevia.Vcl.Controls.TCustomMultiSelectListControl.TCustomMultiSelectListControlMeta MultiSelectListControlMeta; // a reference to a singleton of TCustomMultiSelectListControl
			public TCustomMultiSelectListControlMeta()
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Controls.TCustomMultiSelectListControl).TypeHandle;
				// Reading ListControlMeta runs the base meta's static constructor first, so the
				// field has been assigned by the time it is read here.
				FClassParent = Elrevia.Vcl.Controls.TCustomListControl.TCustomListControlMeta.ListControlMeta;
			}
			static TCustomMultiSelectListControlMeta()
			{
				MultiSelectListControlMeta = new Elrevia.Vcl.Controls.TCustomMultiSelectListControl.TCustomMultiSelectListControlMeta();
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.TCustomMultiSelectListControl).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return Activator.CreateInstance(typeof(Elrevia.Vcl.Controls.TCustomMultiSelectListControl), new object[] { AOwner });
			}
		} // TCustomMultiSelectListControlMeta
	}; // TCustomMultiSelectListControl
}
