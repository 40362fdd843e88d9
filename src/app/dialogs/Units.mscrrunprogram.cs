namespace mscrrunprogram.Units
{
    /// <summary>
    /// Unit class of mscrrunprogram: holds the run program dialog that the main form fills and reads.
    /// </summary>
    public class mscrrunprogram
    {
        public static TscrRunProgram scrRunProgram;
    }
}
