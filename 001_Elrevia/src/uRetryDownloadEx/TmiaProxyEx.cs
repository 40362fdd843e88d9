/*
 * A dialog offers a choice between two radio buttons, Resume and NewCopy, alongside two bitmap
 * buttons. All visible text comes from uTrans when the form is shown, and it reuses the same title
 * string dlg2 as TmiaProxy. Its class and metaclass setup follows the same pattern as that form.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using uCopyMedia.Units;
using uRetryDownloadEx.Units;
using uTrans.Units;

namespace uRetryDownloadEx
{
    [TUnitName("uRetryDownloadEx")]
    public class TmiaProxyEx : TForm
    {
        public TLabel Label1;
        public TLabel Label4;
        public TImage Image2;
        public TBitBtn BitBtn1;
        public TBitBtn BitBtn2;
        public TRadioButton Resume;
        public TRadioButton NewCopy;
        public TImage Image3;
        public TLabel Label2;

        /// <summary>
        /// Captions are reassigned on every show. The radio buttons' checked state is not reset
        /// here.
        /// </summary>
        public void FormShow(object Sender)
        {
            this.Caption = uTrans.Units.uTrans.dlg2;
            this.Label1.Caption = uTrans.Units.uTrans.dlg19;
            this.Label2.Caption = uTrans.Units.uTrans.dlg20;
            this.Resume.Caption = uTrans.Units.uTrans.dlg21;
            this.NewCopy.Caption = uTrans.Units.uTrans.dlg22;
            this.Label4.Caption = uTrans.Units.uTrans.dlg23;
            this.BitBtn1.Caption = uTrans.Units.uTrans.dlg15;
            this.BitBtn2.Caption = uTrans.Units.uTrans.dlg16;
        }
        static TmiaProxyEx()
        {
            // Initializes the uRetryDownloadEx unit before the form class is used.
            RuntimeHelpers.RunClassConstructor(typeof(uRetryDownloadEx.Units.uRetryDownloadEx).TypeHandle);
        }
        public TmiaProxyEx(Component AOwner)
            : base(AOwner)
        {
        }
        [TIdentifier("CreateNew")]
        public TmiaProxyEx(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(Elrevia.Vcl.apq))] Elrevia.Vcl.apq Reserved)
            : base(AOwner, Dummy, Reserved)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TmiaProxyExMeta : TForm.po
        {
            public static TmiaProxyEx.TmiaProxyExMeta Instance;
            public TmiaProxyExMeta()
            {
                this.FInstanceTypeHandle = typeof(TmiaProxyEx).TypeHandle;
                this.FClassParent = TForm.po.bqa;
            }

            /// <summary>
            /// Assigning Instance before forcing the form's static constructor means the first use
            /// of the metaclass initializes the form and its unit as well.
            /// </summary>
            static TmiaProxyExMeta()
            {
                TmiaProxyEx.TmiaProxyExMeta.Instance = new TmiaProxyEx.TmiaProxyExMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TmiaProxyEx).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object obj = new TmiaProxyEx(AOwner);
                return obj;
            }

            public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(Elrevia.Vcl.apq))] Elrevia.Vcl.apq Reserved)
            {
                object obj = new TmiaProxyEx(AOwner, Dummy, Reserved);
                return obj;
            }
        }
    } 
}
