/*
 * Holds helpers for the same class: default settings, disposal of the native object, a
 * document-path check, revision-file creation, and the worker and completion handlers that turn
 * background document results into events.
 */
using System;

using System.ComponentModel;
using System.IO;

using System.Security.Cryptography;

using System.Text;

using System.Web;
using Microsoft.Win32;

using LocalDevice;

using System.Runtime.InteropServices;

public partial class CcdManager
{
    private void SetDefaults()
    {
        mLanguage = "English";

        mUserName = "";
        mShowNotify = true;
    }

    private unsafe void ReleaseNative()
    {
        CcdManagerNative* ptr;
        ptr = mNative;
        // The pointer is cleared after destruction, so a second Dispose does nothing.
        if (ptr != null)
        {
            CcdManagerNative.__dtor_CcdManagerNative(ptr);
            mNative = null;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Native memory is released only on the disposing path; a call with false does nothing.
    /// </summary>
    protected virtual void Dispose(Boolean disposing)
    {
        if (disposing)
        {
            ReleaseNative();
        }
    }

    #region Doc Update Utility
    private Boolean DocSaveAndGo_IsInHiddenDir(string path)
    {
        // Builds "<LocalApplicationData>\Doc SnG\" and tests the path prefix with a case- and
        // culture-sensitive comparison; because of the trailing backslash, the folder path itself
        // without one does not match.
        string docs_path = string.Format(@"{0}\Doc SnG\", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
        return path.StartsWith(docs_path);
    }

    /// <summary>
    /// Opening in append mode creates the file if it is absent; the UTF-16 byte order mark is
    /// written only when the file is empty, so existing contents stay unchanged.
    /// </summary>
    private void DocSaveAndGo_CreateRevisionTableUnicodeFormat(string filePath)
    {
        //Force to create revision table
        (new StreamWriter(filePath, true, Encoding.Unicode)).Close();
    }

    #endregion Doc Update Utility

    #region Thumbnail Utility

    private void DownloadThumbnailAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        DownloadDocInput docInfo = e.Result as DownloadDocInput;

        if (OnDownloadThumbnailEvent != null)
        {
            // The error argument is always 0 here.
            OnDownloadThumbnailEvent(docInfo.ms, docInfo.name, docInfo.revision, 0);
        }
    }

    #endregion Thumbnail Utility


    #region Delete and Move Utility

    private unsafe void DeleteDocumentAsync(object sender, DoWorkEventArgs e)
    {
        DeleteDocInput dataInput = e.Argument as DeleteDocInput;

        System.IntPtr ptr;
        ptr = Marshal.StringToHGlobalUni(dataInput.path);
        char* lpath = (char*)ptr.ToPointer();
        ptr = Marshal.StringToHGlobalUni(dataInput.componentId);
        char* path_com_id = (char*)ptr.ToPointer();
        // The numeric revision is passed as text, e.g. 7 becomes "7".
        ptr = Marshal.StringToHGlobalUni(dataInput.revision.ToString());
        char* path_revision = (char*)ptr.ToPointer();

        long playerId = CcdManagerNative.getPlayerID(mNative);

        int res = CcdManagerNative.DocSaveAndGo_DeleteDocument(mNative, playerId, lpath, path_com_id, path_revision);

        IntPtr p = new IntPtr((void*)lpath);
        Marshal.FreeHGlobal(p);
        IntPtr p_id = new IntPtr((void*)path_com_id);
        Marshal.FreeHGlobal(p_id);
        IntPtr p_pr = new IntPtr((void*)path_revision);
        Marshal.FreeHGlobal(p_pr);

        e.Result = res;
        Logger.Instance.WriteLine("DSG DeleteDocumentAsync result:" + res);
    }

    private void DeleteDocumentAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // The worker stores an int in Result; if the worker threw, reading Result rethrows that
        // error here.
        int status = (int)e.Result;

        if (OnDSGDeleteFinishedEvent != null)
        {
            OnDSGDeleteFinishedEvent(status);
        }
    }

    private void MoveDocumentAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        int status = (int)e.Result;

        if (OnDSGMoveFinishedEvent != null)
        {
            OnDSGMoveFinishedEvent(status);
        }
    }

    #endregion Delete and Move Utility
}
