namespace mscreditinifile.Units
{
    /// <summary>
    /// Unit class of mscreditinifile: holds the edit INI file dialog that the main form fills and reads.
    /// </summary>
    public class mscreditinifile
    {
        public static TscrEditIniFile scrEditIniFile;
    }
}
