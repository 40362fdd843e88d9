namespace mscrgetsystemsettings.Units
{
    /// <summary>
    /// Unit class of mscrgetsystemsettings: holds the get system settings dialog that the main form fills and reads.
    /// </summary>
    public class mscrgetsystemsettings
    {
        public static TscrGetSystemSettings scrGetSystemSettings;
    }
}
