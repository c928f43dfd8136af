/*
 * Declares plain data carriers for device, document-engine, dataset, update and document-move,
 * delete and download payloads. Every class holds only public fields, and none has behaviour
 * beyond one constructor.
 */
using System;

namespace DPTAgent.DataModel
{
	public class DeviceConnectionChangeData
	{
		public long deviceID;
		public long   StanbySince;
		public int    State;
	};

	public class DeviceInfoChangeData
	{
		public long   deviceId;
		public string deviceName;
		public int    type;
	};

	public class DocsEngineStateChangeData
	{
		public bool engineStarted;
	};

	public class DatasetContentChangeData
	{
		public long datasetId;
	};

	public class DatasetSyncCompleteData
	{
		public long datasetId;
	};

	public class UpdateInfo
	{
		public long   UpdateType;
		public string AppVersion;
		public string CCDVersion;
		public string ChangeLog;
		/// <summary>
		/// The only unsigned 64-bit field here, so the size can never be negative.
		/// </summary>
		public UInt64 AppSize;
		public bool   AutoUpdateDisabled;
	}

	public class DownloadDocInput
	{
		public string name;
		public string componentId;
		public uint   revision;
		public string previewUri;
		/// <summary>
		/// Holds a stream reference only; this class neither creates nor disposes the stream.
		/// </summary>
		public System.IO.MemoryStream ms;
	};

	public class DeleteDocInput
	{
		public string path;
		public string componentId;
		public uint   revision;
	};

	public class MoveDocInput
	{
		public string oldPath;
		public string newPath;
		public string componentId;
		public uint   revision;
	};

	public class PendingCopybackInput
	{
		public string path;
		public string componentId;
	};

	public class DocSaveAndGoUploadRequest
	{
		/// <summary>
		/// Sets both paths in argument order, file first and thumbnail second, with no null check,
		/// so nulls are stored as given.
		/// </summary>
		public DocSaveAndGoUploadRequest(string fPath, string tPath)
		{
			filePath  = fPath;
			thumbPath = tPath;
		}
		public string filePath;
		public string thumbPath;
	};
}
