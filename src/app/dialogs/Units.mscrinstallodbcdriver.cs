namespace mscrinstallodbcdriver.Units
{
    /// <summary>
    /// Unit class of mscrinstallodbcdriver: holds the install ODBC driver dialog that the main form fills and reads.
    /// </summary>
    public class mscrinstallodbcdriver
    {
        public static TscrInstallODBCDriver scrInstallODBCDriver;
    }
}
