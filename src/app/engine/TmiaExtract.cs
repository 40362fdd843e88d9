using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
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
    }
}
