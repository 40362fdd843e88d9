namespace mscrgetfolderlocation.Units
{
    /// <summary>
    /// Unit class of mscrgetfolderlocation: holds the get folder location dialog that the main form fills and reads.
    /// </summary>
    public class mscrgetfolderlocation
    {
        public static TScrGetFolderLocation ScrGetFolderLocation;
    }
}
