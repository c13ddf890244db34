using System;

namespace Lanvitro.Common
{
    // The current user's permission flags, shared by every form. Flag 56: write the security
    // log; flag 221: may remove a pay run's ledger transactions.
    public class UserPermissions
    {
        private const int ciFlagCount = 1000;

        private static readonly UserPermissions mInstance = new UserPermissions();

        private readonly bool[] mabFlags = new bool[ciFlagCount];

        private UserPermissions()
        {
        }

        public static UserPermissions Instance
        {
            get { return mInstance; }
        }

        public bool[] UserPermissionsFlag
        {
            get { return mabFlags; }
        }

        // Reloads the flags in place from the host's UserPermissions table (one row per granted
        // flag); all flags are false when the user has none or the table cannot be read.
        public void LoadUserPermissions(string psUserId, int piCompanyNumber)
        {
            lock (mabFlags)
            {
                Array.Clear(mabFlags, 0, mabFlags.Length);
                try
                {
                    using (var oConnection = ServiceDb.Open(DatabaseTypeEnum.Taskmaster))
                    using (var oCommand = ServiceDb.Command(oConnection,
                               "SELECT FlagNo FROM UserPermissions WHERE UserID = @UserID", "@UserID", psUserId ?? ""))
                    using (var oReader = oCommand.ExecuteReader())
                    {
                        while (oReader.Read())
                        {
                            int iFlag = oReader.GetInt32(0);
                            if (iFlag >= 0 && iFlag < mabFlags.Length)
                            {
                                mabFlags[iFlag] = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    DataHandler.ReportError("UserPermissions.LoadUserPermissions", ex);
                }
            }
        }
    }
}
