// Class records (TX.MetaClass.Instance, as the program's CreateForm list names them) of the
// windows whose copy has none; see src/app/dialogs/DialogClass.cs.

namespace mnewproject
{
    public partial class TNewProject
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TNewProject> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mwizard
{
    public partial class TWizard
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TWizard> { public static new MetaClass Instance = new MetaClass(); }
    }
}
