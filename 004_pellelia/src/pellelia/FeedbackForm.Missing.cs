using System;

namespace pellelia
{
    public partial class FeedbackForm
    {
        private void zipAlririoCloud_CCD_LogFiles()
        {
            throw new NotImplementedException("[feedback-help]");
        }

        private bool uploadLogFile(string service_url, string file_path, long userId, string description, bool zipped)
        {
            throw new NotImplementedException("[feedback-help]");
        }
    }
}
