/*
 * Declares a delegate type that sets a named property of a control to a given value, for use
 * inside this form.
 */
using Lanvitro.Common;
using Lanvitro.Taskmaster.BusinessLogic;
using System.Windows.Forms;
using SytaNo.Helpers;
using Lanvitro.Transfer.Controllers;

namespace SytaNo.Presentation
{
    public partial class frmDBKeyPaySettings : Form
    {
        private delegate void SetControlPropertyThreadSafeDelegate(
        Control control,
        string propertyName,
        object propertyValue);
    }
}
