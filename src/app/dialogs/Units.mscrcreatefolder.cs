namespace mscrcreatefolder.Units
{
    /// <summary>
    /// Unit class of mscrcreatefolder: holds the create folder dialog that the main form fills and reads.
    /// </summary>
    public class mscrcreatefolder
    {
        public static TscrCreateFolder scrCreateFolder;
    }
}
