namespace Lanvitro.Common
{
    // Progress of the pay run refresh, written by the worker before each ReportProgress and read
    // by the form.
    public class ProgressReporter
    {
        private static readonly ProgressReporter mInstance = new ProgressReporter();

        public volatile int currentItemIndex;   // 1-based
        public volatile int TotalItems;
        public volatile int CurrentItem;        // the KeyPay pay run id

        private ProgressReporter()
        {
        }

        public static ProgressReporter Instance
        {
            get { return mInstance; }
        }
    }
}
