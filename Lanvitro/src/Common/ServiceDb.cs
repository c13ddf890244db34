using System;
using MySqlConnector;

namespace Lanvitro.Common
{
    // Parameterised commands on the host's tables for the services in this namespace.
    // Arguments come in pairs: parameter name, value (null is stored as NULL).
    internal static class ServiceDb
    {
        internal static MySqlConnection Open(DatabaseTypeEnum peDatabaseType)
        {
            MySqlConnection oConnection = new MySqlConnection(DataHandler.GetConnectionString(peDatabaseType));
            oConnection.Open();
            return oConnection;
        }

        internal static MySqlCommand Command(MySqlConnection pConnection, string psSql, params object[] paArgs)
        {
            MySqlCommand oCommand = new MySqlCommand(psSql, pConnection);
            for (int i = 0; i + 1 < paArgs.Length; i += 2)
            {
                oCommand.Parameters.AddWithValue((string)paArgs[i], paArgs[i + 1] ?? DBNull.Value);
            }
            return oCommand;
        }

        internal static int Execute(DatabaseTypeEnum peDatabaseType, string psSql, params object[] paArgs)
        {
            using (MySqlConnection oConnection = Open(peDatabaseType))
            using (MySqlCommand oCommand = Command(oConnection, psSql, paArgs))
            {
                return oCommand.ExecuteNonQuery();
            }
        }

        // The first column of the first row, or null when there is none or it is NULL.
        internal static object Scalar(DatabaseTypeEnum peDatabaseType, string psSql, params object[] paArgs)
        {
            using (MySqlConnection oConnection = Open(peDatabaseType))
            using (MySqlCommand oCommand = Command(oConnection, psSql, paArgs))
            {
                object oValue = oCommand.ExecuteScalar();
                return oValue == DBNull.Value ? null : oValue;
            }
        }
    }
}
