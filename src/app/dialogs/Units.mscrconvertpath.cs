namespace mscrconvertpath.Units
{
    /// <summary>
    /// Unit class of mscrconvertpath: holds the convert path dialog that the main form fills and reads.
    /// </summary>
    public class mscrconvertpath
    {
        public static TscrConvertPath scrConvertPath;
    }
}
