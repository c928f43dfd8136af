// Stands in for the maker's AlririoRegistration assembly (product registration with the maker's
// registration service): the members UtilFuncs.RegisterProduct calls. The service knows the
// Alririo IDs of the CCD stand-in's cloud (SyncAgent\cloud\users) and keeps each product it
// registered, with its owner, in SyncAgent\cloud\registrations\<machine name>.
using System;
using System.IO;
using System.Linq;

namespace AlririoRegistration
{
    public class RegistrationResult
    {
        public int Code;
    }

    public class Core
    {
        public enum RegisterType
        {
            CcdbRegister
        }

        public string Email;
        public string Password;
        public RegistrationResult RegistrationResult = new RegistrationResult();

        /// <summary>Code 0 when registered; 401 when the Alririo ID or its password is wrong.</summary>
        public bool Register(RegisterType type)
        {
            string cloud = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "clear.fi", "AlririoCloud", "SyncAgent", "cloud");
            string user = Path.Combine(cloud, "users", (Email ?? "").ToLowerInvariant());
            if (!File.Exists(user) || !File.ReadAllLines(user).Contains("password=" + Password))
            {
                RegistrationResult.Code = 401;
                return false;
            }
            Directory.CreateDirectory(Path.Combine(cloud, "registrations"));
            File.WriteAllText(Path.Combine(cloud, "registrations", Environment.MachineName), "user=" + Email + "\ntype=" + type + "\n");
            RegistrationResult.Code = 0;
            return true;
        }
    }
}
