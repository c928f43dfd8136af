/*
 * Defines three enums for an updater: the events it handles, the kinds of item it can update, and
 * the numbered stages of its state.
 */
using System.Windows.Forms;

namespace pellelia
{
    public enum UpdaterEvent
    {
        LeftBtnClick,
        RightBtnClick,
        GetUpdateInfoCompleted,
        InstallCompleted,
        Close,
        CriticalUpdate,
        NormalUpdate,
        NetworkDisconnected
    }

    public enum UpdateItemType
    {
        AlririoPortal = 0,
        AlririoPhoto = 1,
        AlririoMedia = 2,
        AlririoDocs = 3,
        AlririoRemoteFile = 4,
        AlririoVideoPlayer = 5,
        Wireless = 6,
        /// <summary>
        /// Empty takes the next value after the last real item, so the item kinds run from 0 to 6.
        /// </summary>
        Empty = 7
    }

    public enum UpdaterState
    {
        /// <summary>
        /// Each state has a fixed value from 0 to 5.
        /// </summary>
        Waiting = 0,
        ProductInfo = 1,
        EULA = 2,
        Installing = 3,
        Downloading = 4,
        Finish = 5
    }
}
