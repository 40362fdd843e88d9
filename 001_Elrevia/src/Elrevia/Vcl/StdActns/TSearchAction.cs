/*
 * Base for the search actions: when executed it captures the target TCustomEdit as FControl and
 * keeps a free notification on it so the reference is cleared if the edit is removed. Search runs
 * Unit.SearchEdit from the find dialog's find event, and HandlesTarget, UpdateTarget and
 * ExecuteTarget decide when the action is enabled and which edit it works on.
 */
#pragma warning disable 1591, 169, 219, 695, 693, 168, 675, 162
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.StdActns {
	public  class TSearchAction : TCommonDialogAction
	{
		/// <summary>
		/// The edit that the action was last executed against; it may be null, and it is cleared
		/// when that edit is removed.
		/// </summary>
		protected internal TCustomEdit FControl;
		/// <summary>
		/// Passed as the last argument of every SearchEdit call; false unless a subclass sets it.
		/// </summary>
		protected internal bool FFindFirst;
		protected internal
		override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Drops the reference so that Search and Replace never use an edit that has been
			// removed.
			if ((Operation == Elrevia.Vcl.Classes.TOperation.opRemove) && Object.Equals(AComponent, FControl))
			{
				FControl = null;
			}
		}
		
		/// <summary>
		/// Attaches Search to the dialog's find event right after the base constructor runs, so
		/// FDialog must already exist and be usable as a TFindDialog at this point.
		/// </summary>
		public TSearchAction(System.ComponentModel.Component AOwner) : base ( AOwner )
		{
			(FDialog as TFindDialog).set_OnFind(new Elrevia.Vcl.Classes.TNotifyEvent(Search));
			FFindFirst = false;
		}
		
		public 
		override void Dispose()
		{
			// Disposed_ turns repeated Dispose calls into no-ops; the free notification is removed
			// before the base disposal.
			if (!Disposed_) {
				if (FControl != null)
				{
					FControl.RemoveFreeNotification(this);
				}
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public 
		override bool HandlesTarget(System.Object Target)
		{
			bool __result = default(bool);
			// The result depends on the screen's active control, not on Target, and a false result
			// also disables the action as a side effect.
			__result = (Elrevia.Vcl.Forms.Unit.Screen.ActiveControl is TCustomEdit);
			if (!__result)
			{
				Enabled = false;
			}
			return __result;
		}
		
		public virtual
		void Search(System.Object Sender)
		{
			// With no captured control nothing happens; otherwise a failed search shows the
			// not-found message with the find text.
			if ((FControl != null) && (!Unit.SearchEdit(FControl, (FDialog as TFindDialog).FindText, (FDialog as TFindDialog).Options, FFindFirst)))
			{
				Elrevia.Vcl.Dialogs.Unit.ShowMessage(Elrevia.Vcl.SysUtils.Unit.Format(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:STextNotFound"), new System.Object[]{(FDialog as TFindDialog).FindText}));
			}
		}
		
		public 
		override void UpdateTarget(System.Object Target)
		{
			// The action is enabled only for a TCustomEdit holding at least one character; an
			// empty edit or any other target disables it.
			Enabled = ((Target is TCustomEdit) && (((TCustomEdit)Target).GetTextLen()) > 0);
		}
		
		public 
		override void ExecuteTarget(System.Object Target)
		{
			// FControl is set before the base ExecuteTarget runs, so handlers fired after that
			// already see the target; a target that is not an edit leaves FControl null.
			FControl = Target as TCustomEdit;
			if (FControl != null)
			{
				FControl.FreeNotification(this);
			}
			base.ExecuteTarget(Target);
		}
		
		static TSearchAction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MetaTSearchAction : TCommonDialogAction.adf 
		{
			public static TSearchAction.MetaTSearchAction Instance;
			public MetaTSearchAction()
			{
				base.FInstanceTypeHandle = typeof(TSearchAction).TypeHandle;
				base.FClassParent = TCommonDialogAction.adf.btv;
			}
			
			static MetaTSearchAction()
			{
				Instance = new TSearchAction.MetaTSearchAction();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSearchAction).TypeHandle);
			}
			
			
			public 
			override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				System.Object __result = default(System.Object);
				__result = new TSearchAction(AOwner);
				return __result;
			}
		}
	}
}
