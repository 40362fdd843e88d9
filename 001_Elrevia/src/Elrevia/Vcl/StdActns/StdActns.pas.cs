/*
 * Defines three actions: one repeats a search through a linked TSearchFind, and two are dialog
 * actions that fix the dialog type their TCommonDialogAction base works with, one for fonts and
 * one for colors. TSearchFindNext is enabled only while the linked search action is enabled and
 * its dialog holds non-empty find text. When it executes, it hands the target to that action and
 * calls its Search. Most other members republish inherited properties and events as browsable and
 * forward straight to base. Each class's static constructor forces Unit's class constructor to
 * run, and each class nests a type that records its type handle and builds instances for a given
 * owner.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.StdActns
{

	/// <summary>
	/// Repeats a search held by another action: it keeps no search state of its own and reads the
	/// find text and enabled state from the TSearchFind it is linked to.
	/// </summary>
	public class TSearchFindNext
		: Elrevia.Vcl.TCustomAction
	{
		/// <summary>
		/// Link to the search action whose dialog and Search method are used; null means there is
		/// nothing to repeat, and the action stays disabled. It is set through SearchFind, which
		/// stores the reference without further checks.
		/// </summary>
		internal TSearchFind FSearchFind;

		/// <summary>
		/// Target is not examined; the answer depends only on the linked search action. Besides
		/// returning the answer, it writes it to Enabled, so declining a target also disables this
		/// action.
		/// </summary>
		public override bool HandlesTarget(object Target)
		{
			// A null FindText counts as length 0, so null and empty text both fail. For example,
			// with an enabled link, FindText "abc" gives 3 != 0, which is true, while "" gives
			// false. The && chain stops before Dialog is read when the link is null.
			var result = FSearchFind != null
				&& FSearchFind.Enabled
				&& (FSearchFind.Dialog.FindText == null ? 0 : FSearchFind.Dialog.FindText.Length) != 0;
			Enabled = result;
			return result;
		}

		public override void UpdateTarget(object Target)
		{
			if (FSearchFind != null)
			{
				// Same rule as HandlesTarget, applied only to Enabled: a disabled link, or a null
				// or empty find text, turns this action off.
				Enabled = FSearchFind.Enabled
				&& (FSearchFind.Dialog.FindText == null ? 0 : FSearchFind.Dialog.FindText.Length) != 0;
			}
			else
			{
				// Without a link there is no search to repeat, so the action is always disabled
				// here.
				Enabled = false;
			}
		}

		public override void ExecuteTarget(object Target)
		{
			if (FSearchFind != null)
			{
				// The as cast yields null for any target that is not a TCustomEdit, and that null
				// still overwrites the control previously stored on the link. It is assigned
				// before Search is called, so the linked action already holds the current target
				// when the search runs.
				FSearchFind.FControl = Target as TCustomEdit;
				// The raw Target is passed on, even when the cast above produced null.
				FSearchFind.Search(Target);
			}
		}

		public TSearchFindNext(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			// Turned off so the action is not disabled just for lacking an OnExecute handler; its
			// enabled state comes from HandlesTarget and UpdateTarget instead.
			DisableIfNoHandler = false;
		}

		static TSearchFindNext()
		{
			// Forces Unit's class constructor to run before this type is first used; the runtime
			// runs a class constructor at most once, so later calls do not rerun it.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// Caption and the properties after it hide the inherited ones with new to mark them
		/// browsable. Each accessor forwards to base, so reading or writing through this type or
		/// through the base type reaches the same value.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new string Caption
		{
			get
			{
				string result;
				result = base.Caption;
				return result;
			}

			[param: In()]
			set
			{
				base.Caption = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
		public new bool Enabled
		{
			get
			{
				bool result;
				result = base.Enabled;
				return result;
			}

			set
			{
				base.Enabled = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(0)]
		public new THelpContext HelpContext
		{
			get
			{
				THelpContext result;
				result = base.HelpContext;
				return result;
			}

			set
			{
				base.HelpContext = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new string HelpKeyword
		{
			get
			{
				string result;
				result = base.HelpKeyword;
				return result;
			}

			[param: In()]
			set
			{
				base.HelpKeyword = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(0))]
		public new THelpType HelpType
		{
			get
			{
				THelpType result;
				result = base.HelpType;
				return result;
			}

			set
			{
				base.HelpType = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new string Hint
		{
			get
			{
				string result;
				result = base.Hint;
				return result;
			}

			[param: In()]
			set
			{
				base.Hint = value;
			}
		}

		/// <summary>
		/// The value is forwarded unchanged; the DefaultValue of -1 tells designers and serializers
		/// which index counts as the default.
		/// </summary>
		[TImageIndex(), System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(-1)]
		public new int ImageIndex
		{
			[return: TImageIndex()]
			get
			{
				int result;
				result = base.ImageIndex;
				return result;
			}

			[param: TImageIndex()]
			set
			{
				base.ImageIndex = value;
			}
		}

		/// <summary>
		/// Stores the link as given, with no notification or re-evaluation; the new link's state is
		/// picked up at the next HandlesTarget or UpdateTarget call, and a null link disables the
		/// action there.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TSearchFind SearchFind
		{
			get
			{
				TSearchFind result;
				result = FSearchFind;
				return result;
			}

			set
			{
				FSearchFind = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(0))]
		public new TShortCut ShortCut
		{
			get
			{
				TShortCut result;
				result = base.ShortCut;
				return result;
			}

			set
			{
				base.ShortCut = value;
			}
		}

		/// <summary>
		/// SecondaryShortCuts is exposed as a SpecialName getter and setter pair rather than as a
		/// property; both forward to the base property.
		/// </summary>
		[SpecialName()]
		public new TShortCutList get_SecondaryShortCuts()
		{
			TShortCutList result;
			result = base.SecondaryShortCuts;
			return result;
		}

		[SpecialName()]
		public new void set_SecondaryShortCuts([In()] TShortCutList Value)
		{
			base.SecondaryShortCuts = Value;
		}

		/// <summary>
		/// Passes on the base decision about whether SecondaryShortCuts should be stored; nothing
		/// is added here.
		/// </summary>
		public new bool stored_SecondaryShortCuts()
		{
			bool result;
			result = base.stored_SecondaryShortCuts();
			return result;
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
		public new bool Visible
		{
			get
			{
				bool result;
				result = base.Visible;
				return result;
			}

			set
			{
				base.Visible = value;
			}
		}

		/// <summary>
		/// Synchronized on an instance method locks this object, so this getter, the setter and the
		/// event accessors below are serialized per action instance while they forward to base.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint()
		{
			THintEvent result;
			result = base.get_OnHint();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}

		/// <summary>
		/// Handler additions and removals go to the base OnHint event, taken under the same
		/// instance lock as the getter and setter above.
		/// </summary>
		public new event THintEvent OnHint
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

		/// <summary>
		/// Same forwarding and per-instance locking as the OnHint members above, applied to
		/// OnUpdate.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnUpdate()
		{
			TNotifyEvent result;
			result = base.get_OnUpdate();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}

		public new event TNotifyEvent OnUpdate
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

		/// <summary>
		/// Records TSearchFindNext's type handle and a parent value. It creates TSearchFindNext
		/// instances for an owner through __n44d8890f883820620ec58307, so a holder of buh can build
		/// the action without naming its type.
		/// </summary>
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class adr : lg
		{
			/// <summary>
			/// Created once during adr's type initialization, before the static constructor body
			/// below runs.
			/// </summary>
			public static adr buh = new adr();

			public adr()
			{
				// These two assignments are all the constructor does; no TSearchFindNext is
				// created here.
				FInstanceTypeHandle = typeof(TSearchFindNext).TypeHandle;
				FClassParent = lg.bct;
			}

			static adr()
			{
				// Running TSearchFindNext's class constructor here also runs Unit's, through the
				// call in that type's own static constructor.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSearchFindNext).TypeHandle);
			}
			/// <summary>
			/// Each call returns a new instance; AOwner goes straight to the TSearchFindNext
			/// constructor, which passes it to the base and turns off DisableIfNoHandler.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				var result = new TSearchFindNext(AOwner);
				return result;
			}
		}
	}

	/// <summary>
	/// Font dialog action: its only additions are the choice of dialog class and a typed view of
	/// the dialog the base holds in FDialog.
	/// </summary>
	public class TFontEdit
		: TCommonDialogAction
	{
		/// <summary>
		/// The as cast yields null when FDialog is null or holds anything other than a TFontDialog,
		/// rather than throwing.
		/// </summary>
		internal TFontDialog GetDialog() => FDialog as TFontDialog;

		/// <summary>
		/// Returns the class value for TFontDialog, the same type that GetDialog casts FDialog to.
		/// </summary>
		[return: Elrevia.Delphi.TAliasType(typeof(TCommonDialogClass))]
		protected internal override TCommonDialog.pz GetDialogClass()
		{
			TCommonDialog.pz result;
			result = TFontDialog.TFontDialogClass.Instance;
			return result;
		}

		public TFontEdit(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}

		/// <summary>
		/// As in TSearchFindNext, ensures Unit's class constructor has run before this type is
		/// used.
		/// </summary>
		static TFontEdit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// The properties and events below republish the inherited members as browsable and forward
		/// each call to base, like those of TSearchFindNext.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new string Caption
		{
			get
			{
				string result;
				result = base.Caption;
				return result;
			}

			[param: In()]
			set
			{
				base.Caption = value;
			}
		}

		/// <summary>
		/// Read-only and re-evaluated on each read, so it follows whatever FDialog currently holds
		/// and is null when that is not a TFontDialog.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new TFontDialog Dialog => GetDialog();

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
		public new bool Enabled
		{
			get
			{
				bool result;
				result = base.Enabled;
				return result;
			}

			set
			{
				base.Enabled = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(0)]
		public new THelpContext HelpContext
		{
			get
			{
				THelpContext result;
				result = base.HelpContext;
				return result;
			}

			set
			{
				base.HelpContext = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new string HelpKeyword
		{
			get
			{
				string result;
				result = base.HelpKeyword;
				return result;
			}

			[param: In()]
			set
			{
				base.HelpKeyword = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(0))]
		public new THelpType HelpType
		{
			get
			{
				THelpType result;
				result = base.HelpType;
				return result;
			}

			set
			{
				base.HelpType = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new string Hint
		{
			get
			{
				string result;
				result = base.Hint;
				return result;
			}

			[param: In()]
			set
			{
				base.Hint = value;
			}
		}

		[TImageIndex(), System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(-1)]
		public new int ImageIndex
		{
			[return: TImageIndex()]
			get
			{
				int result;
				result = base.ImageIndex;
				return result;
			}

			[param: TImageIndex()]
			set
			{
				base.ImageIndex = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(0))]
		public new TShortCut ShortCut
		{
			get
			{
				TShortCut result;
				result = base.ShortCut;
				return result;
			}

			set
			{
				base.ShortCut = value;
			}
		}

		[SpecialName()]
		public new TShortCutList get_SecondaryShortCuts()
		{
			TShortCutList result;
			result = base.SecondaryShortCuts;
			return result;
		}

		[SpecialName()]
		public new void set_SecondaryShortCuts([In()] TShortCutList Value)
		{
			base.SecondaryShortCuts = Value;
		}

		public new bool stored_SecondaryShortCuts()
		{
			bool result;
			result = base.stored_SecondaryShortCuts();
			return result;
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
		public new bool Visible
		{
			get
			{
				bool result;
				result = base.Visible;
				return result;
			}

			set
			{
				base.Visible = value;
			}
		}

		/// <summary>
		/// BeforeExecute, OnAccept, OnCancel, OnHint and OnUpdate follow the same pattern: a
		/// synchronized getter and setter pair plus a synchronized event, all forwarding to the
		/// base member under the instance lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_BeforeExecute()
		{
			TNotifyEvent result;
			result = base.get_BeforeExecute();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeExecute(TNotifyEvent Value)
		{
			base.set_BeforeExecute(Value);
		}

		public new event TNotifyEvent BeforeExecute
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
		public new TNotifyEvent get_OnAccept()
		{
			TNotifyEvent result;
			result = base.get_OnAccept();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnAccept(TNotifyEvent Value)
		{
			base.set_OnAccept(Value);
		}

		public new event TNotifyEvent OnAccept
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
		public new TNotifyEvent get_OnCancel()
		{
			TNotifyEvent result;
			result = base.get_OnCancel();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnCancel(TNotifyEvent Value)
		{
			base.set_OnCancel(Value);
		}

		public new event TNotifyEvent OnCancel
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
		public new THintEvent get_OnHint()
		{
			THintEvent result;
			result = base.get_OnHint();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}

		public new event THintEvent OnHint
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
		public new TNotifyEvent get_OnUpdate()
		{
			TNotifyEvent result;
			result = base.get_OnUpdate();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}

		public new event TNotifyEvent OnUpdate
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

		/// <summary>
		/// Same role as TSearchFindNext.adr, but for TFontEdit, with TCommonDialogAction.adf.btv as
		/// the parent value.
		/// </summary>
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class ads : TCommonDialogAction.adf
		{
			/// <summary>
			/// Built during ads's type initialization, ahead of the static constructor body.
			/// </summary>
			public static ads bui = new ads();

			public ads()
			{
				FInstanceTypeHandle = typeof(TFontEdit).TypeHandle;
				FClassParent = TCommonDialogAction.adf.btv;
			}

			static ads()
			{
				// Triggers TFontEdit's class constructor, which in turn forces Unit's.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFontEdit).TypeHandle);
			}
			/// <summary>
			/// Returns a new TFontEdit for the given owner on each call.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				var result = new TFontEdit(AOwner);
				return result;
			}
		}
	}

	/// <summary>
	/// Color dialog action, built the same way as TFontEdit but tied to TColorDialog.
	/// </summary>
	public class TColorSelect
		: TCommonDialogAction
	{
		/// <summary>
		/// Null when FDialog is null or not a TColorDialog; the cast does not throw.
		/// </summary>
		internal TColorDialog GetDialog() => FDialog as TColorDialog;

		/// <summary>
		/// Returns the color dialog class value, which names the same TColorDialog type that
		/// GetDialog casts to.
		/// </summary>
		[return: Elrevia.Delphi.TAliasType(typeof(TCommonDialogClass))]
		protected internal override TCommonDialog.pz GetDialogClass()
		{
			TCommonDialog.pz result;
			result = TColorDialog.TColorDialogMeta.ColorDialogClass;
			return result;
		}

		public TColorSelect(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}

		/// <summary>
		/// Forces Unit's class constructor first, as the other two actions do.
		/// </summary>
		static TColorSelect()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		[System.ComponentModel.Browsable(true)]
		public new string Caption
		{
			get
			{
				string result;
				result = base.Caption;
				return result;
			}

			[param: In()]
			set
			{
				base.Caption = value;
			}
		}

		/// <summary>
		/// Re-casts FDialog on every read; there is no setter.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public new TColorDialog Dialog => GetDialog();

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
		public new bool Enabled
		{
			get
			{
				bool result;
				result = base.Enabled;
				return result;
			}

			set
			{
				base.Enabled = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(0)]
		public new THelpContext HelpContext
		{
			get
			{
				THelpContext result;
				result = base.HelpContext;
				return result;
			}

			set
			{
				base.HelpContext = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new string HelpKeyword
		{
			get
			{
				string result;
				result = base.HelpKeyword;
				return result;
			}

			[param: In()]
			set
			{
				base.HelpKeyword = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(0))]
		public new THelpType HelpType
		{
			get
			{
				THelpType result;
				result = base.HelpType;
				return result;
			}

			set
			{
				base.HelpType = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new string Hint
		{
			get
			{
				string result;
				result = base.Hint;
				return result;
			}

			[param: In()]
			set
			{
				base.Hint = value;
			}
		}

		[TImageIndex(), System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(-1)]
		public new int ImageIndex
		{
			[return: TImageIndex()]
			get
			{
				int result;
				result = base.ImageIndex;
				return result;
			}

			[param: TImageIndex()]
			set
			{
				base.ImageIndex = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(0))]
		public new TShortCut ShortCut
		{
			get
			{
				TShortCut result;
				result = base.ShortCut;
				return result;
			}

			set
			{
				base.ShortCut = value;
			}
		}

		[SpecialName()]
		public new TShortCutList get_SecondaryShortCuts()
		{
			TShortCutList result;
			result = base.SecondaryShortCuts;
			return result;
		}

		[SpecialName()]
		public new void set_SecondaryShortCuts([In()] TShortCutList Value)
		{
			base.SecondaryShortCuts = Value;
		}

		public new bool stored_SecondaryShortCuts()
		{
			bool result;
			result = base.stored_SecondaryShortCuts();
			return result;
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)(-1))]
		public new bool Visible
		{
			get
			{
				bool result;
				result = base.Visible;
				return result;
			}

			set
			{
				base.Visible = value;
			}
		}

		/// <summary>
		/// The event members from here on mirror those of TFontEdit: each forwards to base under
		/// the instance lock that Synchronized takes.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_BeforeExecute()
		{
			TNotifyEvent result;
			result = base.get_BeforeExecute();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeExecute(TNotifyEvent Value)
		{
			base.set_BeforeExecute(Value);
		}

		public new event TNotifyEvent BeforeExecute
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
		public new TNotifyEvent get_OnAccept()
		{
			TNotifyEvent result;
			result = base.get_OnAccept();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnAccept(TNotifyEvent Value)
		{
			base.set_OnAccept(Value);
		}

		public new event TNotifyEvent OnAccept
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
		public new TNotifyEvent get_OnCancel()
		{
			TNotifyEvent result;
			result = base.get_OnCancel();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnCancel(TNotifyEvent Value)
		{
			base.set_OnCancel(Value);
		}

		public new event TNotifyEvent OnCancel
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
		public new THintEvent get_OnHint()
		{
			THintEvent result;
			result = base.get_OnHint();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}

		public new event THintEvent OnHint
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
		public new TNotifyEvent get_OnUpdate()
		{
			TNotifyEvent result;
			result = base.get_OnUpdate();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}

		public new event TNotifyEvent OnUpdate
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

		/// <summary>
		/// Same role as TFontEdit.ads, recording TColorSelect's type handle and the
		/// TCommonDialogAction.adf.btv parent value.
		/// </summary>
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class adt : TCommonDialogAction.adf
		{
			/// <summary>
			/// Built during adt's type initialization, ahead of the static constructor body.
			/// </summary>
			public static adt buj = new adt();

			public adt()
			{
				FInstanceTypeHandle = typeof(TColorSelect).TypeHandle;
				FClassParent = TCommonDialogAction.adf.btv;
			}

			static adt()
			{
				// Ensures TColorSelect, and through it Unit, is initialized when this type is.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TColorSelect).TypeHandle);
			}
			/// <summary>
			/// Each call returns a new TColorSelect owned by AOwner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				var result = new TColorSelect(AOwner);
				return result;
			}
		}
	}

}
