using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Web.Script.Serialization;
using DPTAgent.DataModel;

namespace pellelia
{
    public partial class SettingsForm
    {
        /// <summary>
        /// The document, now closed, gets from the cloud what it could not get while open.
        /// </summary>
        private unsafe void DocSaveAndGoPendingCopybackAsync(object sender, DoWorkEventArgs e)
        {
            SharedBuffer response = new SharedBuffer();
            CcdManager.Instance.DocSaveAndGo_PendingCopyback((string)e.Argument, "", &response);
        }
    }

    public partial class TrayIcon
    {
        /// <summary>
        /// A change in a PicStream dataset shows the syncing icon until each changed one has
        /// completed its sync.
        /// </summary>
        private void DatasetContentChange(DatasetContentChangeData data)
        {
            if (IsIgnoreDataset((int)data.datasetId))
                return;
            mCheckSync.WaitOne();
            if (!mSyncDatasetId.Contains(data.datasetId))
                mSyncDatasetId.Add(data.datasetId);
            mCheckSync.ReleaseMutex();
            SetIconByStatus(StatusIcon.Uploading);
        }

        private void DatasetSyncComplete(DatasetSyncCompleteData data)
        {
            mCheckSync.WaitOne();
            bool done = mSyncDatasetId.Remove(data.datasetId) && mSyncDatasetId.Count == 0;
            mCheckSync.ReleaseMutex();
            if (done)
                SetIconByStatus(StatusIcon.Connected);
        }

        /// <summary>
        /// For an opened document in conflict: it joins the conflict window (made the first time,
        /// shown from the balloon) and its path is the result, for the balloon.
        /// </summary>
        private unsafe void DocsConflictProcessAsync(object sender, DoWorkEventArgs e)
        {
            string filepath = (string)e.Argument;
            string componentId = null;
            // the std::string the answer comes in: its one field points to the text
            IntPtr text = IntPtr.Zero;
            bool conflict = FileConflictForm.CheckIfConflict(filepath, ref componentId, (std.basic_string<char>*)&text);
            string response = Marshal.PtrToStringUni(text);
            Marshal.FreeHGlobal(text);
            if (!conflict)
                return;
            if (mFileConflictForm == null)
            {
                mFileConflictForm = new FileConflictForm();
                mFileConflictForm.ClickCloseEvent += OnFileConflictFormClose;
                mFileConflictDialog = new TranslucentDialog(mFileConflictForm);
            }
            mFileConflictForm.AddConflictFile(filepath, componentId, response);
            mLastShowComponentId = componentId;
            e.Result = filepath;
        }
    }

    public partial class FileConflictForm
    {
        /// <summary>
        /// The component id of the cloud's document of that name; null when there is none.
        /// </summary>
        private static unsafe string GetComponentIdFromAllList(string key)
        {
            SharedBuffer response = new SharedBuffer();
            if (CcdManager.Instance.DocSaveAndGo_GetAllDocumentList(CcdManager.Instance.UserID, &response) < 0)
                return null;
            foreach (ConflictItemContent doc in new JavaScriptSerializer().Deserialize<List<ConflictItemContent>>(Encoding.UTF8.GetString(response.Take())))
                if (doc.name == key)
                    return doc.componentId;
            return null;
        }

        /// <summary>
        /// Whether the document's revisions are in conflict; response gets the list of them.
        /// </summary>
        private static unsafe bool DoCheckConflict(string key, string componentId, std.basic_string<char>* response)
        {
            SharedBuffer revisions = new SharedBuffer();
            int status = CcdManager.Instance.DocSaveAndGo_CheckDocumentConflict(key, componentId, &revisions);
            *(IntPtr*)response = Marshal.StringToHGlobalUni(Encoding.UTF8.GetString(revisions.Take()));
            return status == 1;
        }

        /// <summary>
        /// Lists the selected document's revisions from the response, then downloads their previews.
        /// </summary>
        private void GetConflictFileList(string filePath, string componentId, string response)
        {
            foreach (ConflictItemContent item in new JavaScriptSerializer().Deserialize<List<ConflictItemContent>>(response))
                cp_ItemPanel.Add(item);
            cp_ItemPanel.StartToDownload();
        }
    }
}
