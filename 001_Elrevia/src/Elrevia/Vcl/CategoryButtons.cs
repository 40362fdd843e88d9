/*
 * Implements the collection item behind category buttons and the action link that keeps it in step
 * with an action. An item holds a caption, image index, hint, arbitrary data and a single click
 * handler. Assigning Action creates a link through the metaclass from GetActionLinkClass, copies
 * the action's values into the item and subscribes DoActionChange to the link's OnChange, so later
 * action changes flow back through ActionChange. The link pushes new action values into the item
 * only while the item's value still matches the action's, and the Is*Stored methods skip
 * properties the link supplies.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl {
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.CategoryButtons")]
	public abstract class TBaseButtonItem : TCollectionItem {
		internal TButtonItemActionLink FActionLink;

		internal int FImageIndex;

		internal string FCaption;

		internal object FData;

		internal string FHint;

		internal TNotifyEvent FOnClick;

		/// <summary>
		/// With null, frees and drops the link. Otherwise it reuses the existing link or creates
		/// one from the metaclass, attaches the action and calls ActionChange. While the action is
		/// still loading, ActionChange fills only empty or default fields. Finally the component
		/// from GetNotifyTarget is registered for free notification from the action.
		/// </summary>
		internal void SetAction([System.Runtime.InteropServices.In] TBasicAction Value) {
			if (Value == null) {
				ActionLink.Free();
				ActionLink = null;
			}
			else {
				if (ActionLink == null) {
					ActionLink = GetActionLinkClass().__n44d8890f883820620ec58307(this) as TButtonItemActionLink;
				}
				ActionLink.Action = Value;
				ActionLink.OnChange += new Elrevia.Vcl.Classes.TNotifyEvent(this.DoActionChange);
				ActionChange(Value, (TComponentHelper.get_ComponentState(Value) & TComponentState.csLoading) != 0);
				Value.FreeNotification(GetNotifyTarget());
			}
		}

		/// <summary>
		/// Compares with WStrCmp and calls Changed(false) only on an actual change, so assigning
		/// the same caption again raises no notification.
		/// </summary>
		internal void SetCaption([System.Runtime.InteropServices.In] string Value) {
			if (Elrevia.Delphi.Units.System.WStrCmp(FCaption, Value) != 0) {
				FCaption = Value;
				Changed(false);
			}
		}

		internal void SetImageIndex([System.Runtime.InteropServices.In][TImageIndex] System.Int32 Value) {
			if (FImageIndex != Value) {
				FImageIndex = Value;
				Changed(false);
			}
		}

		internal TBasicAction GetAction() {
			if (ActionLink != null) {
				return ActionLink.Action;
			}
			else {
				return null;
			}
		}

		/// <summary>
		/// Ignores notifications from anything but the current action. For that action,
		/// ActionChange runs with CheckDefaults false, overwriting all four linked values.
		/// </summary>
		internal void DoActionChange(System.Object Sender) {
			if (object.Equals(Sender, Action)) {
				ActionChange(Sender, false);
			}
		}

		/// <summary>
		/// True unless a link exists and reports the caption as linked, since the value then comes
		/// from the action. The three methods below apply the same rule to hint, image index and
		/// click handler.
		/// </summary>
		internal System.Boolean IsCaptionStored() {
			return (((ActionLink != null) && (ActionLink.IsCaptionLinked())) ? false : true);
		}

		internal System.Boolean IsHintStored() {
			return (((ActionLink != null) && (ActionLink.IsHintLinked())) ? false : true);
		}

		internal System.Boolean IsImageIndexStored() {
			return (((ActionLink != null) && (ActionLink.IsImageIndexLinked())) ? false : true);
		}

		internal System.Boolean IsOnClickStored() {
			return (((ActionLink != null) && (ActionLink.IsOnExecuteLinked())) ? false : true);
		}

		[System.ComponentModel.Browsable(false)]
		public System.Object Data {
			set {
				FData = value;
			}
			get {
				return FData;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TBasicAction Action {
			[param: System.Runtime.InteropServices.In]
			set {
				SetAction(value);
			}
			get {
				return GetAction();
			}
		}

		public System.String Caption {
			[param: System.Runtime.InteropServices.In]
			set {
				SetCaption(value);
			}
			get {
				return FCaption;
			}
		}

		public System.Boolean stored_Caption() {
			return IsCaptionStored();
		}

		/// <summary>
		/// Unlike Caption and ImageIndex, setting Hint raises no Changed notification.
		/// </summary>
		public System.String Hint {
			set {
				FHint = value;
			}
			get {
				return FHint;
			}
		}

		public System.Boolean stored_Hint() {
			return IsHintStored();
		}

		public System.Int32 ImageIndex {
			[param: System.Runtime.InteropServices.In]
			[param: TImageIndex]
			set {
				SetImageIndex(value);
			}
			[return: TImageIndex]
			get {
				return FImageIndex;
			}
		}

		public System.Boolean stored_ImageIndex() {
			return IsImageIndexStored();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnClick() {
			return FOnClick;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value) {
			FOnClick = Value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public System.Boolean stored_OnClick() {
			return IsOnClickStored();
		}

		/// <summary>
		/// Single-handler event: add replaces any existing handler instead of combining with it,
		/// and remove clears it only when given the same delegate reference. Example: add A, add B,
		/// then remove A leaves B in place.
		/// </summary>
		public event Elrevia.Vcl.Classes.TNotifyEvent OnClick {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				set_OnClick(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (object.ReferenceEquals(get_OnClick(), value)) {
					set_OnClick(null);
				}
			}
		}

		/// <summary>
		/// Copies caption, hint, image index and OnExecute from a TCustomAction, and ignores any
		/// other sender. With CheckDefaults true, only fields still at their defaults are filled:
		/// an empty caption or hint, image index -1, or no click handler. Example: an item with
		/// caption 'Open' and index -1 keeps 'Open' but takes the action's image index.
		/// </summary>
		protected internal virtual void ActionChange(System.Object Sender, System.Boolean CheckDefaults) {
			if (Sender is TCustomAction) {
				TCustomAction Action = (Sender as TCustomAction);
				if ((!CheckDefaults || Elrevia.Delphi.Units.System.WStrCmp(Caption, "") == 0)) {
					Caption = Action.Caption;
				}
				if ((!CheckDefaults || Elrevia.Delphi.Units.System.WStrCmp(Hint, "") == 0)) {
					Hint = Action.Hint;
				}
				if ((!CheckDefaults || ImageIndex == -1)) {
					ImageIndex = Action.ImageIndex;
				}
				if ((!CheckDefaults || get_OnClick() == null)) {
					set_OnClick(Action.get_OnExecute());
				}
			}
		}

		/// <summary>
		/// Falls back to the base display name when the caption is empty.
		/// </summary>
		protected internal override System.String GetDisplayName() {
			System.String Result = Caption;
			if (Elrevia.Delphi.Units.System.WStrCmp(Result, "") == 0) {
				Result = base.GetDisplayName();
			}
			return Result;
		}

		/// <summary>
		/// Virtual so a derived item can supply another link metaclass; SetAction expects it to
		/// create a TButtonItemActionLink.
		/// </summary>
		[return: Elrevia.Delphi.TAliasType(typeof(TButtonItemActionLinkClass))]
		protected internal virtual TButtonItemActionLink.Meta GetActionLinkClass() {
			return TButtonItemActionLink.Meta.Instance;
		}

		protected internal TButtonItemActionLink ActionLink {
			get {
				return FActionLink;
			}
			set {
				FActionLink = value;
			}
		}

		protected internal abstract System.ComponentModel.Component GetNotifyTarget();

		public abstract void ScrollIntoView();

		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class Meta : TCollectionItem.lj {
			public static TBaseButtonItem.Meta Instance;

			public Meta() {
				FInstanceTypeHandle = typeof(TBaseButtonItem).TypeHandle;
				FClassParent = TCollectionItem.lj.bmf;
			}

			static Meta() {
				Instance = new TBaseButtonItem.Meta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseButtonItem).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307(TCollection Collection) {
				return System.Activator.CreateInstance(typeof(TBaseButtonItem), Collection);
			}
		}

		/// <summary>
		/// Copies the caption, image index, hint and Data reference from another button item, going
		/// through the setters so Changed can fire; Action and OnClick are not copied. Any other
		/// source goes to the base Assign.
		/// </summary>
		public override void Assign(System.MarshalByRefObject Source) {
			if (Source is TBaseButtonItem) {
				Caption = (Source as TBaseButtonItem).Caption;
				ImageIndex = (Source as TBaseButtonItem).ImageIndex;
				Hint = (Source as TBaseButtonItem).Hint;
				Data = (Source as TBaseButtonItem).Data;
			}
			else {
				base.Assign(Source);
			}
		}

		/// <summary>
		/// The image index starts at -1, the value ActionChange treats as unset.
		/// </summary>
		public TBaseButtonItem(Elrevia.Vcl.TCollection Collection) : base(Collection) {
			FImageIndex = -1;
		}

		static TBaseButtonItem() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
		}
	}
	
	
	
	/// <summary>
	/// Action link for button items. The Is*Linked overrides add an equality check against the
	/// action's current value, and the Set* overrides apply an action update only when that check
	/// passes.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.CategoryButtons")]
	public class TButtonItemActionLink : TActionLink {
		protected internal TBaseButtonItem FClient;

		/// <summary>
		/// Casts the client to TBaseButtonItem, so any other client type throws
		/// InvalidCastException.
		/// </summary>
		protected internal override void AssignClient(System.Object AClient) {
			FClient = (TBaseButtonItem)(AClient);
		}

		/// <summary>
		/// Linked only when the base link allows it and the item's caption equals the action's.
		/// Action is cast to TCustomAction here and in the two checks below.
		/// </summary>
		protected internal override System.Boolean IsCaptionLinked() {
			if (base.IsCaptionLinked() && Elrevia.Delphi.Units.System.WStrCmp(FClient.Caption, ((TCustomAction)Action).Caption) == 0) {
				return true;
			}
			else {
				return false;
			}
		}

		protected internal override System.Boolean IsHintLinked() {
			if (base.IsHintLinked() && Elrevia.Delphi.Units.System.WStrCmp(FClient.Hint, ((TCustomAction)Action).Hint) == 0) {
				return true;
			}
			else {
				return false;
			}
		}

		protected internal override System.Boolean IsImageIndexLinked() {
			if (base.IsImageIndexLinked() && FClient.ImageIndex == ((TCustomAction)Action).ImageIndex) {
				return true;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Linked when the base allows it and the handlers agree: both null, or the item's handler
		/// non-null and equal to OnExecute by DelegatesEqual. Example: an item handler of null with
		/// a non-null OnExecute counts as unlinked.
		/// </summary>
		protected internal override System.Boolean IsOnExecuteLinked() {
			if (base.IsOnExecuteLinked() && !((FClient.get_OnClick() != null || Action.get_OnExecute() != null) && (FClient.get_OnClick() == null || !Elrevia.Vcl.Units.Classes.DelegatesEqual(FClient.get_OnClick() as System.Delegate, Action.get_OnExecute() as System.Delegate)))) {
				return true;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Pushes the new caption only while the item still matches the action, so a caption
		/// changed on the item is left alone. The other three setters follow the same pattern.
		/// </summary>
		protected internal override void SetCaption([System.Runtime.InteropServices.In] System.String Value) {
			if (IsCaptionLinked()) {
				FClient.Caption = Value;
			}
		}

		protected internal override void SetHint([System.Runtime.InteropServices.In] System.String Value) {
			if (IsHintLinked()) {
				FClient.Hint = Value;
			}
		}

		protected internal override void SetImageIndex(System.Int32 Value) {
			if (IsImageIndexLinked()) {
				FClient.ImageIndex = Value;
			}
		}

		protected internal override void SetOnExecute(Elrevia.Vcl.Classes.TNotifyEvent Value) {
			if (IsOnExecuteLinked()) {
				FClient.set_OnClick(Value);
			}
		}

		/// <summary>
		/// Always returns true; when the action is a TCustomAction, DoHint may rewrite HintStr.
		/// </summary>
		public virtual System.Boolean DoShowHint(ref System.String HintStr) {
			var Result = true;
			if ((Action is TCustomAction)) {
				(Action as TCustomAction).DoHint(ref HintStr);
			}
			return Result;
		}

		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class Meta : TActionLink.un {
			public static TButtonItemActionLink.Meta Instance;

			public Meta() {
				FInstanceTypeHandle = typeof(TButtonItemActionLink).TypeHandle;
				FClassParent = TActionLink.un.buq;
			}

			static Meta() {
				Instance = new TButtonItemActionLink.Meta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TButtonItemActionLink).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307(System.Object AClient) {
				return new TButtonItemActionLink(AClient);
			}
		}

		public TButtonItemActionLink(System.Object AClient) : base(AClient) {
		}

		static TButtonItemActionLink() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
		}
	}
	
	/// <summary>
	/// Alias type standing for the TBaseButtonItem metaclass, and GetOriginalType returns that Meta
	/// type.
	/// </summary>
	[Elrevia.Delphi.TAlias(typeof(Elrevia.Vcl.TBaseButtonItem.Meta))]
	[Elrevia.Delphi.TClassRef(typeof(Elrevia.Vcl.TBaseButtonItem))]
	public class TBaseButtonItemClass : Elrevia.Delphi.TAliasTypeBase {
		public TBaseButtonItemClass()
			: base() {
		}

		public System.Type GetOriginalType() {
			return typeof(TBaseButtonItem.Meta);
		}
	}
	/// <summary>
	/// Alias type standing for the TButtonItemActionLink metaclass, which GetActionLinkClass
	/// declares as its return alias.
	/// </summary>
	[Elrevia.Delphi.TAlias(typeof(Elrevia.Vcl.TButtonItemActionLink.Meta))]
	[Elrevia.Delphi.TClassRef(typeof(Elrevia.Vcl.TButtonItemActionLink))]
	public class TButtonItemActionLinkClass : Elrevia.Delphi.TAliasTypeBase {
		public TButtonItemActionLinkClass()
			: base() {
		}

		public System.Type GetOriginalType() {
			return typeof(TButtonItemActionLink.Meta);
		}
	}
}
