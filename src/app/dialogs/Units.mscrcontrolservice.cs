namespace mscrcontrolservice.Units
{
    /// <summary>
    /// Unit class of mscrcontrolservice: holds the service control dialog that the main form fills and reads.
    /// </summary>
    public class mscrcontrolservice
    {
        public static TscrControlService scrControlService;
    }
}
