using System;
using DPTAgent.DataModel;

public partial class AutoUpdateManager
{
    public void StartInstallProduct(AlririoCloudProductType type)
    {
        throw new NotImplementedException("[updater]");
    }

    private void OnUpdateProgress(SWUpdateProgressEvent updateEvent)
    {
        throw new NotImplementedException("[updater]");
    }
}

namespace AutoUpdate
{
    public partial class AutoUpdateManager
    {
        private void StartDownload(string productType)
        {
            throw new NotImplementedException("[updater]");
        }

        private void StartInstallProduct(string productType)
        {
            throw new NotImplementedException("[updater]");
        }
    }
}
