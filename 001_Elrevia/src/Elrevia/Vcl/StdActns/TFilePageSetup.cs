using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;

using AliasAttribute = Elrevia.Delphi.TAliasTypeAttribute;

namespace Elrevia.Vcl.StdActns
{
    /// <summary>
    /// Pops up a standard Windows page setup dialog for specifying page information such as page size, paper source, page margins, and page orientation.
    /// </summary>
    public class TFilePageSetup : TCommonDialogAction
    {
        /// <summary>
        /// Returns the base class's dialog as a page setup dialog. The "as" cast gives null, not an
        /// exception, when no dialog has been created or the held one is another type, so users of
        /// Dialog must handle null.
        /// </summary>
        internal Elrevia.Vcl.Dialogs.TPageSetupDialog GetDialog()
        {
            // This depends on GetDialogClass returning the page setup dialog class. Change one
            // without the other and this silently yields null.
            return FDialog as Elrevia.Vcl.Dialogs.TPageSetupDialog;
        }

        /// <summary>
        /// Identifies the TPageSetupDialog class, which is used by the component to create the standard Page Setup dialog.
        /// </summary>
        [return: AliasAttribute(typeof(TCommonDialogClass))]
        protected internal override Elrevia.Vcl.Dialogs.TCommonDialog.pz GetDialogClass()
        {
            { return Elrevia.Vcl.Dialogs.TPageSetupDialog.xu.bol; }
        }

        /// <summary>
        /// Per-class metadata for TFilePageSetup. It is kept out of COM and flagged not
        /// CLS-compliant, so it is meant for this framework only.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class TFilePageSetupMeta : Elrevia.Vcl.StdActns.TCommonDialogAction.adf
        {
            /// <summary>
            /// Shared metadata object, set solely by the static constructor below.
            /// </summary>
            public static TFilePageSetup.TFilePageSetupMeta Instance;

            /// <summary>
            /// Links this metadata to TFilePageSetup's runtime type and records
            /// TCommonDialogAction's metadata as the parent.
            /// </summary>
            public TFilePageSetupMeta()
            {
                FInstanceTypeHandle = typeof(TFilePageSetup).TypeHandle;
                FClassParent = TCommonDialogAction.adf.btv;
            }

            /// <summary>
            /// Returns a fresh TFilePageSetup owned by AOwner, typed as Object, so the caller casts
            /// it back.
            /// </summary>
            public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TFilePageSetup(AOwner);
            }

            /// <summary>
            /// Instance is set before TFilePageSetup's class constructor is forced, and that
            /// constructor then forces the unit's. Keep this order so the metadata and unit-wide
            /// setup are both in place before anything is created from here.
            /// </summary>
            static TFilePageSetupMeta()
            {
                Instance = new TFilePageSetup.TFilePageSetupMeta();
                // This triggers the type initializer immediately rather than on first access. The
                // runtime executes it only once, so later calls have no effect.
                RuntimeHelpers.RunClassConstructor(typeof(TFilePageSetup).TypeHandle);
            }
        }


        /// <summary>
        /// Specifies the text that appears on the action's visual metaphor.
        /// </summary>
        [BrowsableAttribute(true)]
        public new System.String Caption
        {
            // Caption and the properties that follow are redeclared with new just to mark them
            // browsable. Accessors forward to the base unchanged, so storage and any base-setter
            // checks still apply.
            get
            {
                return base.Caption;
            }
            [param: In]
            set
            {
                base.Caption = value;
            }
        }

        /// <summary>
        /// Read-only. It hides the base Dialog and exposes the concrete page setup dialog from
        /// GetDialog, which may be null.
        /// </summary>
        [BrowsableAttribute(true)]
        public new Elrevia.Vcl.Dialogs.TPageSetupDialog Dialog
        {
            get
            {
                return GetDialog();
            }
        }

        /// <summary>
        /// Indicates whether the action the component is linked to is available.
        /// </summary>
        [DefaultValueAttribute((short) (-1))]
        [BrowsableAttribute(true)]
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

        /// <summary>
        /// Identifies the context-sensitive Help topic that is associated with the component.
        /// </summary>
        [DefaultValueAttribute(0)]
        [BrowsableAttribute(true)]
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

        /// <summary>
        /// Contains a context-sensitive Help topic.
        /// </summary>
        [BrowsableAttribute(true)]
        public new System.String HelpKeyword
        {
            get
            {
                return base.HelpKeyword;
            }
            [param: In]
            set
            {
                base.HelpKeyword = value;
            }
        }

        /// <summary>
        /// Determines whether the HelpKeyword property specifies a topic by its numerical identifier or by its index keyword.
        /// </summary>
        [DefaultValueAttribute(unchecked((short) 0))]
        [BrowsableAttribute(true)]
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

        /// <summary>
        /// Provides a descriptive message for toolbar buttons and other visual metaphors that may be bound to the action.
        /// </summary>
        [BrowsableAttribute(true)]
        public new System.String Hint
        {
            get
            {
                return base.Hint;
            }
            [param: In]
            set
            {
                base.Hint = value;
            }
        }

        /// <summary>
        /// Specifies the index of the image that appears next to the component on menu items, toolbar buttons, or other visual metaphors.
        /// </summary>
        [DefaultValueAttribute(-1)]
        [BrowsableAttribute(true)]
        [Elrevia.Vcl.TImageIndex]
        public new System.Int32 ImageIndex
        {
            [return: Elrevia.Vcl.TImageIndex]
            get
            {
                return base.ImageIndex;
            }
            [param: Elrevia.Vcl.TImageIndex]
            set
            {
                base.ImageIndex = value;
            }
        }

        /// <summary>
        /// Specifies the keyboard shortcut the user presses to activate the action.
        /// </summary>
        [DefaultValueAttribute(unchecked((short) 0))]
        [BrowsableAttribute(true)]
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
        /// SecondaryShortCuts appears only as accessor methods and is hidden from the property
        /// browser. The getter returns the base class's own list object.
        /// </summary>
        [SpecialName, BrowsableAttribute(false)]
        public new Elrevia.Vcl.TShortCutList get_SecondaryShortCuts()
        {
            return base.SecondaryShortCuts;
        }

        [SpecialName]
        public new void set_SecondaryShortCuts([In] Elrevia.Vcl.TShortCutList Value)
        {
            base.SecondaryShortCuts = Value;
        }

        /// <summary>
        /// Passes through the base class's result unchanged, so the redeclared accessors do not
        /// change it.
        /// </summary>
        public new System.Boolean stored_SecondaryShortCuts()
        {
            return base.stored_SecondaryShortCuts();
        }

        /// <summary>
        /// Indicates whether the component is visible.
        /// </summary>
        [DefaultValueAttribute((short) (-1))]
        [BrowsableAttribute(true)]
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
        /// Occurs before the Page Setup dialog appears.
        /// </summary>
        public new event Elrevia.Vcl.Classes.TNotifyEvent BeforeExecute
        {
            // Synchronized locks this instance during the call. Event adds and removes and the
            // get_/set_ methods below all serialize on that one lock. Handlers are stored by the
            // base event, not here.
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
        /// Returns the handler the base currently holds, under the same instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_BeforeExecute()
        {
            return base.get_BeforeExecute();
        }

        /// <summary>
        /// Hands Value to the base setter under the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_BeforeExecute(Elrevia.Vcl.Classes.TNotifyEvent Value)
        {
            base.set_BeforeExecute(Value);
        }

        /// <summary>
        /// Occurs when the user chooses OK in the page setup dialog.
        /// </summary>
        public new event Elrevia.Vcl.Classes.TNotifyEvent OnAccept
        {
            // Follows the BeforeExecute pattern: forwarded to the base under the instance lock.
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

        /// <summary>
        /// Occurs when the user cancels the page setup dialog.
        /// </summary>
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

        /// <summary>
        /// Occurs when a visible component or menu item plugged into the action appears on screen.
        /// </summary>
        public new event Elrevia.Vcl.ActnList.THintEvent OnHint
        {
            // Typed THintEvent rather than TNotifyEvent, so handlers must match that signature. It
            // is otherwise forwarded like the other events.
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
        public new Elrevia.Vcl.ActnList.THintEvent get_OnHint()
        {
            return base.get_OnHint();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnHint(Elrevia.Vcl.ActnList.THintEvent Value)
        {
            base.set_OnHint(Value);
        }

        /// <summary>
        /// Occurs when:-the application is idle and any controls linked to the action must update.
        /// </summary>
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
        /// Forces the unit's class constructor first, so unit-wide setup is done before any
        /// instance is constructed.
        /// </summary>
        static TFilePageSetup()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
        }

        /// <summary>
        /// The owner passes straight through to the base constructor. No fields are added here, so
        /// all state sits in TCommonDialogAction.
        /// </summary>
        public TFilePageSetup(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }

    }
}
