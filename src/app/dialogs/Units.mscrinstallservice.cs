namespace mscrinstallservice.Units
{
    /// <summary>
    /// Unit class of mscrinstallservice: holds the install service dialog that the main form fills and reads.
    /// </summary>
    public class mscrinstallservice
    {
        public static TscrService scrService;
    }
}
