/*
 * Declares enums for choosing a database kind, a registry root hive and an interface target; the
 * code here only declares them.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace ZalvoviaConnector.Classes
{
    public enum DatabaseType
    {
        Access,
        MSSQL
    }

    public enum RegMainKey
    {
        CLASSES_ROOT,
        CURRENT_USER,
        LOCAL_MACHINE,
        USERS,
        CURRENT_CONFIG
    }

    public enum TPInterfaceType
    {
        Zalvovia,
        Pastel,
        Evolution
    }
}
