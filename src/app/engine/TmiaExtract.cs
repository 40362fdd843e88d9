using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace uRetryExtract
{
    /// <summary>
    /// Retry dialog after a failed extraction of downloaded media: Download (delete the archive
    /// and fetch a fresh copy) or Extract (try the existing archive again); Cancel ends setup.
    /// </summary>
    [TUnitName("uRetryExtract")]
    public class TmiaExtract : TForm
    {
        public TLabel Label1;
        public TLabel Label4;
        public TBitBtn BitBtn1;
        public TBitBtn BitBtn2;
        public TRadioButton Download;
        public TRadioButton Extract;

        public void FormShow(object Sender)
        {
            this.Caption = uTrans.Units.uTrans.dlg10;
            this.Label1.Caption = uTrans.Units.uTrans.dlg11;
            this.Download.Caption = uTrans.Units.uTrans.dlg12;
            this.Extract.Caption = uTrans.Units.uTrans.dlg13;
            this.Label4.Caption = uTrans.Units.uTrans.dlg14;
            this.BitBtn1.Caption = uTrans.Units.uTrans.dlg15;
            this.BitBtn2.Caption = uTrans.Units.uTrans.dlg16;
        }
        static TmiaExtract()
        {
            RuntimeHelpers.RunClassConstructor(typeof(uRetryExtract.Units.uRetryExtract).TypeHandle);
        }
        public TmiaExtract(Component AOwner)
            : base(AOwner)
        {
        }
        [TIdentifier("CreateNew")]
        public TmiaExtract(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(Elrevia.Vcl.apq))] Elrevia.Vcl.apq Reserved)
            : base(AOwner, Dummy, Reserved)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : TForm.po
        {
            public static TmiaExtract.MetaClass Instance;
            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(TmiaExtract).TypeHandle;
                this.FClassParent = TForm.po.bqa;
            }
            static MetaClass()
            {
                TmiaExtract.MetaClass.Instance = new TmiaExtract.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TmiaExtract).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object obj = new TmiaExtract(AOwner);
                return obj;
            }
            public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(Elrevia.Vcl.apq))] Elrevia.Vcl.apq Reserved)
            {
                object obj = new TmiaExtract(AOwner, Dummy, Reserved);
                return obj;
            }
        }
    }
}
