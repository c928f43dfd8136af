namespace DPTAgent.DataModel
{
	/// <summary>
	/// The CCD's software-update progress event, raised through CcdManager.OnSWUpdateEvent.
	/// </summary>
	public class SWUpdateProgressEvent
	{
	};

	/// <summary>
	/// The CCD's storage-node type change, raised through CcdManager.OnStorageNodeChangeEvent.
	/// </summary>
	public class StorageNodeTypeChangeEvent
	{
	};
}
