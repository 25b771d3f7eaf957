/*
 * Exposes one process-wide database name as a static field that any caller can reassign.
 */
namespace Model
{
    public static class Settings
    {
        public static string SP_Database = "Zensatec";
    }
}
