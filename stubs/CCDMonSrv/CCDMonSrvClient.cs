// Stands in for the client half of the CCD monitor service (CCDMonSrv_initClient,
// CCDMonSrv_sendRequest and the request/response constructors and destructors), natives of the
// product's C++ half that Module1 declares. A request goes to the running CCDMonitorService
// stand-in over TCP on this machine, at the port the service keeps in its registry key: the request
// type and IOAC option go out, the result comes back into the response.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;

internal partial class Module1
{
    static int CCDMonSrvPort()
    {
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\CCDMonitorService"))
            return key == null ? 0 : (int)key.GetValue("Port", 0);
    }

    public static partial int CCDMonSrv_initClient()
    {
        return CCDMonSrvPort() != 0 ? 0 : -1;
    }

    public static unsafe partial uint CCDMonSrv_sendRequest(CCDMonSrv.REQINPUT* p0, CCDMonSrv.REQOUTPUT* p1)
    {
        try
        {
            using (var client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, CCDMonSrvPort());
                var writer = new BinaryWriter(client.GetStream());
                writer.Write(*(int*)((byte*)p0 + 16));
                writer.Write(*(int*)((byte*)p0 + 20));
                *(int*)((byte*)p1 + 12) = new BinaryReader(client.GetStream()).ReadInt32();
                return 0;
            }
        }
        catch (Exception e) when (e is SocketException || e is IOException)
        {
            return 1;   // no service to answer
        }
    }

    public static unsafe partial CCDMonSrv.REQINPUT* fho(CCDMonSrv.REQINPUT* p0)
    {
        *p0 = default(CCDMonSrv.REQINPUT);
        return p0;
    }

    public static unsafe partial CCDMonSrv.REQOUTPUT* fhm(CCDMonSrv.REQOUTPUT* p0)
    {
        *p0 = default(CCDMonSrv.REQOUTPUT);
        return p0;
    }

    public static unsafe partial void fhn(CCDMonSrv.REQINPUT* p0)
    {
    }

    public static unsafe partial void fhl(CCDMonSrv.REQOUTPUT* p0)
    {
    }
}
