using System;
using System.ComponentModel;
using DPTAgent.DataModel;

namespace pellelia
{
    public partial class SettingsForm
    {
        private void DocSaveAndGoPendingCopybackAsync(object sender, DoWorkEventArgs e)
        {
            throw new NotImplementedException("[docs]");
        }
    }

    public partial class TrayIcon
    {
        private void DatasetContentChange(DatasetContentChangeData data)
        {
            throw new NotImplementedException("[docs]");
        }

        private void DatasetSyncComplete(DatasetSyncCompleteData data)
        {
            throw new NotImplementedException("[docs]");
        }

        private void DocsConflictProcessAsync(object sender, DoWorkEventArgs e)
        {
            throw new NotImplementedException("[docs]");
        }
    }

    public partial class FileConflictForm
    {
        private static string GetComponentIdFromAllList(string key)
        {
            throw new NotImplementedException("[docs]");
        }

        private static unsafe bool DoCheckConflict(string key, string componentId, std.basic_string<char>* response)
        {
            throw new NotImplementedException("[docs]");
        }

        private void GetConflictFileList(string filePath, string componentId, string response)
        {
            throw new NotImplementedException("[docs]");
        }
    }
}
