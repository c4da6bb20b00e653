// Stand-in for this machine: Windows impersonation (LogonUser and WindowsIdentity) cannot run
// here, so the code inside a using (new Impersonator(...)) block runs as the program's own user.
// The document share is read with that user's rights; the account given is not used.
using System;

namespace eService.Common
{
    /// <summary>Runs the code of its using block as the given account of the domain (here: as the current user).</summary>
    public class Impersonator : IDisposable
    {
        public Impersonator(string domainName, string userName, string password)
        {
        }

        public void Dispose()
        {
        }
    }
}
