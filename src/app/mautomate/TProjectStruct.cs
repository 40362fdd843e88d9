namespace mautomate
{
    /// <summary>
    /// The project settings record (Delphi record, so a value type): what the project file holds
    /// after its lists, in the order mautomate.FinalizeProject writes them and
    /// InitializeBuildContext / the main form's project reader read them back. BuildLayout is the
    /// media layout (0 uncompressed, 1 single file, 2 web); the ar* fields are the Add/Remove
    /// Programs entries; the a* fields are the Authenticode signing settings; Conditionals is the
    /// comma-separated list of compiler conditionals.
    /// </summary>
    public struct TProjectStruct
    {
        public bool BuildDebug;
        public int BuildLayout;
        public string CompressProfile;
        public bool BuildInFolder;
        public string BuildCustomFolder;
        public string Manufacturer;
        public string Name;
        public string Code;
        public string UpgradeCode;
        public string Version;
        public string Language;
        public string Title;
        public string Subject;
        public string Author;
        public string Comments;
        public string Revision;
        public string arPublisher;
        public string arContact;
        public string arHelp;
        public string arUpdates;
        public string arComments;
        public string OutputFile;
        public bool AutoIncrement;
        public bool aSign;
        public string aCertificate;
        public string aKey;
        public string aTimeStamp;
        public string aInfo;
        public string Conditionals;
    }
}
