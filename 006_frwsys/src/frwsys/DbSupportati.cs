/*
 * Lists the database engines the framework names as supported.
 */
namespace frwsys
{
    public enum DbSupportati
    {
        sqlserver,
        oracle,
        mysql,
        sqlite
    }
}
