/*
 * Integration tests that seed entity_setting rows for a company, call AuditBL.LogAudit, and then
 * inspect the audit_log table, the audit files on disk or standard error. Settings are stored as
 * text, so values such as "2" for the sink are read back through conversion. Two tests change
 * process-wide state (standard error and the connection string environment variable) and restore
 * it in finally blocks.
 */
using System;
using System.IO;
using Encore.Auditor;
using Encore.DataContainers;
using Encore.Exception;
using Npgsql;
using Xunit;

namespace Encore.Tests
{
    /// <summary>
    /// AuditBL.LogAudit through DIContext, the PostgreSQL data access and the database of scripts/start-db.sh.
    /// Each test has a company of its own, since AuditBL caches settings per company and thread.
    /// </summary>
    public class AuditBLTests
    {
        /// <summary>
        /// Read once, so the test that changes the variable can put the original value back.
        /// </summary>
        private static readonly string ConnectionString = Environment.GetEnvironmentVariable("ENCORE_CONNECTION_STRING");

        private static void StoreSettings(int companyId, params string[] namesAndValues)
        {
            // Clears earlier rows first, so reruns against the same database start from only the
            // settings given here.
            Execute("DELETE FROM entity_setting WHERE hierarchy_level = 1 AND entity_id = @id", companyId);
            // Arguments are name, value pairs, so an odd count throws IndexOutOfRangeException at
            // i + 1.
            for (var i = 0; i < namesAndValues.Length; i += 2)
            {
                // Values are positional: hierarchy level 1 (Company), entity id, name, value.
                Execute("INSERT INTO entity_setting VALUES (1, @id, @name, @value)", companyId, namesAndValues[i], namesAndValues[i + 1]);
            }
        }

        /// <summary>
        /// Binds all three parameters whatever the SQL uses, with null sent as SQL NULL. It returns
        /// ExecuteScalar's first column of the first row, such as a count or a selected value.
        /// </summary>
        private static object Execute(string sql, int id, string name = null, string value = null)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                using (var command = new NpgsqlCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("id", id);
                    command.Parameters.AddWithValue("name", (object)name ?? DBNull.Value);
                    command.Parameters.AddWithValue("value", (object)value ?? DBNull.Value);
                    return command.ExecuteScalar();
                }
            }
        }

        private static string NewDirectory()
        {
            // The path is only built, not created; the random folder keeps runs apart.
            return Path.Combine(Path.GetTempPath(), "audit-" + Guid.NewGuid().ToString("N"), "logs");
        }

        [Theory]
        [InlineData(9101, "CompanyAuditFlag", UserAction.CorporateEditCompany, UserAction.NonClinicalEditOffice)]
        [InlineData(9102, "OfficeAuditFlag", UserAction.NonClinicalEditOffice, UserAction.NonClinicalEditUser)]
        [InlineData(9103, "UserAuditFlag", UserAction.NonClinicalEditUser, UserAction.NonClinicalEditPatient)]
        [InlineData(9104, "PatientAuditFlag", UserAction.NonClinicalEditPatient, UserAction.CorporateEditCompany)]
        public void OnlyTheCategoriesSwitchedOnAreAudited(int companyId, string flag, UserAction audited, UserAction notAudited)
        {
            // Sink "2" is AuditSinkTypes.Database, so the returned id is the database key, and 0
            // means nothing was saved.
            StoreSettings(companyId, flag, "true", "AuditSinkTypeID", "2");

            int auditedId, notAuditedId;
            AuditBL.LogAudit(audited, companyId, 1, 2, 3, "audited", out auditedId);
            AuditBL.LogAudit(notAudited, companyId, 1, 2, 3, "not audited", out notAuditedId);

            Assert.NotEqual(0, auditedId);
            Assert.Equal(0, notAuditedId);
        }

        [Fact]
        public void CompanyWithNoSettingsWritesNothing()
        {
            // With no pairs this only deletes, so every definition falls back to its default and
            // all four flags are false.
            StoreSettings(9105);
            var count = Execute("SELECT count(*) FROM audit_log WHERE company_id = @id", 9105);

            int id;
            AuditBL.LogAudit(UserAction.CorporateEditCompany, 9105, 1, 2, 3, "nothing", out id);

            Assert.Equal(0, id);
            // Both counts come back as boxed values from ExecuteScalar and compare by value.
            Assert.Equal(count, Execute("SELECT count(*) FROM audit_log WHERE company_id = @id", 9105));
        }

        [Fact]
        public void FileSinkAppendsOneLineARecordInTheCompanysFile()
        {
            var directory = NewDirectory();
            // Sink "1" is the text writer. The expected file is the named one inside the
            // directory.
            StoreSettings(9201, "CompanyAuditFlag", "true", "AuditSinkTypeID", "1", "AuditFileDirectory", directory, "AuditFileName", "Audit.log");

            AuditBL.LogAudit(UserAction.CorporateEditCompany, 9201, 11, 12, 13, "first note");
            AuditBL.LogAudit(UserAction.DirectorCreateOffice, 9201, 21, 22, 23, "second note");

            var lines = File.ReadAllLines(Path.Combine(directory, "Audit.log"));
            Assert.Equal(2, lines.Length);
            Assert.Contains("CorporateEditCompany", lines[0]);
            // Lines follow AuditLogRecord.ToString, as in "CorporateEditCompany: ... OfficeId=11,
            // ...".
            Assert.Contains("OfficeId=11", lines[0]);
            Assert.Contains("first note", lines[0]);
            Assert.Contains("DirectorCreateOffice", lines[1]);
            Assert.Contains("second note", lines[1]);
        }

        [Fact]
        public void EmptyDirectorySettingUsesTheDefaultDirectory()
        {
            var fileName = "AuditTest" + Guid.NewGuid().ToString("N") + ".log";
            // No sink is stored, so AuditSinkTypeID falls back to its default, TextWriter.
            StoreSettings(9202, "CompanyAuditFlag", "true", "AuditFileDirectory", "", "AuditFileName", fileName);

            AuditBL.LogAudit(UserAction.CorporateEditCompany, 9202, 1, 2, 3, "default directory");

            // The expected default location is a fixed subfolder of the common application data
            // folder.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Respironics", "Logs", fileName);
            Assert.Contains("default directory", File.ReadAllText(path));
            // Removed by hand, because this file is outside the temporary folder.
            File.Delete(path);
        }

        [Fact]
        public void FileAtTheSizeLimitIsRenamedWithATimestampAndANewOneBegins()
        {
            var directory = NewDirectory();
            // A limit of 0 megabytes means any existing file is already at the limit.
            StoreSettings(9301, "CompanyAuditFlag", "true", "AuditFileDirectory", directory, "MaxAuditFileSize", "0");

            AuditBL.LogAudit(UserAction.CorporateEditCompany, 9301, 1, 2, 3, "rolled record");

            // The pattern matches a timestamped name and excludes Audit.log itself.
            var rolled = Assert.Single(Directory.GetFiles(directory, "Audit2*.log"));
            // Eight date digits, an underscore, then six to eight time digits.
            Assert.Matches(@"Audit\d{8}_\d{6,8}\.log$", rolled);
            Assert.Contains("rolled record", File.ReadAllText(rolled));
            // The record is expected in the renamed file, with a fresh, empty Audit.log left
            // behind.
            Assert.Equal(0, new FileInfo(Path.Combine(directory, "Audit.log")).Length);
        }

        [Fact]
        public void DatabaseSinkSavesEachRecordAndReturnsItsId()
        {
            StoreSettings(9401, "CompanyAuditFlag", "true", "AuditSinkTypeID", "2");

            int firstId, secondId;
            AuditBL.LogAudit(UserAction.CorporateEditCompany, 9401, 41, 42, 43, "first", out firstId);
            AuditBL.LogAudit(UserAction.CorporateEditCompany, 9401, 51, 52, 53, "second", out secondId);

            Assert.NotEqual(firstId, secondId);
            // concat_ws joins the columns with commas, for example the enum's integer, then
            // ",9401,41,42,43,first".
            var row = Execute("SELECT concat_ws(',', function_id, company_id, office_id, target_user_id, patient_id, note) FROM audit_log WHERE business_object_audit_log_id = @id", firstId);
            Assert.Equal((int)UserAction.CorporateEditCompany + ",9401,41,42,43,first", row);
            row = Execute("SELECT note FROM audit_log WHERE business_object_audit_log_id = @id", secondId);
            Assert.Equal("second", row);
        }

        [Fact]
        public void FailureWhileWritingIsLoggedAndNotThrown()
        {
            var directory = NewDirectory();
            StoreSettings(9501, "CompanyAuditFlag", "true", "AuditFileDirectory", directory);
            // A first call that succeeds shows the settings are valid, so the second call differs
            // only by the missing directory.
            AuditBL.LogAudit(UserAction.CorporateEditCompany, 9501, 1, 2, 3, "first");
            Directory.Delete(directory, true);
            var error = new StringWriter();
            // Log.LogError writes to Console.Error, so it is captured here and restored in finally
            // for later tests.
            var standardError = Console.Error;
            Console.SetError(error);

            try
            {
                AuditBL.LogAudit(UserAction.CorporateEditCompany, 9501, 1, 2, 3, "second");
            }
            finally
            {
                Console.SetError(standardError);
            }

            Assert.Contains("An error occurred while attempting to create an audit record.", error.ToString());
            // The logged line holds the exception's full type name, so the short name is found as
            // a substring.
            Assert.Contains("DirectoryNotFoundException", error.ToString());
        }

        [Fact]
        public void SettingsThatCannotBeLoadedThrowDataAccessException()
        {
            // Port 1 makes opening the settings connection fail, which is expected to surface as
            // DataAccessException before any sink is used.
            Environment.SetEnvironmentVariable("ENCORE_CONNECTION_STRING", new NpgsqlConnectionStringBuilder(ConnectionString) { Port = 1 }.ConnectionString);
            try
            {
                Assert.Throws<DataAccessException>(() => AuditBL.LogAudit(UserAction.CorporateEditCompany, 9502, 1, 2, 3, "unreachable"));
            }
            finally
            {
                // The variable is process-wide and read on every connection, so other tests depend
                // on this reset.
                Environment.SetEnvironmentVariable("ENCORE_CONNECTION_STRING", ConnectionString);
            }
        }
    }
}
