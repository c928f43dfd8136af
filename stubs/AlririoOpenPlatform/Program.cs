// Stand-in for AlririoOpenPlatform.exe, the self-extracting archive that ships beside Setup.exe.
// It unpacks its payload, the folder AOP beside it, into %TEMP%\AOP\.
using System;
using System.IO;

static class AlririoOpenPlatform
{
    static int Main()
    {
        // started through a path with backslashes, so its own folder is read from that path
        string source = Path.Combine(Path.GetDirectoryName(typeof(AlririoOpenPlatform).Assembly.Location.Replace('\\', '/')), "AOP");
        string target = Path.Combine(Environment.GetEnvironmentVariable("TEMP"), "AOP");
        if (!Directory.Exists(source))
        {
            Console.Error.WriteLine("payload missing: " + source);
            return 1;
        }
        foreach (string dir in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
            Directory.CreateDirectory(dir.Replace(source, target));
        Directory.CreateDirectory(target);
        foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            File.Copy(file, file.Replace(source, target), true);
        return 0;
    }
}
