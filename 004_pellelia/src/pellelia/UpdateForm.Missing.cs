using System;
using DPTAgent.DataModel;

namespace pellelia
{
    public partial class UpdateForm
    {
        private bool CheckWirelessInstall(bool install)
        {
            throw new NotImplementedException("[updater]");
        }

        private void Install_DownloadProgress(SWUpdateProgressEvent updateEvent)
        {
            throw new NotImplementedException("[updater]");
        }
    }
}
