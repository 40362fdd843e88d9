namespace mscrgetcomponent.Units
{
    /// <summary>
    /// Unit class of mscrgetcomponent: holds the get component dialog that the main form fills and reads.
    /// </summary>
    public class mscrgetcomponent
    {
        public static TscrGetComponent scrGetComponent;
    }
}
