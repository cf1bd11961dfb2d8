/*
 * Writes one audit record as a row of the PostgreSQL audit_log table. It hands the generated key
 * back by setting it on the same record object, so callers read the id from the record after the
 * call. Each call opens its own connection from the ENCORE_CONNECTION_STRING environment variable.
 */
using System;
using Encore.DAL.Interface;
using Encore.DataContainers;
using Npgsql;

namespace Encore.DAL
{
    /// <summary>
    /// Saves audit records into the audit_log table.
    /// </summary>
    public class AuditLogDataAccess : IAuditLogDataAccess
    {
        /// <summary>
        /// Inserts the record and sets its BusinessObjectAuditLogID to the id the database gave the row.
        /// </summary>
        /// <param name="auditLogRecord">The record to save</param>
        public void AddAuditLogRecord(AuditLogRecord auditLogRecord)
        {
            using (var connection = new NpgsqlConnection(Environment.GetEnvironmentVariable("ENCORE_CONNECTION_STRING")))
            {
                connection.Open();
                using (var command = new NpgsqlCommand(
                    "INSERT INTO audit_log (function_id, company_id, office_id, target_user_id, patient_id, note) " +
                    "VALUES (@functionId, @companyId, @officeId, @targetUserId, @patientId, @note) RETURNING business_object_audit_log_id", connection))
                {
                    // The enum goes in as its integer value, so function_id holds numbers, not
                    // names.
                    command.Parameters.AddWithValue("functionId", (int)auditLogRecord.FunctionId);
                    command.Parameters.AddWithValue("companyId", auditLogRecord.CompanyId);
                    command.Parameters.AddWithValue("officeId", auditLogRecord.OfficeId);
                    command.Parameters.AddWithValue("targetUserId", auditLogRecord.TargetUserId);
                    command.Parameters.AddWithValue("patientId", auditLogRecord.PatientId);
                    // A null note is bound as DBNull.Value so the column receives SQL NULL.
                    command.Parameters.AddWithValue("note", (object)auditLogRecord.Note ?? DBNull.Value);
                    // RETURNING makes the insert yield the new key as one scalar, which is cast to
                    // int.
                    auditLogRecord.BusinessObjectAuditLogID = (int)command.ExecuteScalar();
                }
            }
        }
    }
}
