// Class record of TscrService (waits for TPageControl); see DialogClass.cs.

namespace mscrinstallservice
{
    public partial class TscrService
    {
        public class MetaClass : Elrevia.App.Dialogs.DialogClass<TscrService> { public static new MetaClass Instance = new MetaClass(); }
    }
}
