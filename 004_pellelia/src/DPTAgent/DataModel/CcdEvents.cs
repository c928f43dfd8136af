namespace DPTAgent.DataModel
{
	/// <summary>
	/// The CCD's software-update progress event, raised through CcdManager.OnSWUpdateEvent: the
	/// bytes of the package downloaded so far, and the download's state.
	/// </summary>
	public class SWUpdateProgressEvent
	{
		public SWUpdateState State;
		public ulong BytesDownloaded;
		public ulong TotalBytes;
	};

	public enum SWUpdateState
	{
		Downloading,
		Done,
		Failed,
		Cancelled
	};

	/// <summary>
	/// The CCD's storage-node type change, raised through CcdManager.OnStorageNodeChangeEvent.
	/// </summary>
	public class StorageNodeTypeChangeEvent
	{
	};
}
