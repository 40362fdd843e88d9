/*
 * A dialog collects proxy details in the Server, Port, User and Password edit boxes, which are
 * public fields. Its captions are not fixed in the form: FormShow copies them from uTrans text
 * each time the form is shown. The metaclass lets the form framework construct it through either
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using uCopyMedia.Units;
using uRetryDownload.Units;
using uTrans.Units;

namespace uRetryDownload
{
    [TUnitName("uRetryDownload")]
    public class TmiaProxy : TForm
    {
        public TBitBtn BitBtn1;
        public TBitBtn BitBtn2;
        public TImage Image1;
        public TLabel Label1;
        public TGroupBox GroupBox1;
        public TLabel Label2;
        public TEdit Server;
        public TLabel Label3;
        public TEdit Port;
        public TImage Image2;
        public TLabel Label4;
        public TLabel Label5;
        public TEdit User;
        public TLabel Label6;
        public TEdit Password;

        /// <summary>
        /// This runs on every show, so a change to the uTrans strings made before showing appears
        /// the next time the dialog opens. The images and the edit boxes' contents are left
        /// untouched.
        /// </summary>
        public void FormShow(object Sender)
        {
            this.Caption = uTrans.Units.uTrans.dlg2;
            this.Label1.Caption = uTrans.Units.uTrans.dlg3;
            this.GroupBox1.Caption = uTrans.Units.uTrans.dlg4;
            this.Label2.Caption = uTrans.Units.uTrans.dlg5;
            this.Label3.Caption = uTrans.Units.uTrans.dlg6;
            this.Label4.Caption = uTrans.Units.uTrans.dlg7;
            this.BitBtn1.Caption = uTrans.Units.uTrans.dlg8;
            this.BitBtn2.Caption = uTrans.Units.uTrans.dlg9;
            this.Label5.Caption = uTrans.Units.uTrans.dlg17;
            this.Label6.Caption = uTrans.Units.uTrans.dlg18;
        }


        static TmiaProxy()
        {
            // Forces the uRetryDownload unit's static constructor, so unit-level state is set up
            // before the first TmiaProxy exists.
            RuntimeHelpers.RunClassConstructor(typeof(uRetryDownload.Units.uRetryDownload).TypeHandle);
        }
        public TmiaProxy(Component AOwner)
            : base(AOwner)
        {
        }
        [TIdentifier("CreateNew")]
        public TmiaProxy(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(Elrevia.Vcl.apq))] Elrevia.Vcl.apq Reserved)
            : base(AOwner, Dummy, Reserved)
        {
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class TmiaProxyMeta : TForm.po
        {
            public static TmiaProxy.TmiaProxyMeta Instance;
            public TmiaProxyMeta()
            {
                this.FInstanceTypeHandle = typeof(TmiaProxy).TypeHandle;
                this.FClassParent = TForm.po.bqa;
            }

            /// <summary>
            /// Instance is created first and the form's static constructor is forced after it, so
            /// loading the metaclass also initializes the form class and its unit.
            /// </summary>
            static TmiaProxyMeta()
            {
                TmiaProxy.TmiaProxyMeta.Instance = new TmiaProxy.TmiaProxyMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TmiaProxy).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object obj = new TmiaProxy(AOwner);
                return obj;
            }

            public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(Elrevia.Vcl.apq))] Elrevia.Vcl.apq Reserved)
            {
                object obj = new TmiaProxy(AOwner, Dummy, Reserved);
                return obj;
            }
        }
    }
}
