// Class records (TX.MetaClass.Instance) of the script-command dialogs that wait for mui.Units.mui / the [A2] unit classes; see DialogClass.cs.

namespace mscrgetinifile
{
    public partial class TscrGetINI
    {
        /// <summary>
        /// Each dialog's class record is a nested MetaClass deriving from DialogClass&lt;T&gt;,
        /// closed over its own enclosing dialog type. The static Instance is created when MetaClass
        /// is first used and hides the base's Instance through new. So
        /// TscrGetINI.MetaClass.Instance is typed as this MetaClass and is the one object used for
        /// this dialog.
        /// </summary>
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrGetINI> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrreadtext
{
    public partial class TscrReadText
    {
        /// <summary>
        /// Same pattern for TscrReadText. The field initializer runs once per type, so the object
        /// is never replaced unless code assigns the public field.
        /// </summary>
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrReadText> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrwritetext
{
    public partial class TscrWriteText
    {
        /// <summary>
        /// The generic argument must be the enclosing dialog class; naming another dialog there
        /// would make this record describe that dialog instead.
        /// </summary>
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrWriteText> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrmathematics
{
    public partial class TscrMathematics
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrMathematics> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrwebmediablock
{
    public partial class TscrWebMediaBlock
    {
        /// <summary>
        /// Instance is public and not readonly, so any assignment replaces the record for every
        /// later reader.
        /// </summary>
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrWebMediaBlock> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrcreateshortcut
{
    public partial class TscrCreateShortcut
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrCreateShortcut> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrfilefolderexist
{
    public partial class TscrFileFolderExist
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrFileFolderExist> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrinstallfiles
{
    public partial class TscrInstallFiles
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrInstallFiles> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrrunprogram
{
    public partial class TscrRunProgram
    {
        /// <summary>
        /// Each Instance is created in its own type's static initializer, so touching one record
        /// never creates the others.
        /// </summary>
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrRunProgram> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrreadregistry
{
    public partial class TscrReadRegistry
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrReadRegistry> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrwriteregistry
{
    public partial class TscrWriteRegistry
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrWriteRegistry> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrdeletefiles
{
    public partial class TscrDeleteFiles
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrDeleteFiles> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrlocalfiles
{
    public partial class TscrLocalFiles
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrLocalFiles> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrlabel
{
    public partial class TscrLabel
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrLabel> { public static new MetaClass Instance = new MetaClass(); }
    }
}

namespace mscrgotolabel
{
    public partial class TscrGoToLabel
    {
        /// <summary>
        /// As with every record here, the generic argument and the enclosing partial class must
        /// name the same dialog type.
        /// </summary>
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrGoToLabel> { public static new MetaClass Instance = new MetaClass(); }
    }
}
