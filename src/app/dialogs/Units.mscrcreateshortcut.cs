namespace mscrcreateshortcut.Units
{
    /// <summary>
    /// Unit class of mscrcreateshortcut: holds the create shortcut dialog that the main form fills and reads.
    /// </summary>
    public class mscrcreateshortcut
    {
        public static TscrCreateShortcut scrCreateShortcut;
    }
}
