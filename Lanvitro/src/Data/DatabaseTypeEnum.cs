// Which of a company's databases a DataHandler opens. The INI's [Databases] section holds a
// connection string per member name; members not listed there use its Default entry.
public enum DatabaseTypeEnum
{
    SQL,
    SqlDataBase,
    AccessDataBase,
    DATA_ACCESS,
    KeyPayPayroll,
    TPMSPayroll,
    Taskmaster,
    TransEnt,
    Live,
    GL,
    ACTIVEJOBS,
    TRANSACTIONS
}

public static class DatabaseMethods
{
    // Every database here is served by MariaDB, never by an Access file.
    public static bool IsDatabaseAccess(DatabaseTypeEnum peDatabaseType, string psUserId, int piCompanyNumber)
    {
        return false;
    }
}
