// Stands in for the maker's AlririoRegistration assembly (product registration with the maker's
// registration service): the members UtilFuncs.RegisterProduct calls.
using System;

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

        public bool Register(RegisterType type)
        {
            throw new NotImplementedException("[main-window]");
        }
    }
}
