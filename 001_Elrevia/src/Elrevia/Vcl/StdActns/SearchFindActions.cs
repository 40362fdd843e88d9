/*
 * Provides find, replace and find-first editor actions that run a find or replace dialog against
 * the TCustomEdit that TSearchAction captures in FControl. TSearchFind and TSearchReplace each
 * report their own dialog's meta instance through GetDialogClass. TSearchReplace attaches Replace
 * to the dialog's replace event every time ExecuteTarget runs, after the base has stored the
 * target edit. Replace edits the control's selection and calls Unit.SearchEdit repeatedly with the
 * dialog's text, its options and FFindFirst, which TSearchFindFirst sets to true in its
 * constructor. Each class carries a nested meta class whose single static Instance links to its
 * parent's meta instance and builds new objects for a given owner.
 */
#pragma warning disable 1591, 169, 219, 695, 693, 168, 675, 162
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.StdActns;

namespace Elrevia.Vcl.StdActns {
	public  class TSearchFind : TSearchAction
	{
		/// <summary>
		/// Returns FDialog only when it is a TFindDialog; otherwise the as-cast yields null, so
		/// callers of Dialog must allow for null.
		/// </summary>
		internal TFindDialog GetFindDialog()
		{
			return ((object)FDialog) as TFindDialog;
		}
		
		/// <summary>
		/// Overrides the base so that TFindDialog's meta instance is named as the dialog class for
		/// this action.
		/// </summary>
		[return:TAliasType(typeof(TCommonDialogClass))]
		protected internal 
		override TCommonDialog.pz GetDialogClass()
		{
			TCommonDialog.pz __result = default(TCommonDialog.pz);
			__result = TFindDialog.MetaTFindDialog.Instance;
			return __result;
		}
		
		/// <summary>
		/// Meta class for TSearchFind: it records TSearchFind's type handle and chains to
		/// TSearchAction's meta instance as its parent, so following FClassParent goes from
		/// TSearchFind to TSearchAction and upward.
		/// </summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MetaTSearchFind : TSearchAction.MetaTSearchAction 
		{
			/// <summary>
			/// One shared meta object, created once in the static constructor; new hides the
			/// parent's field of the same name.
			/// </summary>
			public new static TSearchFind.MetaTSearchFind Instance;
			public MetaTSearchFind()
			{
				base.FInstanceTypeHandle = typeof(TSearchFind).TypeHandle;
				base.FClassParent = TSearchAction.MetaTSearchAction.Instance;
			}
			
			/// <summary>
			/// Sets Instance first, then explicitly runs TSearchFind's static constructor, so
			/// touching the meta class also triggers the Unit initialization that constructor
			/// performs.
			/// </summary>
			static MetaTSearchFind()
			{
				Instance = new TSearchFind.MetaTSearchFind();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSearchFind).TypeHandle);
			}
			
			
			/// <summary>
			/// Factory override: builds a new TSearchFind for the given owner and returns it typed
			/// as object, so code that holds only the meta instance can still create the action.
			/// </summary>
			public 
			override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				System.Object __result = default(System.Object);
				__result = new TSearchFind(AOwner);
				return __result;
			}
		}
		
		// Properties and events
		[Browsable(true)]
		public new System.String Caption
		{
			get
			{
				return base.Caption;
			}
			[param:In]
			set
			{
				base.Caption = value;
			}
		}
		
		/// <summary>
		/// Read-only typed view of the dialog; it goes through GetFindDialog, so it is null
		/// whenever FDialog is not a TFindDialog.
		/// </summary>
		[Browsable(true)]
		public TFindDialog Dialog
		{
			get
			{
				return GetFindDialog();
			}
		}
		
		/// <summary>
		/// This and the other redeclared properties only forward to the base members;
		/// Browsable(true) exposes them to designers, and DefaultValue marks the value that
		/// designers treat as the default.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((System.Int16)(-1))]
		public new System.Boolean Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue(0)]
		public new Elrevia.Vcl.Classes.THelpContext HelpContext
		{
			get
			{
				return base.HelpContext;
			}
			set
			{
				base.HelpContext = value;
			}
		}
		
		[Browsable(true)]
		public new System.String HelpKeyword
		{
			get
			{
				return base.HelpKeyword;
			}
			[param:In]
			set
			{
				base.HelpKeyword = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue((System.Int16)0)]
		public new Elrevia.Vcl.Classes.THelpType HelpType
		{
			get
			{
				return base.HelpType;
			}
			set
			{
				base.HelpType = value;
			}
		}
		
		[Browsable(true)]
		public new System.String Hint
		{
			get
			{
				return base.Hint;
			}
			[param:In]
			set
			{
				base.Hint = value;
			}
		}
		
		[Elrevia.Vcl.TImageIndex]
		[Browsable(true)]
		[DefaultValue(-1)]
		public new System.Int32 ImageIndex
		{
			[return:Elrevia.Vcl.TImageIndex]
			get
			{
				return base.ImageIndex;
			}
			[param:Elrevia.Vcl.TImageIndex]
			set
			{
				base.ImageIndex = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue((System.Int16)0)]
		public new Elrevia.Vcl.TShortCut ShortCut
		{
			get
			{
				return base.ShortCut;
			}
			set
			{
				base.ShortCut = value;
			}
		}
		
		/// <summary>
		/// SecondaryShortCuts is exposed as explicit get and set methods marked SpecialName rather
		/// than as a property, and stored_SecondaryShortCuts passes the base check through
		/// unchanged.
		/// </summary>
		[SpecialName]
		public new TShortCutList get_SecondaryShortCuts()
		{
			return base.SecondaryShortCuts;
		}
		
		[SpecialName]
		public new void set_SecondaryShortCuts([In] TShortCutList Value)
		{
			base.SecondaryShortCuts = Value;
		}
		
		public new bool stored_SecondaryShortCuts()
		{
			return base.stored_SecondaryShortCuts();
		}
		
		[Browsable(true)]
		[DefaultValue((System.Int16)(-1))]
		public new System.Boolean Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
		
		/// <summary>
		/// Each event forwards add and remove to the base event; Synchronized makes every accessor
		/// lock on this instance, so concurrent subscribe and unsubscribe calls on one action run
		/// one at a time.
		/// </summary>
		public new event Elrevia.Vcl.Classes.TNotifyEvent BeforeExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeExecute += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeExecute -= value;
			}
		}
		
		/// <summary>
		/// These method pairs give direct get and set access to the same base handler as the event
		/// above, also under the instance lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_BeforeExecute()
		{
			return base.get_BeforeExecute();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeExecute(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_BeforeExecute(Value);
		}
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnAccept
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnAccept += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnAccept -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnAccept()
		{
			return base.get_OnAccept();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnAccept(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnAccept(Value);
		}
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnCancel
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnCancel += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnCancel -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnCancel()
		{
			return base.get_OnCancel();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnCancel(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnCancel(Value);
		}
		
		public new event ActnList.THintEvent OnHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnHint += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnHint -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new ActnList.THintEvent get_OnHint()
		{
			return base.get_OnHint();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(ActnList.THintEvent Value)
		{
			base.set_OnHint(Value);
		}
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnUpdate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnUpdate -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate()
		{
			return base.get_OnUpdate();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}
		
		/// <summary>
		/// Runs Unit's class constructor before TSearchFind is first used, so that unit's static
		/// state is ready.
		/// </summary>
		static TSearchFind()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// Adds no state of its own; FFindFirst keeps the value that TSearchAction's constructor
		/// set.
		/// </summary>
		public TSearchFind(System.ComponentModel.Component AOwner) : base ( AOwner )
		{
		}
	}
	
	/// <summary>
	/// Action that opens a replace dialog and performs a single replace or a replace-all on the
	/// captured edit.
	/// </summary>
	public  class TSearchReplace : TSearchAction
	{
		/// <summary>
		/// Handler for the replace dialog's replace event, attached in ExecuteTarget. It first
		/// tries the current selection, then searches forward with Unit.SearchEdit and replaces
		/// each match it finds. With frReplaceAll off, the loop body runs once, so at most one
		/// further match is replaced; with it on, the loop repeats until SearchEdit reports no
		/// match.
		/// </summary>
		internal
		void Replace(System.Object Sender)
		{
			// Finished starts as false, so the not-found check below also fires when FControl is
			// null and no search was made.
			bool Finished = false;
			// Counts only replacements made by the loop; replacing the existing selection does not
			// add to it.
			System.Int32 ReplaceCount = 0;
			TReplaceDialog ReplaceDialog;
			System.String S;
			if (FControl != null)
			{
				// This is a direct cast, so a Sender that is not a TReplaceDialog throws
				// InvalidCastException here.
				ReplaceDialog = (TReplaceDialog)Sender;
				S = FControl.SelText;
				// A null selection counts as length zero, so an empty selection skips straight to
				// the search loop.
				if ((S != null ? S.Length : 0L) > 0)
				{
					// For a single replace, the selection must equal the find text ignoring case.
					// For replace all, it is compared with WStrCmp.
					if ((((Dialog.Options & Elrevia.Vcl.Dialogs.TFindOptions.frReplaceAll) == 0) &&
						(Elrevia.Vcl.SysUtils.Unit.AnsiCompareText(FControl.SelText, ReplaceDialog.FindText) == 0)) ||
						(((Dialog.Options & Elrevia.Vcl.Dialogs.TFindOptions.frReplaceAll) != 0) &&
							(Elrevia.Delphi.System.Unit.WStrCmp(FControl.SelText, ReplaceDialog.FindText) == 0)))
						{
					    	// The matching selection is replaced, then SearchEdit moves to the
					    	// next occurrence; its result is ignored because the early return or
					    	// the loop decides what happens next.
					    	FControl.SelText = ReplaceDialog.ReplaceText;
					    	Unit.SearchEdit(FControl, Dialog.FindText, Dialog.Options, FFindFirst);
					    	if ((Dialog.Options & Elrevia.Vcl.Dialogs.TFindOptions.frReplaceAll) == 0)
					    	{
					    		// A single replace ends here, so the loop below does not also
					    		// replace the occurrence just found, and no not-found message is
					    		// shown.
					    		return;
					    	}
					    }
				}
				// When the selection did not match, a single replace finds the next occurrence and
				// replaces it at once in this one pass.
				do
				{
					Finished = Unit.SearchEdit(FControl, Dialog.FindText, Dialog.Options, FFindFirst);
					if (Finished)
					{
						FControl.SelText = ReplaceDialog.ReplaceText;
						ReplaceCount = ReplaceCount + 1;
					}
				} while (Finished && ((Dialog.Options & Elrevia.Vcl.Dialogs.TFindOptions.frReplaceAll) != 0));
			}
			// The message appears only when the last search failed and the loop replaced nothing.
			// Example: a replace-all with three occurrences after the selection ends with
			// ReplaceCount 3, so the final failed search shows no message; with no occurrence, the
			// first search fails at count 0 and the message is shown.
			if ((!Finished) && (ReplaceCount == 0))
			{
				// Formats the STextNotFound resource string with the dialog's find text as its
				// only argument.
				Elrevia.Vcl.Dialogs.Unit.ShowMessage(Elrevia.Vcl.SysUtils.Unit.Format(Elrevia.Delphi.System.Unit.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:STextNotFound"), new System.Object[]{Dialog.FindText}));
			}
		}
		
		/// <summary>
		/// Same as-cast pattern as GetFindDialog: the result is null when FDialog is not a
		/// TReplaceDialog.
		/// </summary>
		internal TReplaceDialog GetReplaceDialog()
		{
			return ((object)FDialog) as TReplaceDialog;
		}
		
		/// <summary>
		/// Names TReplaceDialog's meta instance as the dialog class for this action.
		/// </summary>
		[return:TAliasType(typeof(TCommonDialogClass))]
		protected internal 
		override TCommonDialog.pz GetDialogClass()
		{
			TCommonDialog.pz __result = default(TCommonDialog.pz);
			__result = TReplaceDialog.MetaTReplaceDialog.Instance;
			return __result;
		}
		
		
		/// <summary>
		/// The base ExecuteTarget runs first and captures the target edit in FControl; only then is
		/// Replace set as the dialog's replace handler, overwriting any handler set there before.
		/// </summary>
		public 
		override void ExecuteTarget(System.Object Target)
		{
			base.ExecuteTarget(Target);
			(FDialog as TReplaceDialog).set_OnReplace(new Elrevia.Vcl.Classes.TNotifyEvent(Replace));
		}
		
		/// <summary>
		/// Meta class for TSearchReplace, chained to TSearchAction's meta instance in the same way
		/// as MetaTSearchFind.
		/// </summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MetaTSearchReplace : TSearchAction.MetaTSearchAction 
		{
			public new static TSearchReplace.MetaTSearchReplace Instance;
			public MetaTSearchReplace()
			{
				base.FInstanceTypeHandle = typeof(TSearchReplace).TypeHandle;
				base.FClassParent = TSearchAction.MetaTSearchAction.Instance;
			}
			
			static MetaTSearchReplace()
			{
				Instance = new TSearchReplace.MetaTSearchReplace();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSearchReplace).TypeHandle);
			}
			
			
			/// <summary>
			/// Creates a new TSearchReplace for the given owner.
			/// </summary>
			public 
			override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				System.Object __result = default(System.Object);
				__result = new TSearchReplace(AOwner);
				return __result;
			}
		}
		
		// Properties and events
		[Browsable(true)]
		public new System.String Caption
		{
			get
			{
				return base.Caption;
			}
			[param:In]
			set
			{
				base.Caption = value;
			}
		}
		
		[Browsable(true)]
		public TReplaceDialog Dialog
		{
			get
			{
				return GetReplaceDialog();
			}
		}
		
		[Browsable(true)]
		[DefaultValue((System.Int16)(-1))]
		public new System.Boolean Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue(0)]
		public new Elrevia.Vcl.Classes.THelpContext HelpContext
		{
			get
			{
				return base.HelpContext;
			}
			set
			{
				base.HelpContext = value;
			}
		}
		
		[Browsable(true)]
		public new System.String HelpKeyword
		{
			get
			{
				return base.HelpKeyword;
			}
			[param:In]
			set
			{
				base.HelpKeyword = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue((System.Int16)0)]
		public new Elrevia.Vcl.Classes.THelpType HelpType
		{
			get
			{
				return base.HelpType;
			}
			set
			{
				base.HelpType = value;
			}
		}
		
		[Browsable(true)]
		public new System.String Hint
		{
			get
			{
				return base.Hint;
			}
			[param:In]
			set
			{
				base.Hint = value;
			}
		}
		
		[Elrevia.Vcl.TImageIndex]
		[Browsable(true)]
		[DefaultValue(-1)]
		public new System.Int32 ImageIndex
		{
			[return:Elrevia.Vcl.TImageIndex]
			get
			{
				return base.ImageIndex;
			}
			[param:Elrevia.Vcl.TImageIndex]
			set
			{
				base.ImageIndex = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue((System.Int16)0)]
		public new Elrevia.Vcl.TShortCut ShortCut
		{
			get
			{
				return base.ShortCut;
			}
			set
			{
				base.ShortCut = value;
			}
		}
		
		[SpecialName]
		public new TShortCutList get_SecondaryShortCuts()
		{
			return base.SecondaryShortCuts;
		}
		
		[SpecialName]
		public new void set_SecondaryShortCuts([In] TShortCutList Value)
		{
			base.SecondaryShortCuts = Value;
		}
		
		public new bool stored_SecondaryShortCuts()
		{
			return base.stored_SecondaryShortCuts();
		}
		
		[Browsable(true)]
		[DefaultValue((System.Int16)(-1))]
		public new System.Boolean Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent BeforeExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeExecute += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeExecute -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_BeforeExecute()
		{
			return base.get_BeforeExecute();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeExecute(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_BeforeExecute(Value);
		}
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnAccept
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnAccept += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnAccept -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnAccept()
		{
			return base.get_OnAccept();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnAccept(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnAccept(Value);
		}
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnCancel
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnCancel += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnCancel -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnCancel()
		{
			return base.get_OnCancel();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnCancel(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnCancel(Value);
		}
		
		public new event ActnList.THintEvent OnHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnHint += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnHint -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new ActnList.THintEvent get_OnHint()
		{
			return base.get_OnHint();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(ActnList.THintEvent Value)
		{
			base.set_OnHint(Value);
		}
		
		public new event Elrevia.Vcl.Classes.TNotifyEvent OnUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnUpdate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnUpdate -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate()
		{
			return base.get_OnUpdate();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}
		
		/// <summary>
		/// Forces Unit's class constructor to run before TSearchReplace is first used.
		/// </summary>
		static TSearchReplace()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public TSearchReplace(System.ComponentModel.Component AOwner) : base ( AOwner )
		{
		}
	}
	
	/// <summary>
	/// Find action that differs from TSearchFind only by setting FFindFirst, which each SearchEdit
	/// call in these actions passes as its last argument.
	/// </summary>
	public  class TSearchFindFirst : TSearchFind
	{
		/// <summary>
		/// Chains to MetaTSearchFind's instance, so its parent chain runs through TSearchFind and
		/// then TSearchAction.
		/// </summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class MetaTSearchFindFirst : TSearchFind.MetaTSearchFind 
		{
			public new static TSearchFindFirst.MetaTSearchFindFirst Instance;
			public MetaTSearchFindFirst()
			{
				base.FInstanceTypeHandle = typeof(TSearchFindFirst).TypeHandle;
				base.FClassParent = TSearchFind.MetaTSearchFind.Instance;
			}
			
			static MetaTSearchFindFirst()
			{
				Instance = new TSearchFindFirst.MetaTSearchFindFirst();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSearchFindFirst).TypeHandle);
			}
			
			
			/// <summary>
			/// Creates a TSearchFindFirst, whose constructor sets FFindFirst.
			/// </summary>
			public 
			override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				System.Object __result = default(System.Object);
				__result = new TSearchFindFirst(AOwner);
				return __result;
			}
		}
		
		static TSearchFindFirst()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public TSearchFindFirst(System.ComponentModel.Component AOwner) : base ( AOwner )
		{
    		// Set after the base constructors have run, replacing the false that TSearchAction's
    		// constructor stored.
    		FFindFirst = true;
    	}
    }
}
