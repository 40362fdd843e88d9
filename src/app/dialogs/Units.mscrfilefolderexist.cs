namespace mscrfilefolderexist.Units
{
    /// <summary>
    /// Unit class of mscrfilefolderexist: holds the file or folder exists dialog that the main form fills and reads.
    /// </summary>
    public class mscrfilefolderexist
    {
        public static TscrFileFolderExist scrFileFolderExist;
    }
}
