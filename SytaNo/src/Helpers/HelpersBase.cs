/*
 * Abstract base for the helpers that holds the user ID and company number derived helpers pass to
 * database calls; the protected fields and public properties read and write the same values.
 */
using System.Windows.Forms;
using Lanvitro.Common;
using Lanvitro.Taskmaster.RemotingClient;
using Lanvitro.Taskmaster.BusinessEntities;
using Lanvitro.Payroll.DataSets;
using Lanvitro.Transfer.DataSets;
using Lanvitro.Taskmaster.DataSets;
using Lanvitro.Security.RemotingClient;

namespace SytaNo.Helpers
{
    //This is the base class for all the helpers
    public abstract class HelpersBase
    {
        protected string msUserId;
        protected int miCompanyNumber;
        
        public string UserId
        {
            get { return msUserId; }
            set { msUserId = value; }
        }

        public int CompanyNumber
        {
            get { return miCompanyNumber; }
            set { miCompanyNumber = value; }
        }
    }
}
