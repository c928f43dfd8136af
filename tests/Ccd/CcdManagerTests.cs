/*
 * Drives CcdManager against a fresh Machine in each test, with the XDG data and config folders
 * pointed into that machine's folder, and reads the activation code from the mail the CCD leaves
 * there as a file. Each test covers one answer: a refused email, a repeated and an unknown code,
 * an already registered storage node, and a remembered user with nobody signed in.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Ccd
{
    /// <summary>
    /// The checks CcdManager makes on the CCD's answers, called as the sign-up page, the verify
    /// page, AsyncOperations' sign-in and SettingsForm's start call them, on a machine's SyncAgent
    /// folder of the CCD stand-in.
    /// </summary>
    public class CcdManagerTests
    {
        const string Email = "cy@example.com";
        const string Password = "Secret123";

        /// <summary>
        /// The variables are set again before every call, not once, so this Machine's folders are
        /// in force whenever CcdManager reads them.
        /// </summary>
        static CcdManager Client(Machine m)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(m.Dir, "home/.local/share"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(m.Dir, "home/AppData/Roaming"));
            return CcdManager.Instance;
        }

        static string Account(Machine m)
        {
            return Path.Combine(m.Dir, "home/.local/share/clear.fi/AlririoCloud/SyncAgent/cloud/users", Email);
        }

        /// <summary>Signs up and activates with the mailed code; the code.</summary>
        static string SignUp(Machine m)
        {
            Assert.Equal(EmailStatus.UserValidate, Client(m).Register("Cy", Password, Email, "Do", "FR"));
            string mail = File.ReadAllText(Path.Combine(m.Dir, "home/.local/share/clear.fi/AlririoCloud/SyncAgent/cloud/mail", Email));
            string code = Regex.Match(mail, @"code=(\d+)").Groups[1].Value;
            Client(m).Validation(code);
            return code;
        }

        [Fact]
        public void Register_RefusesAnInvalidEmail()
        {
            using (var m = new Machine())
            {
                Exception e = Assert.Throws<Exception>(() => Client(m).Register("Cy", Password, "cy.example.com", "Do", "FR"));
                Assert.Equal("Register failed: -32211", e.Message);
            }
        }

        [Fact]
        public void Validation_TakesTheMailedCodeTwice_AndRefusesAnUnknownOne()
        {
            using (var m = new Machine())
            {
                // SignUp has already used the code once, so this second Validation with the same
                // code must succeed.
                Client(m).Validation(SignUp(m));
                Exception e = Assert.Throws<Exception>(() => Client(m).Validation("12"));
                Assert.Equal("Validate failed: 404", e.Message);
            }
        }

        [Fact]
        public void StorageNode_AlreadyRegistered_CountsAsRegistered()
        {
            using (var m = new Machine())
            {
                SignUp(m);
                Client(m).Login(Email, Password, true);
                // Logout runs in finally, so a failed assertion still signs the account out.
                try
                {
                    Assert.False(Client(m).IsDeviceLinked);
                    Client(m).Link("pc");
                    Client(m).RegisterStorageNode();
                    // Registering again after RegisterStorageNode must not throw, and the node
                    // must still count as registered.
                    Client(m).ForceRegisterStorageNode();
                    Assert.True(Client(m).IsRegisterStorageNode());
                    Assert.Throws<Exception>(() => Client(m).Unlink(12));
                }
                finally
                {
                    Client(m).Logout(false);
                }
            }
        }

        [Fact]
        public void RememberedUser_WithNobodySignedIn_IsLeftToSignIn()
        {
            using (var m = new Machine())
            {
                // Only the email is given, so there is no password to sign in with; after the
                // event queue monitor is stopped the manager must still report nobody signed in.
                Client(m).Login(Email);
                Client(m).StopEventQueueMonitor();
                Assert.False(Client(m).IsLoggedIn);
            }
        }
    }
}
