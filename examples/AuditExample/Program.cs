using System;
using Encore.Auditor;
using Encore.DataContainers;

namespace Encore.Examples
{
    /// <summary>
    /// Records one audit entry through AuditBL and prints the id it returns.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Arguments: UserAction name, company id, office id, target user id, patient id, note.
        /// </summary>
        public static int Main(string[] args)
        {
            // Any count other than six prints usage and exits with 2. The program exits with 0
            // only after a call to LogAudit.
            if (args.Length != 6)
            {
                Console.Error.WriteLine("usage: AuditExample <UserAction> <companyId> <officeId> <targetUserId> <patientId> <note>");
                return 2;
            }
            // A name not in UserAction, or an id that isn't a number, throws here rather than
            // giving exit code 2.
            var function = Enum.Parse<UserAction>(args[0]);
            int id;
            AuditBL.LogAudit(function, int.Parse(args[1]), int.Parse(args[2]), int.Parse(args[3]), int.Parse(args[4]), args[5], out id);
            // Tests expect 0 here when nothing was recorded.
            Console.WriteLine(id);
            return 0;
        }
    }
}
