/*
 * TPage is a hidden, client-aligned control that is transparent to mouse hits at run time and
 * outlined with a dashed rectangle at design time. During streaming it adds itself to a parent
 * TNotebook's FPageList. TPageMetaclass keeps a shared instance in box that builds new pages from
 * an owner. The accessor pairs pass straight to the inherited members, and the stored_ methods
 * keep Height, Width, TabOrder and Visible out of the stream.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.ExtCtrls
{
    public class TPage : TCustomControl
    {
        [MessageMethod(132)]
        public virtual void WMNCHitTest(ref TWMPosition Message)
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == (TComponentState)0)
            {
                // Outside design time a hit-test result of -1 is returned so that mouse hits are
                // not handled by the page; at design time the inherited handling runs so the page
                // can still be picked.
                Message.Result = -1;
                return;
            }
            base.WMNCHitTest(ref Message);
        }

        protected internal override void ReadState(TReader Reader)
        {
            // A page is added to the notebook's list only when its stream parent is a TNotebook,
            // and this happens before base.ReadState reads the page's own properties.
            if ((Reader.Parent) is TNotebook)
            {
                (Reader.Parent as TNotebook).FPageList.Add(this);
            }
            base.ReadState(Reader);
        }

        protected internal override void Paint()
        {
            base.Paint();
            // The dashed outline appears only in the designer, after the inherited painting. The
            // clear brush keeps that painting visible inside the rectangle.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != (TComponentState)0)
            {
                TCanvas tcanvas = Canvas;
                tcanvas.Pen.Style = TPenStyle.psDash;
                tcanvas.Brush.Style = TBrushStyle.bsClear;
                tcanvas.Rectangle(0, 0, Width, Height);
            }
        }

        public TPage(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // A new page starts hidden and fills its parent. Its control style is converted to
            // another set layout, given the extra flags and converted back.
            Visible = false;
            ControlStyle = (TControlStyle)(uint)Elrevia.Delphi.System.Unit.ConvertSet(Elrevia.Delphi.System.Unit.ConvertSet((uint)ControlStyle, 8, 0, 4, 0) | 263169ul, 4, 0, 8, 0);
            Align = TAlign.alClient;
        }

        static TPage()
        {
            // Forces the Unit class constructor to run before any TPage is used.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class TPageMetaclass : TCustomControl.kk
        {
            public static TPage.TPageMetaclass box;

            static TPageMetaclass()
            {
                // box is assigned before TPage's class constructor is run, so it is already set
                // when that constructor executes.
                box = new TPage.TPageMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TPage).TypeHandle);
            }

            public TPageMetaclass()
            {
                FInstanceTypeHandle = typeof(TPage).TypeHandle;
                FClassParent = TCustomControl.kk.bby;
            }

            /// <summary>
            /// Called through the metaclass to construct a TPage for the given owner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TPage(AOwner);
            }
        }

        [return: TCaption]
        public new string get_Caption()
        {
            return base.Caption;
        }

        public new void set_Caption([TCaption] string Value)
        {
            base.Caption = Value;
        }

        /// <summary>
        /// Only Caption keeps the inherited storage rule. The stored_ methods below return false,
        /// so those values are not written when the page is saved.
        /// </summary>
        public new bool stored_Caption()
        {
            return base.stored_Caption();
        }

        public new int get_Height()
        {
            return base.Height;
        }

        public new void set_Height(int Value)
        {
            base.Height = Value;
        }

        public new bool stored_Height()
        {
            return false;
        }

        public new TTabOrder get_TabOrder()
        {
            return base.TabOrder;
        }

        public new void set_TabOrder(TTabOrder Value)
        {
            base.TabOrder = Value;
        }

        public new bool stored_TabOrder()
        {
            return false;
        }

        public new bool get_Visible()
        {
            return base.Visible;
        }

        public new void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public new bool stored_Visible()
        {
            return false;
        }

        public new int get_Width()
        {
            return base.Width;
        }

        public new void set_Width(int Value)
        {
            base.Width = Value;
        }

        public new bool stored_Width()
        {
            return false;
        }

        /// <summary>
        /// Synchronized instance methods lock on the page itself, so this accessor and the event
        /// add and remove below cannot run at the same time on one page.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TAlignInsertBeforeEvent get_OnAlignInsertBefore()
        {
            return base.get_OnAlignInsertBefore();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value)
        {
            base.set_OnAlignInsertBefore(Value);
        }

        public new event TAlignInsertBeforeEvent OnAlignInsertBefore
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnAlignInsertBefore += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnAlignInsertBefore -= value;
            }
        }

        /// <summary>
        /// Locks the page in the same way as the OnAlignInsertBefore members, then forwards to the
        /// inherited handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TAlignPositionEvent get_OnAlignPosition()
        {
            return base.get_OnAlignPosition();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnAlignPosition(TAlignPositionEvent Value)
        {
            base.set_OnAlignPosition(Value);
        }

        public new event TAlignPositionEvent OnAlignPosition
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnAlignPosition += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnAlignPosition -= value;
            }
        }
    }
}
