namespace mscrsetcomponent.Units
{
    /// <summary>
    /// Unit class of mscrsetcomponent: holds the set component dialog that the main form fills and reads.
    /// </summary>
    public class mscrsetcomponent
    {
        public static TscrSetComponent scrSetComponent;
    }
}
