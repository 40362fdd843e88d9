namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    
    
    /// <summary>
    /// Represents the Elrevia.Vcl.ComCtrls.THotKey type.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
    public class THotKey : TCustomHotKey {
        
        /// <summary>
        /// Represents the metaclass of the THotKey type.
        /// </summary>
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class THotKeyMetaClass : TCustomHotKey.Factory {
            
            /// <summary>
            /// The shared metaclass instance.
            /// </summary>
            public static THotKey.THotKeyMetaClass Instance;
            
            /// <summary>
            /// Initializes a new instance of the THotKey.THotKeyMetaClass class.
            /// </summary>
            public THotKeyMetaClass() {
                // The type handle tells the shared metaclass machinery which concrete type this
                // metaclass stands for. A wrong handle here would make it report or build the
                // wrong class.
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.THotKey).TypeHandle;
                // Links this metaclass to its parent's shared metaclass so that walking up the
                // class chain reaches TCustomHotKey's metaclass. It relies on that parent value
                // already being set when this constructor runs.
                this.FClassParent = TCustomHotKey.Factory.Instance;
            }
            
            /// <summary>
            /// Runs once per AppDomain, before any static member of the metaclass is read. The
            /// shared Instance therefore exists before any code can ask for it.
            /// </summary>
            static THotKeyMetaClass() {
                // Instance is assigned before the THotKey static constructor is forced to run, so
                // code started from that constructor already finds a shared metaclass here.
                THotKey.THotKeyMetaClass.Instance = new THotKeyMetaClass();
                // Forces THotKey's static constructor to run now rather than on first use of
                // THotKey. That in turn forces the ComCtrls unit initializer, so the unit is ready
                // before the metaclass creates any control.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THotKey).TypeHandle);
            }
            
            /// <summary>
            /// Creates a new THotKey instance.
            /// </summary>
            /// <param name="AOwner">The owning component.</param>
            /// <returns>object</returns>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                // Builds a THotKey through the owner-taking constructor, so the new control joins
                // its owner the same way a direct constructor call would. The result is typed as
                // object because the override signature is shared by all metaclasses.
                object result = new THotKey(AOwner);
                return result;
            }
        }
        
        /// <summary>
        /// Gets or sets the Anchors Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public TAnchors get_Anchors() {
            // The get and set pair is marked SpecialName so the two methods are seen as the
            // Anchors property rather than plain methods.
            TAnchors result = base.Anchors;
            return result;
        }
        
        /// <summary>
        /// Gets or sets the Anchors Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_Anchors(TAnchors Value) {
            base.Anchors = Value;
        }
        
        /// <summary>
        /// Returns whether the Anchors Elrevia.Vcl.THotKey property is stored in the object stream.
        /// </summary>
        public bool stored_Anchors() {
            // Storage rules come from the base class, so a change there changes what the designer
            // writes for this control.
            bool result = base.stored_Anchors();
            return result;
        }

        /// <summary>
        /// Gets or sets the AutoSize Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(-1)))]
        public bool AutoSize {
            // Visible in the designer because Browsable is true. A value that matches the default
            // value attribute is not persisted.
            get {
                bool result = base.AutoSize;
                return result;
            }
            set {
                // Any resizing that follows from AutoSize is done by the base class.
                base.AutoSize = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the BiDiMode Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public TBiDiMode get_BiDiMode() {
            TBiDiMode result = base.BiDiMode;
            return result;
        }
        
        /// <summary>
        /// Gets or sets the BiDiMode Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_BiDiMode(TBiDiMode Value) {
            base.BiDiMode = Value;
        }
        
        /// <summary>
        /// Returns whether the BiDiMode Elrevia.Vcl.THotKey property is stored in the object stream.
        /// </summary>
        public bool stored_BiDiMode() {
            // Defers to the base rule, which may depend on ParentBiDiMode.
            bool result = base.stored_BiDiMode();
            return result;
        }

        /// <summary>
        /// Gets or sets the Constraints Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TSizeConstraints Constraints {
            // Returns the base object itself, so changing its members changes this control's
            // constraints.
            get {
                TSizeConstraints result = base.Constraints;
                return result;
            }
            set {
                // Hands the value to the base class, which decides whether the object is replaced
                // or its fields are copied.
                base.Constraints = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the Enabled Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public bool get_Enabled() {
            bool result = base.Enabled;
            return result;
        }
        
        /// <summary>
        /// Gets or sets the Enabled Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_Enabled(bool Value) {
            base.Enabled = Value;
        }
        
        /// <summary>
        /// Returns whether the Enabled Elrevia.Vcl.THotKey property is stored in the object stream.
        /// </summary>
        public bool stored_Enabled() {
            // Defers to the base rule for deciding whether Enabled is written out.
            bool result = base.stored_Enabled();
            return result;
        }

        /// <summary>
        /// Gets or sets the Hint Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public string get_Hint() {
            string result = base.Hint;
            return result;
        }
        
        /// <summary>
        /// Gets or sets the Hint Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_Hint(string Value) {
            base.Hint = Value;
        }
        
        /// <summary>
        /// Returns whether the Hint Elrevia.Vcl.THotKey property is stored in the object stream.
        /// </summary>
        public bool stored_Hint() {
            // Defers to the base rule for deciding whether Hint is written out.
            bool result = base.stored_Hint();
            return result;
        }
        
        /// <summary>
        /// Gets or sets the HotKey Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(((short)(65)))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TShortCut HotKey {
            // The stored value lives in the base class. This class only exposes it to the designer
            // with a default value, which the designer compares against when deciding whether to
            // write the property.
            get {
                TShortCut result = base.HotKey;
                return result;
            }
            set {
                // Every check the base setter makes on the shortcut applies here unchanged,
                // because this setter adds none of its own.
                base.HotKey = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the InvalidKeys Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(3)))]
        public THKInvalidKeys InvalidKeys {
            // Exposed to the designer with a default. A value equal to that default is treated as
            // unchanged and is not written out.
            get {
                THKInvalidKeys result = base.InvalidKeys;
                return result;
            }
            set {
                // The value goes straight to the base class, so its handling of invalid
                // combinations stays in effect.
                base.InvalidKeys = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the Modifiers Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(4)))]
        public THKModifiers Modifiers {
            // Shown in the property browser. The default value attribute controls whether the
            // designer treats the current value as changed.
            get {
                THKModifiers result = base.Modifiers;
                return result;
            }
            set {
                // Accepts whatever the base setter accepts, because no check is added here.
                base.Modifiers = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the ParentBiDiMode Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(((short)(-1)))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool ParentBiDiMode {
            // Marked with a default value, so the designer writes this property only when it
            // differs from that default.
            get {
                bool result = base.ParentBiDiMode;
                return result;
            }
            set {
                base.ParentBiDiMode = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the ParentShowHint Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(-1)))]
        public bool ParentShowHint {
            // Marked with a default value, so the designer writes this property only when it
            // differs from that default.
            get {
                bool result = base.ParentShowHint;
                return result;
            }
            set {
                base.ParentShowHint = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the PopupMenu Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TPopupMenu PopupMenu {
            // Returns the base reference. The menu is not copied.
            get {
                TPopupMenu result = base.PopupMenu;
                return result;
            }
            set {
                base.PopupMenu = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the ShowHint Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public bool get_ShowHint() {
            bool result = base.ShowHint;
            return result;
        }
        
        /// <summary>
        /// Gets or sets the ShowHint Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_ShowHint(bool Value) {
            base.ShowHint = Value;
        }
        
        /// <summary>
        /// Returns whether the ShowHint Elrevia.Vcl.THotKey property is stored in the object stream.
        /// </summary>
        public bool stored_ShowHint() {
            // Defers to the base rule, which may depend on ParentShowHint.
            bool result = base.stored_ShowHint();
            return result;
        }
        
        /// <summary>
        /// Gets or sets the TabOrder Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(((short)(-1)))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TTabOrder TabOrder {
            // Tab position handling, including any renumbering of sibling controls, happens in the
            // base setter.
            get {
                TTabOrder result = base.TabOrder;
                return result;
            }
            set {
                base.TabOrder = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the TabStop Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(((short)(-1)))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool TabStop {
            // Marked with a default value, so the designer writes this property only when it
            // differs from that default.
            get {
                bool result = base.TabStop;
                return result;
            }
            set {
                base.TabStop = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the Visible Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public bool get_Visible() {
            bool result = base.Visible;
            return result;
        }
        
        /// <summary>
        /// Gets or sets the Visible Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public void set_Visible(bool Value) {
            base.Visible = Value;
        }
        
        /// <summary>
        /// Returns whether the Visible Elrevia.Vcl.THotKey property is stored in the object stream.
        /// </summary>
        public bool stored_Visible() {
            // Defers to the base rule for deciding whether Visible is written out.
            bool result = base.stored_Visible();
            return result;
        }

        /// <summary>
        /// Gets or sets the OnChange Elrevia.Vcl.THotKey event.
        /// </summary>
        public event TNotifyEvent OnChange {
            // Synchronized locks on this instance for the whole add. Concurrent subscribers
            // therefore cannot lose each other's handlers, but each add holds the same lock as
            // every other synchronized accessor on this control.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // The handler is stored by the base class, so subscribing here and through the
                // base type reaches the same list. Removing must go through the same path, or the
                // handler stays attached.
                base.OnChange += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removing a handler that was never added changes nothing, following the normal
                // delegate remove rules.
                base.OnChange -= value;
            }
        }
        
        /// <summary>
        /// Gets or sets the OnChange Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange() {
            // Reads the same stored handler that the event accessors change. A value set through
            // set_OnChange and one added with += are one and the same.
            TNotifyEvent result = base.get_OnChange();
            return result;
        }
        
        /// <summary>
        /// Gets or sets the OnChange Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value) {
            // Replaces the stored handler outright, so every handler added earlier with += is
            // dropped. Passing null clears the event.
            base.set_OnChange(Value);
        }
        
        /// <summary>
        /// Gets or sets the OnContextPopup Elrevia.Vcl.THotKey event.
        /// </summary>
        public event Elrevia.Vcl.TContextPopupEvent OnContextPopup {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnContextPopup += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnContextPopup -= value;
            }
        }
        
        /// <summary>
        /// Gets or sets the OnContextPopup Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup() {
            TContextPopupEvent result = base.get_OnContextPopup();
            return result;
        }
        
        /// <summary>
        /// Gets or sets the OnContextPopup Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value) {
            // Replaces the handler in the same way as set_OnChange. Handlers added earlier through
            // the event are dropped.
            base.set_OnContextPopup(Value);
        }
        
        /// <summary>
        /// Gets or sets the OnEnter Elrevia.Vcl.THotKey event.
        /// </summary>
        public event TNotifyEvent OnEnter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnEnter += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnEnter -= value;
            }
        }
        
        /// <summary>
        /// Gets or sets the OnEnter Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter() {
            TNotifyEvent result = base.get_OnEnter();
            return result;
        }
        
        /// <summary>
        /// Gets or sets the OnEnter Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value) {
            // Replaces any handler attached through OnEnter. Use the event accessor to add a
            // handler alongside the existing ones.
            base.set_OnEnter(Value);
        }
        
        /// <summary>
        /// Gets or sets the OnExit Elrevia.Vcl.THotKey event.
        /// </summary>
        public event TNotifyEvent OnExit {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnExit += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnExit -= value;
            }
        }
        
        /// <summary>
        /// Gets or sets the OnExit Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnExit() {
            TNotifyEvent result = base.get_OnExit();
            return result;
        }
        
        /// <summary>
        /// Gets or sets the OnExit Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value) {
            // Replaces any handler attached through OnExit. Passing null leaves the control with
            // no exit handler.
            base.set_OnExit(Value);
        }
        
        /// <summary>
        /// Gets or sets the OnMouseActivate Elrevia.Vcl.THotKey event.
        /// </summary>
        public event Elrevia.Vcl.TMouseActivateEvent OnMouseActivate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnMouseActivate += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseActivate -= value;
            }
        }
        
        /// <summary>
        /// Gets or sets the OnMouseActivate Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseActivateEvent get_OnMouseActivate() {
            TMouseActivateEvent result = base.get_OnMouseActivate();
            return result;
        }
        
        /// <summary>
        /// Gets or sets the OnMouseActivate Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseActivate(TMouseActivateEvent Value) {
            // Replaces any handler attached through OnMouseActivate, in the same way as the other
            // setters.
            base.set_OnMouseActivate(Value);
        }
        
        /// <summary>
        /// Gets or sets the OnMouseDown Elrevia.Vcl.THotKey event.
        /// </summary>
        public event Elrevia.Vcl.TMouseEvent OnMouseDown {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnMouseDown += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseDown -= value;
            }
        }
        
        /// <summary>
        /// Gets or sets the OnMouseDown Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown() {
            TMouseEvent result = base.get_OnMouseDown();
            return result;
        }
        
        /// <summary>
        /// Gets or sets the OnMouseDown Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value) {
            // Replaces any handler attached through OnMouseDown. Passing null clears it.
            base.set_OnMouseDown(Value);
        }
        
        /// <summary>
        /// Gets or sets the OnMouseMove Elrevia.Vcl.THotKey event.
        /// </summary>
        public event Elrevia.Vcl.TMouseMoveEvent OnMouseMove {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnMouseMove += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseMove -= value;
            }
        }
        
        /// <summary>
        /// Gets or sets the OnMouseMove Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove() {
            TMouseMoveEvent result = base.get_OnMouseMove();
            return result;
        }
        
        /// <summary>
        /// Gets or sets the OnMouseMove Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value) {
            // Replaces any handler attached through OnMouseMove. Passing null clears it.
            base.set_OnMouseMove(Value);
        }
        
        /// <summary>
        /// Gets or sets the OnMouseUp Elrevia.Vcl.THotKey event.
        /// </summary>
        public event Elrevia.Vcl.TMouseEvent OnMouseUp {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnMouseUp += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseUp -= value;
            }
        }
        
        /// <summary>
        /// Gets or sets the OnMouseUp Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp() {
            TMouseEvent result = base.get_OnMouseUp();
            return result;
        }
        
        /// <summary>
        /// Gets or sets the OnMouseUp Elrevia.Vcl.THotKey property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value) {
            // Replaces any handler attached through OnMouseUp. Passing null clears it.
            base.set_OnMouseUp(Value);
        }
        
        /// <summary>
        /// Runs before the first THotKey is built or any of its static members is used, including
        /// when the metaclass's static constructor forces it.
        /// </summary>
        static THotKey() {
            // The ComCtrls unit initializer must run before any THotKey work, because this class
            // belongs to that unit. Taking this call out would leave the unit's setup to whatever
            // code touches it first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
        }
        
        /// <summary>
        /// Initializes a new instance of the THotKey class.
        /// </summary>
        public THotKey(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
    }
}
