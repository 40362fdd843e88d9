/*
 * Shows script watches as two side-by-side list views matched by row index, with Variable holding
 * names and Value holding their values. Edits in Value are written into mscriptexec.Variables.
 * Deleting a selected name updates mui.VarWatches and refreshes the view, and the form refuses to
 * close while it is docked.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mscriptexec;
using mui;
using mwatches.Units;

namespace mwatches
{
    [TUnitName("mwatches")]
    public class TWatches : TForm
    {
        public TListView Variable;
        public TSplitter Splitter1;
        public TListView Value;

        /// <summary>
        /// Runs the mwatches unit's static constructor first, so unit-level state is set up before
        /// any TWatches is built.
        /// </summary>
        static TWatches()
        {
            RuntimeHelpers.RunClassConstructor(typeof(mwatches.Units.mwatches).TypeHandle);
        }
        public TWatches(Component AOwner)
            : base(AOwner)
        {
        }
        [TIdentifier("CreateNew")]
        public TWatches(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(Elrevia.Vcl.apq))] Elrevia.Vcl.apq Reserved)
            : base(AOwner, Dummy, Reserved)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TForm.po
        {
            public static TWatches.MetaClass Instance;
            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(TWatches).TypeHandle;
                this.FClassParent = TForm.po.bqa;
            }
            /// <summary>
            /// Instance is assigned before the TWatches static constructor is forced, so touching
            /// this metaclass also initializes the form class and, through it, the mwatches unit.
            /// </summary>
            static MetaClass()
            {
                TWatches.MetaClass.Instance = new TWatches.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TWatches).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object obj = new TWatches(AOwner);
                return obj;
            }
            public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(Elrevia.Vcl.apq))] Elrevia.Vcl.apq Reserved)
            {
                object obj = new TWatches(AOwner, Dummy, Reserved);
                return obj;
            }
        }

        public void FormClose(object Sender, ref TCloseAction Action)
        {
            // A docked form is given caNone, which cancels the close; an undocked form closes with
            // whatever action was passed in.
            if (this.HostDockSite != null)
            {
                Action = TCloseAction.caNone;
            }
        }

        public void FormResize(object Sender)
        {
            this.Variable.Width = this.ClientWidth / 2;
        }

        public void ValueChanging(object Sender, TListItem Item, TItemChange Change, ref bool AllowChange)
        {
            if (Item.SubItems.Count != 0)
            {
                // WStrCmp returns 0 on equal text, so the edit is refused only when the first
                // subitem is exactly "VARNOT"; items without subitems keep the incoming
                // AllowChange.
                AllowChange = Elrevia.Delphi.Units.System.WStrCmp(Item.SubItems.get_Strings(0), "VARNOT") != 0;
            }
        }

        public void VariableKeyUp(object Sender, ref ushort Key, TShiftState Shift)
        {
            if ((object)this.Variable.Selected != null && Key == 46)
            {
                mui.Units.mui.VarWatches.Delete(mui.Units.mui.VarWatches.IndexOf(this.Variable.Selected.Caption));
                mui.Units.mui.ui.RefreshWatches();
            }
        }

        public void ValueChange(object Sender, TListItem Item, TItemChange Change)
        {
            // The count check makes sure Variable has a row at this index. Variables holds each
            // name followed by its value, so with ["x","5"] and row 0 captioned "x", typing 7
            // stores "7" at index 1.
            if (this.Variable.Items.Count >= Item.Index + 1 && mscriptexec.Units.mscriptexec.Variables.IndexOf(this.Variable.Items[Item.Index].Caption) != -1)
            {
                mscriptexec.Units.mscriptexec.Variables.set_Strings(mscriptexec.Units.mscriptexec.Variables.IndexOf(this.Variable.Items[Item.Index].Caption) + 1, Item.Caption);
            }
        }
    }
}
