namespace mscrinstallfiles.Units
{
    /// <summary>
    /// Unit class of mscrinstallfiles: holds the install files dialog that the main form fills and reads.
    /// </summary>
    public class mscrinstallfiles
    {
        public static TscrInstallFiles scrInstallFiles;
    }
}
