namespace mscrcheckfileversion.Units
{
    /// <summary>
    /// Unit class of mscrcheckfileversion: holds the check file version dialog that the main form fills and reads.
    /// </summary>
    public class mscrcheckfileversion
    {
        public static TscrCheckFileVersion scrCheckFileVersion;
    }
}
