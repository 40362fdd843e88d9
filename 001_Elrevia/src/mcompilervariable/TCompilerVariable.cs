/*
 * Collects one compiler variable name and its default value in a modal form, and refuses to close
 * with OK while either field contains an equals sign. Callers preload Variable and Default, call
 * ShowModal, and read both edits back when it returns mrOk.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mcompilervariable {
    [Elrevia.Delphi.TUnitName("mcompilervariable")]
    public class TCompilerVariable : TForm {
        public TLabel Label1;
        public TEdit Variable;
        public TLabel Label2;
        public TEdit Default;
        public TBitBtn BitBtn1;
        public TBitBtn BitBtn2;
        
        /* Event Handlers */
        public void FormShow(object Sender) {
            // Focus goes to the name field each time the form appears, not only on first show.
            Variable.SetFocus();
        }
        
        public void BitBtn1Click(object Sender) {
            // Setting ModalResult to mrOk closes the modal form; on rejection ModalResult is left
            // alone, so the form stays open with the entered text intact. Null text counts as
            // empty, so empty fields pass the check.
            if ((Variable.Text ?? "").IndexOf('=')<0 &&
                (Default.Text ?? "").IndexOf('=')<0)
                ModalResult = Controls.mrOk;
            else
                Forms.Application.MessageBox(
                    "The character \"=\" (equals sign) is not allowed inside variables or values.",
                    Forms.Application.Title,Windows.MB_ICONSTOP);
        }
        
        static TCompilerVariable() {
            // Runs the unit's class constructor before the form type is first used.
            RuntimeHelpers.RunClassConstructor(typeof(mcompilervariable.Units.mcompilervariable).TypeHandle);
        }
        
        public TCompilerVariable(Component AOwner) 
            : base(AOwner)  {
        }
        
        [Elrevia.Delphi.TIdentifier("CreateNew")]
        public TCompilerVariable(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(apq))] apq CreateStyle)
            : base(AOwner,Dummy,CreateStyle)  {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : po
        {
            public static MetaClass Instance;

            public MetaClass()
                : base()
            {
                // Metaclass record letting the VCL create TCompilerVariable through its virtual constructors.
                this.FInstanceTypeHandle = typeof(mcompilervariable.TCompilerVariable).TypeHandle;
                this.FClassParent = TForm.po.bqa;
            }
            
            static MetaClass()
            {
                // Creates the shared record, then forces the form's static constructor.
                Instance = new MetaClass();
                RuntimeHelpers.RunClassConstructor (typeof(mcompilervariable.TCompilerVariable).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object form = new TCompilerVariable(AOwner);
                return form;
            }
            
            public override object __n031d950c2947446590b0e203(Component AOwner, int Dummy, apq CreateStyle)
            {
                object form = new TCompilerVariable(AOwner, Dummy, CreateStyle);
                return form;
            }
        }
    }
}
