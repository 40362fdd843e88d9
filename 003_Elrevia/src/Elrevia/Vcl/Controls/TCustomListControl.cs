/*
 * Defines an abstract list control that leaves item storage, selection and counting to its
 * subclasses. ItemIndex forwards reads to GetItemIndex and writes to SetItemIndex, and
 * MoveSelection is built from CopySelection followed by DeleteSelected. A nested meta class holds
 * one shared instance that records the control's type handle and links to the TWinControl meta as
 * its parent.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;
namespace Elrevia.Vcl.Controls
{
	/*
	__________________________________________________________________________________________________
	*/
	public abstract class TCustomListControl : TWinControl
	{
		protected internal abstract int GetItemIndex();
		protected internal abstract void SetItemIndex([In] int Value);
		public abstract void AddItem(string Item, object AObject);
		public abstract void Clear();
		public abstract void ClearSelection();
		public abstract void CopySelection(Elrevia.Vcl.Controls.TCustomListControl Destination);
		public abstract void DeleteSelected();
		public abstract int GetCount();
		public abstract void SelectAll();
		/// <summary>
		/// Copying runs first so the selected items still exist when Destination receives them.
		/// Deleting first would leave nothing selected to copy.
		/// </summary>
		public virtual void MoveSelection(Elrevia.Vcl.Controls.TCustomListControl Destination)
		{
			CopySelection(Destination);
			DeleteSelected();
		}
		/// <summary>
		/// Forces the Unit class constructor to run before any member of this type is used.
		/// </summary>
		static TCustomListControl() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		public TCustomListControl(System.ComponentModel.Component AOwner)
		: base(AOwner) {}
		[Browsable(false)]
		public int ItemIndex
		{
			get => GetItemIndex();
			[param: In] set => SetItemIndex(value);
		}
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class TCustomListControlMeta : TWinControl.he
		{
			public static Elrevia.Vcl.Controls.TCustomListControl.TCustomListControlMeta ListControlMeta; // a reference to a singleton of TCustomListControl
			public TCustomListControlMeta()
			{
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Controls.TCustomListControl).TypeHandle;
				FClassParent = Elrevia.Vcl.TWinControl.he.afm;
			}
			static TCustomListControlMeta()
			{
				// The singleton is assigned before the outer class's constructor is forced to run.
				ListControlMeta = new Elrevia.Vcl.Controls.TCustomListControl.TCustomListControlMeta();
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.TCustomListControl).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return Activator.CreateInstance(typeof(Elrevia.Vcl.Controls.TCustomListControl), new object[] { AOwner });
			}
		} // TCustomListControlMeta
	}; // TCustomListControl
}
