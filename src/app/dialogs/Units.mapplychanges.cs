namespace mapplychanges.Units
{
    /// <summary>
    /// Unit class of mapplychanges: holds the apply changes dialog that the main form fills and reads.
    /// </summary>
    public class mapplychanges
    {
        public static TscrApplyChanges scrApplyChanges;
    }
}
