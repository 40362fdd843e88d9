using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;

namespace Elrevia.App.Dialogs
{
    /// <summary>
    /// Class record of a form whose copy has none, or that the project wrote: the program's
    /// CreateForm list names each as <c>TX.MetaClass.Instance</c>. Create builds the form through
    /// its (AOwner) constructor, which reads the form's layout.
    /// </summary>
    public class DialogClass<T> : TForm.po where T : TForm
    {
        public DialogClass()
        {
            FInstanceTypeHandle = typeof(T).TypeHandle;
            FClassParent = TForm.po.bqa;
            RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
        }

        public override object __n44d8890f883820620ec58307(Component AOwner)
        {
            return Activator.CreateInstance(typeof(T), AOwner);
        }
    }
}

namespace mscrcontrolservice
{
    public partial class TscrControlService
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrControlService> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscreditinifile
{
    public partial class TscrEditIniFile
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrEditIniFile> { public static new MetaClass Instance = new MetaClass(); }
    }
}
