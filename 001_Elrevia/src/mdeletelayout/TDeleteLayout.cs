/*
 * Fills a list box with the *.mil files found in the executable's directory when the form is
 * shown, listing each by the name that ExtractFileNameOnly returns. A nested metaclass records the
 * form's type handle and builds new instances through either constructor.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mUtils.Units;
namespace mdeletelayout
{
    [TUnitName("mdeletelayout")]
    public partial class TDeleteLayout : TForm
    {
        public TListBox Layout;
        public TBitBtn BitBtn1;
        public TBitBtn BitBtn2;
        #region Event Handling Methods
        public void FormShow(System.Object Sender)
        {
            // Clearing first keeps a repeated showing from adding the same names twice.
            Layout.Items.Clear();
            TStringList Base0 = mUtils.Units.mUtils.FindAllFilesEx(mUtils.Units.mUtils.EXEDIR + "*.mil", false, false);
            for (int I = 1; I <= Base0.Count; ++I)
            {
                Layout.Items.Add(mUtils.Units.mUtils.ExtractFileNameOnly(Base0[I - 1]));
            }
            // The returned list is freed here once its names have been copied into the list box.
            Base0.Free();
            Layout.SetFocus();
        }
        #endregion
        public TDeleteLayout(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
        [TIdentifier("CreateNew")]
        public TDeleteLayout(System.ComponentModel.Component AOwner, int Dummy = 0, apq d = 0)
            : 
            base(AOwner, Dummy, d)
        {
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : TForm.po
        {
            /// <summary>
            /// A single shared instance is created when the type is first initialized.
            /// </summary>
            public static MetaClass Instance = new MetaClass();
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDeleteLayout).TypeHandle;
                FClassParent = TForm.po.bqa;
            }
            /// <summary>
            /// These two overrides let code that holds only the metaclass create a TDeleteLayout,
            /// passing the arguments on to the matching constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TDeleteLayout(AOwner);
            }
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, int Dummy = 0, apq d = 0)
            {
                return new TDeleteLayout(AOwner, Dummy, d);
            }
        }
    }
}
