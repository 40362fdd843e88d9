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
    /// Pops up a standard Windows printer setup dialog for selecting the output printer device.
    /// </summary>
    public class TFilePrintSetup : TCommonDialogAction
    {
        /// <summary>
        /// Returns the dialog held by the base class, viewed as a printer setup dialog. The "as"
        /// cast yields null instead of throwing when no dialog exists yet or the held dialog is of
        /// another type, so callers of Dialog must allow for null.
        /// </summary>
        internal Elrevia.Vcl.Dialogs.TPrinterSetupDialog GetDialog()
        {
            // This only matches if GetDialogClass keeps naming the printer setup dialog class. If
            // the two drift apart, this quietly returns null.
            return FDialog as Elrevia.Vcl.Dialogs.TPrinterSetupDialog;
        }

        /// <summary>
        /// Identifies the TPrinterSetupDialog class, which is used by the component to create the standard Printer Setup dialog.
        /// </summary>
        [return: AliasAttribute(typeof(TCommonDialogClass))]
        protected internal override Elrevia.Vcl.Dialogs.TCommonDialog.pz GetDialogClass()
        {
            { return Elrevia.Vcl.Dialogs.TPrinterSetupDialog.TPrinterSetupDialogClass.Instance; }
        }

        /// <summary>
        /// Per-class metadata for TFilePrintSetup. It is hidden from COM and marked not
        /// CLS-compliant, so it is meant for use from this framework rather than from other .NET
        /// languages.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class TFilePrintSetupMeta : Elrevia.Vcl.StdActns.TCommonDialogAction.adf
        {
            /// <summary>
            /// Shared metadata object, assigned only by the static constructor below.
            /// </summary>
            public static TFilePrintSetup.TFilePrintSetupMeta Instance;

            /// <summary>
            /// Binds this metadata to the runtime type of TFilePrintSetup and records
            /// TCommonDialogAction's metadata as its parent.
            /// </summary>
            public TFilePrintSetupMeta()
            {
                FInstanceTypeHandle = typeof(TFilePrintSetup).TypeHandle;
                FClassParent = TCommonDialogAction.adf.btv;
            }

            /// <summary>
            /// Builds a new TFilePrintSetup owned by AOwner. The return type is Object, so callers
            /// must cast the result back.
            /// </summary>
            public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TFilePrintSetup(AOwner);
            }

            /// <summary>
            /// Order matters here. Instance is assigned first, then TFilePrintSetup's class
            /// constructor is forced, and that in turn forces the unit's. Both the metadata and
            /// unit-wide setup therefore exist before anything is created through this object.
            /// </summary>
            static TFilePrintSetupMeta()
            {
                Instance = new TFilePrintSetup.TFilePrintSetupMeta();
                // This runs the type initializer now instead of waiting for first member access.
                // The runtime runs it at most once, so repeated calls do nothing.
                RuntimeHelpers.RunClassConstructor(typeof(TFilePrintSetup).TypeHandle);
            }
        }


        /// <summary>
        /// Specifies the text that appears on the action's visual metaphor.
        /// </summary>
        [BrowsableAttribute(true)]
        public new System.String Caption
        {
            // Caption and the properties after it are redeclared with new only to make them
            // browsable in the designer. Get and set forward to the base unchanged, so storage and
            // any checks in the base setters still apply.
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
        /// Read-only. It hides the base Dialog and returns the concrete printer setup dialog from
        /// GetDialog, which can be null.
        /// </summary>
        [BrowsableAttribute(true)]
        public new Elrevia.Vcl.Dialogs.TPrinterSetupDialog Dialog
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
        /// SecondaryShortCuts is exposed as accessor methods rather than a property and kept out of
        /// the property browser. The getter hands back the base class's own list object, not a
        /// copy.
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
        /// Returns the base class's answer unchanged, so redeclaring the accessors does not alter
        /// it.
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
        /// Occurs before the standard Windows printer setup dialog appears.
        /// </summary>
        public new event Elrevia.Vcl.Classes.TNotifyEvent BeforeExecute
        {
            // Synchronized locks this instance for the call. Adds, removes and the get_/set_
            // methods below therefore serialize against one another. Handlers live in the base
            // event, and this class keeps none of its own.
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
        /// Hands back whatever handler the base currently holds, under the same instance lock as
        /// the event accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_BeforeExecute()
        {
            return base.get_BeforeExecute();
        }

        /// <summary>
        /// Passes Value straight to the base setter under the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_BeforeExecute(Elrevia.Vcl.Classes.TNotifyEvent Value)
        {
            base.set_BeforeExecute(Value);
        }

        /// <summary>
        /// Occurs when the user chooses OK in the printer setup dialog.
        /// </summary>
        public new event Elrevia.Vcl.Classes.TNotifyEvent OnAccept
        {
            // Same pattern as BeforeExecute: forwarded to the base event under the instance lock.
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
        /// Occurs when the user cancels the printer setup dialog.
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
            // Uses THintEvent rather than TNotifyEvent, so handlers need that signature. It is
            // forwarded to the base like the other events.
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
        /// Forces the unit's class constructor before this type is used, so unit-level
        /// initialization is finished before any instance is built.
        /// </summary>
        static TFilePrintSetup()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdActns.Unit).TypeHandle);
        }

        /// <summary>
        /// The owner goes straight to the base constructor. This class adds no fields, so all state
        /// lives in TCommonDialogAction.
        /// </summary>
        public TFilePrintSetup(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }

    }
}
