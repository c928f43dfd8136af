// Stands in for the storage-node and cloud-PC part of CcdManagerNative (see CcdManagerNative.cs):
// the account's storage nodes (this PC registers itself at sign-in; a cloud node is registered
// when the wizard configures it) and which of them is the cloud PC. The cloud's record of them is
// the file StorageNodes.txt in the SyncAgent folder, one node a line: user ID, device ID, and 1
// where the node is the cloud PC.
using System.Collections.Generic;
using System.IO;
using System.Linq;

public unsafe partial struct CcdManagerNative
{
    private static readonly string StorageNodesFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)
        + @"\AOP SDK\alririo infra\alririo\SyncAgent\StorageNodes.txt";

    /// <summary>The user's storage nodes: device ID, and whether it is the cloud PC.</summary>
    private static Dictionary<long, bool> StorageNodes(CcdManagerNative* self)
    {
        var nodes = new Dictionary<long, bool>();
        if (File.Exists(StorageNodesFile))
            foreach (string[] f in File.ReadAllLines(StorageNodesFile).Select(l => l.Split(' ')).Where(f => f[0] == Of(self).UserId.ToString()))
                nodes[long.Parse(f[1])] = f[2] == "1";
        return nodes;
    }

    private static int SaveStorageNodes(CcdManagerNative* self, Dictionary<long, bool> nodes)
    {
        string user = Of(self).UserId.ToString();
        var lines = File.Exists(StorageNodesFile) ? File.ReadAllLines(StorageNodesFile).Where(l => l.Split(' ')[0] != user).ToList() : new List<string>();
        lines.AddRange(nodes.Select(n => user + " " + n.Key + " " + (n.Value ? 1 : 0)));
        Directory.CreateDirectory(Path.GetDirectoryName(StorageNodesFile));
        File.WriteAllLines(StorageNodesFile, lines);
        return 0;
    }

    public static bool isRegisteredStorageNode(CcdManagerNative* self)
    {
        return StorageNodes(self).ContainsKey(Of(self).LocalDeviceId);
    }

    public static int setStorageNode(CcdManagerNative* self)
    {
        var nodes = StorageNodes(self);
        if (!nodes.ContainsKey(Of(self).LocalDeviceId))
            nodes[Of(self).LocalDeviceId] = false;
        return SaveStorageNodes(self, nodes);
    }

    public static int removeStorageNode(CcdManagerNative* self, ulong deviceId)
    {
        var nodes = StorageNodes(self);
        return nodes.Remove((long)deviceId) ? SaveStorageNodes(self, nodes) : -1;
    }

    public static int removeStorageNode(CcdManagerNative* self)
    {
        return removeStorageNode(self, (ulong)Of(self).LocalDeviceId);
    }

    public static bool isStorageNode(CcdManagerNative* self, ulong cloudNodeId)
    {
        return StorageNodes(self).ContainsKey((long)cloudNodeId);
    }

    public static int setPSNEnabled(CcdManagerNative* self, bool enable, ulong deviceId)
    {
        var nodes = StorageNodes(self);
        nodes[(long)deviceId] = enable;
        return SaveStorageNodes(self, nodes);
    }

    public static int setPSNEnabled(CcdManagerNative* self, bool enable)
    {
        return setPSNEnabled(self, enable, (ulong)Of(self).LocalDeviceId);
    }

    public static bool isLocalDevicePSNEnabled(CcdManagerNative* self)
    {
        bool psn;
        return StorageNodes(self).TryGetValue(Of(self).LocalDeviceId, out psn) && psn;
    }

    /// <summary>The cloud PC when it is another device than this one, else 0.</summary>
    public static ulong isThereAnotherCloudPC(CcdManagerNative* self)
    {
        return (ulong)StorageNodes(self).Where(n => n.Value && n.Key != Of(self).LocalDeviceId).Select(n => n.Key).FirstOrDefault();
    }

    public static int getPCNum(CcdManagerNative* self)
    {
        return StorageNodes(self).Count(n => n.Value);
    }

    public static long getPCID(CcdManagerNative* self, int index)
    {
        return StorageNodes(self).Where(n => n.Value).Select(n => n.Key).ElementAtOrDefault(index);
    }
}
