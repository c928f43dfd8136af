// Stand-in for the web servers the programs reach over HTTP, none of which can be had here: the
// FAQ site (support.example/api/onlinefaq/, RequestFAQ), the feedback upload
// ({ClusterUrl}/ops/json/logUpload, FeedbackForm), the cloud node's PHP API (CN_AsyncOperations'
// task=N posts), the network check (www.msftncsi.com/ncsi.txt, UtilFuncs.IsNetworkConnect) and
// the cloud's site, whose activation link (/ops/activate?code=..., from the cloud's mail) activates
// that account in the CCD stand-in's cloud folder CLOUD.
// The programs reach it as their HTTP proxy (http_proxy=http://127.0.0.1:PORT, as DIR/address
// says), so the URLs in the code stay as written; https ones through a tunnel it answers with TLS
// under its own certificate authority, DIR/ca.pem, made with openssl.
//   WebServer.exe PORT DIR [CLOUD]
// The FAQ site is read from DIR/faq/LANG/DEPTID.DEPTNAME/CATEGORYID.CATEGORYNAME/FAQID.TITLE.html
// (LANG as the client asks, else "en"; DIR/faq/LANG/DEPTID.DEPTNAME/index.html is the main page).
// Each upload and PHP post is kept in a folder of its own, DIR/uploads/N/: its query and form
// fields as files of their names, an uploaded file under its own name.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

static class WebServer
{
    static string Dir, Cloud;
    static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

    static void Main(string[] args)
    {
        Dir = Path.GetFullPath(args[1]);
        Cloud = args.Length > 2 ? args[2] : null;
        Directory.CreateDirectory(Path.Combine(Dir, "certs"));
        if (!File.Exists(Path.Combine(Dir, "ca.pem")))
            OpenSsl("req -x509 -newkey rsa:2048 -nodes -keyout certs/ca.key -out ca.pem -days 3650 -subj /CN=AOP-web-stand-in -addext basicConstraints=critical,CA:true");
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        File.WriteAllText(Path.Combine(Dir, "address"), "127.0.0.1:" + args[0]);
        Console.WriteLine("listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() =>
            {
                using (client)
                {
                    try
                    {
                        Serve(client.GetStream(), null);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                }
            }).Start();
        }
    }

    /// <summary>
    /// One request. An https URL comes as CONNECT host:port: the tunnel is answered with TLS under
    /// a certificate for that host, signed by DIR/ca.pem (which run.sh has the machine trust).
    /// </summary>
    static void Serve(Stream stream, string origin)
    {
        string[] request = ReadLine(stream).Split(' ');
        if (request.Length < 2)   // a connection that only probes the address
            return;
        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (string line; (line = ReadLine(stream)).Length > 0;)
            headers[line.Substring(0, line.IndexOf(':'))] = line.Substring(line.IndexOf(':') + 1).Trim();
        if (request[0] == "CONNECT")
        {
            Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
            using (var tls = new SslStream(stream))
            {
                tls.AuthenticateAsServer(Certificate(request[1].Split(':')[0]), false, SslProtocols.Tls12, false);
                Serve(tls, "https://" + request[1]);
            }
            return;
        }
        if (headers.ContainsKey("Expect"))
            Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
        byte[] body = new byte[headers.ContainsKey("Content-Length") ? int.Parse(headers["Content-Length"]) : 0];
        for (int read = 0; read < body.Length;)
            read += stream.Read(body, read, body.Length - read);
        // a proxy gets the whole URL; a server asked directly, or through a tunnel, the path
        Uri url = request[1].StartsWith("/") ? new Uri((origin ?? "http://" + headers["Host"]) + request[1]) : new Uri(request[1]);
        Console.WriteLine(request[0] + " " + url);
        int status = 200;
        string type = "application/json; charset=utf-8";
        byte[] reply;
        try
        {
            reply = Answer(request[0], url, headers, body, ref type);
        }
        catch (IOException)
        {
            status = 404;
            reply = Encoding.UTF8.GetBytes("not found");
        }
        Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type
            + "\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n"));
        Write(stream, reply);
    }

    static X509Certificate2 Certificate(string host)
    {
        lock (Json)
        {
            string name = "certs/" + host;
            if (!File.Exists(Path.Combine(Dir, name + ".pfx")))
            {
                OpenSsl("req -x509 -newkey rsa:2048 -nodes -keyout " + name + ".key -out " + name + ".pem -days 825 -subj /CN=" + host
                    + " -addext subjectAltName=DNS:" + host + " -CA ca.pem -CAkey certs/ca.key");
                // PKCS#12 with the ciphers Mono reads
                OpenSsl("pkcs12 -export -in " + name + ".pem -inkey " + name + ".key -out " + name + ".pfx -passout pass: -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            }
            return new X509Certificate2(Path.Combine(Dir, name + ".pfx"), "");
        }
    }

    static void OpenSsl(string arguments)
    {
        using (Process openssl = Process.Start(new ProcessStartInfo("openssl", arguments) { WorkingDirectory = Dir, UseShellExecute = false, RedirectStandardError = true }))
        {
            openssl.StandardError.ReadToEnd();
            openssl.WaitForExit();
        }
    }

    static byte[] Answer(string method, Uri url, Dictionary<string, string> headers, byte[] body, ref string type)
    {
        NameValueCollection query = HttpUtility.ParseQueryString(url.Query);
        string path = url.AbsolutePath;
        if (path == "/ncsi.txt")
            return Encoding.UTF8.GetBytes("Microsoft NCSI");
        if (path.StartsWith("/api/onlinefaq/"))
            return Faq(path.Substring(15), query, "http://" + url.Authority + "/api/onlinefaq/", ref type);
        if (path == "/ops/activate" && Cloud != null)
            return Activate(query["code"], ref type);
        if (method != "POST")
            throw new FileNotFoundException();
        string folder = Keep(query, headers.ContainsKey("Content-Type") ? headers["Content-Type"] : "", body);
        if (path.EndsWith("/ops/json/logUpload"))
            return Reply(new { status = "ok", id = Path.GetFileName(folder) });
        // the cloud node's PHP API: task=N&input_1=..., answered as PHPResponse
        NameValueCollection form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
        if (form["task"] == null)
            throw new FileNotFoundException();
        return Node(url.Authority, int.Parse(form["task"]), form);
    }

    /// <summary>
    /// A cloud node's PHP API; the node is the one asked at that address. Its name and the Alririo
    /// ID signed in on it are kept in DIR/nodes/ADDRESS, with its device ID as a third line; the
    /// Wi-Fi networks it sees are read from DIR/nodes/ADDRESS.wifi, one a line: ESSID auth_mode
    /// encryp_type quality. Signed in, a node with a device ID is one of that user's devices in the
    /// CCD stand-in's cloud, the folder CLOUD (CLOUD/devices/ID), until it is reset to factory default.
    /// It signs in with an account's Alririo ID and password in CLOUD; a wrong one fails (return_code 1).
    /// </summary>
    static byte[] Node(string address, int task, NameValueCollection form)
    {
        string file = Path.Combine(Dir, "nodes", address.Replace(':', '_'));
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        string[] state = File.Exists(file) ? File.ReadAllLines(file) : new[] { "Alririo Orbe", "" };
        if (task == 1)  // PROVISION: signs in with the Alririo ID and password, names it (and joins a Wi-Fi)
        {
            if (state[1] != "" && state[1] != form["input_1"])
                return Reply(new { type = task, return_code = 1, error = "configured by another user" });
            if ((state[1] == "" || !string.IsNullOrEmpty(form["input_2"])) && !SignsIn(form["input_1"], form["input_2"]))
                return Reply(new { type = task, return_code = 1, error = "wrong Alririo ID or password" });
            state = new[] { string.IsNullOrEmpty(form["input_3"]) ? state[0] : form["input_3"], form["input_1"], state.ElementAtOrDefault(2) ?? "" };
            if (Cloud != null && state[2] != "")
            {
                string device = Path.Combine(Cloud, "devices", state[2]);
                var lines = (File.Exists(device) ? File.ReadAllLines(device) : new string[0]).Where(l => !l.StartsWith("user=") && !l.StartsWith("name="));
                File.WriteAllLines(device, lines.Concat(new[] { "id=" + state[2], "user=" + state[1], "name=" + state[0], "class=CloudNode", "online=2" }).Distinct());
            }
        }
        else if (task == 3)  // FACTORY_RESET: signed out, it leaves the user's devices
        {
            state = new[] { "Alririo Orbe", "", state.ElementAtOrDefault(2) ?? "" };
            if (Cloud != null && state[2] != "")
                File.Delete(Path.Combine(Cloud, "devices", state[2]));
        }
        File.WriteAllLines(file, state);
        var wifi = File.Exists(file + ".wifi") ? File.ReadAllLines(file + ".wifi").Select(l => l.Split(' '))
            .Select(w => new { essid = w[0], auth_mode = int.Parse(w[1]), encryp_type = int.Parse(w[2]), quality = int.Parse(w[3]) }).ToArray() : null;
        return Reply(new { type = task, return_code = 0, data = new { device_name = state[0], alririo_id = state[1], is_sign_in = state[1] == "" ? 0 : 1, wifi_scan_result = wifi } });
    }

    /// <summary>Whether the Alririo ID and password are those of its account in CLOUD
    /// (CLOUD/users/E-MAIL, as the CCD stand-in's sign-in reads it); without CLOUD, any password given.</summary>
    static bool SignsIn(string id, string password)
    {
        string account = Cloud == null ? null : Path.Combine(Cloud, "users", id.ToLowerInvariant());
        return account == null ? !string.IsNullOrEmpty(password) : File.Exists(account) && File.ReadAllLines(account).Contains("password=" + password);
    }

    static byte[] Reply(object value) => Encoding.UTF8.GetBytes(Json.Serialize(value));

    /// <summary>The activation link: the account of CLOUD/users whose code it is is activated; an
    /// unknown code is not found.</summary>
    static byte[] Activate(string code, ref string type)
    {
        lock (Json)
        {
            string dir = Path.Combine(Cloud, "users");
            string account = (Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0])
                .FirstOrDefault(f => code != null && File.ReadAllLines(f).Contains("code=" + code));
            if (account == null)
                throw new FileNotFoundException();
            File.WriteAllLines(account, File.ReadAllLines(account).Select(l => l == "validated=0" ? "validated=1" : l));
            type = "text/html; charset=utf-8";
            return Encoding.UTF8.GetBytes("<html><body>Your Alririo ID " + Path.GetFileName(account) + " is activated.</body></html>");
        }
    }

    /// <summary>The FAQ site: departments, their categories, a category's answers a page at a time, and the pages.</summary>
    static byte[] Faq(string call, NameValueCollection query, string site, ref string type)
    {
        string lang = query["langcode"];
        string root = Path.Combine(Dir, "faq", Directory.Exists(Path.Combine(Dir, "faq", lang ?? "")) ? lang : "en");
        Func<string, int> id = folder => int.Parse(Path.GetFileName(folder).Split('.')[0]);
        Func<string, string> name = entry => Path.GetFileName(entry).Substring(Path.GetFileName(entry).IndexOf('.') + 1).Replace(".html", "");
        Func<string[], string[]> sorted = entries => entries.OrderBy(id).ToArray();
        string dept = query["deptID"] == null ? null : Directory.GetDirectories(root, query["deptID"] + ".*").FirstOrDefault();
        if (query["deptID"] != null && dept == null)
            return Reply(new { ErrorMsg = "No department " + query["deptID"] + " in " + lang });
        Func<string, object> item = file => new
        {
            DeptID = id(dept), CategoryID = id(Path.GetDirectoryName(file)), FaqID = id(file).ToString(), LangCode = lang, OS = "windows", Title = name(file),
            LinkURL = site + "answer?langcode=" + lang + "&deptID=" + id(dept) + "&faqid=" + id(file),
        };
        switch (call)
        {
            case "dept":
                return Reply(new { Depts = sorted(Directory.GetDirectories(root)).Select(d => new { DeptID = id(d), DeptName = name(d), LangCode = lang, OS = "windows" }) });
            case "category":
                return Reply(new
                {
                    MainFaqURL = site + "main?langcode=" + lang + "&deptID=" + id(dept),
                    Categories = sorted(Directory.GetDirectories(dept)).Select(c => new { DeptID = id(dept), CategoryID = id(c), CategoryName = name(c), LangCode = lang, OS = "windows", Visible = true }),
                });
            case "deptfaq":
                return Reply(new { FAQs = sorted(Directory.GetDirectories(dept)).SelectMany(c => sorted(Directory.GetFiles(c, "*.html"))).Select(item) });
            case "faq":
                string category = Directory.GetDirectories(dept, query["categoryid"] + ".*").FirstOrDefault();
                if (category == null)
                    return Reply(new { ErrorMsg = "No category " + query["categoryid"] });
                string[] answers = sorted(Directory.GetFiles(category, "*.html"));
                int page = int.Parse(query["page"]), count = int.Parse(query["count"]);
                query["page"] = (page + 1).ToString();
                return Reply(new
                {
                    NextURL = page * count < answers.Length ? site + "faq?" + query : null,
                    FAQs = answers.Skip((page - 1) * count).Take(count).Select(item),
                });
            case "answer":
            case "main":
                type = "text/html; charset=utf-8";
                return File.ReadAllBytes(call == "main" ? Path.Combine(dept, "index.html")
                    : Directory.GetFiles(dept, query["faqid"] + ".*.html", SearchOption.AllDirectories).FirstOrDefault() ?? "");
        }
        throw new FileNotFoundException();
    }

    /// <summary>Keeps what a post brought in a new folder under DIR/uploads.</summary>
    static string Keep(NameValueCollection query, string contentType, byte[] body)
    {
        string folder;
        lock (Json)
        {
            int n = Directory.Exists(Path.Combine(Dir, "uploads")) ? Directory.GetDirectories(Path.Combine(Dir, "uploads")).Length : 0;
            folder = Directory.CreateDirectory(Path.Combine(Dir, "uploads", (n + 1).ToString())).FullName;
        }
        foreach (string key in query.AllKeys)
            File.WriteAllText(Path.Combine(folder, key), query[key]);
        if (!contentType.StartsWith("multipart/form-data"))
        {
            File.WriteAllBytes(Path.Combine(folder, "body"), body);
            return folder;
        }
        byte[] boundary = Encoding.ASCII.GetBytes("\r\n--" + contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"'));
        byte[] data = Encoding.ASCII.GetBytes("\r\n").Concat(body).ToArray();
        for (int start = Find(data, boundary, 0); start >= 0;)
        {
            int head = start + boundary.Length + 2, content = Find(data, Encoding.ASCII.GetBytes("\r\n\r\n"), head), end = Find(data, boundary, head);
            if (content < 0 || end < 0)
                break;
            string disposition = Encoding.UTF8.GetString(data, head, content - head);
            string file = Field(disposition, "filename") ?? Field(disposition, "name");
            // a browser may send the whole path of the file; keep its name
            file = file.Substring(file.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            File.WriteAllBytes(Path.Combine(folder, file), data.Skip(content + 4).Take(end - content - 4).ToArray());
            start = end;
        }
        return folder;
    }

    static string Field(string disposition, string name)
    {
        int at = disposition.IndexOf(" " + name + "=\"");
        return at < 0 ? null : disposition.Substring(at + name.Length + 3).Split('"')[0];
    }

    static int Find(byte[] data, byte[] what, int from)
    {
        for (int i = from; i <= data.Length - what.Length; i++)
        {
            int j = 0;
            while (j < what.Length && data[i + j] == what[j])
                j++;
            if (j == what.Length)
                return i;
        }
        return -1;
    }

    static string ReadLine(Stream stream)
    {
        var line = new List<byte>();
        for (int b; (b = stream.ReadByte()) >= 0 && b != '\n';)
            if (b != '\r')
                line.Add((byte)b);
        return Encoding.UTF8.GetString(line.ToArray());
    }

    static void Write(Stream stream, byte[] data) => stream.Write(data, 0, data.Length);
}
