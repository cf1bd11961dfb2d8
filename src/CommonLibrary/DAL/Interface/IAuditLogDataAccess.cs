using Encore.DataContainers;

namespace Encore.DAL.Interface
{
    /// <summary>
    /// Saves audit records.
    /// </summary>
    public interface IAuditLogDataAccess
    {
        /// <summary>
        /// Saves a record and sets its BusinessObjectAuditLogID to the id the database gave it.
        /// </summary>
        /// <param name="auditLogRecord">The record to save</param>
        void AddAuditLogRecord(AuditLogRecord auditLogRecord);
    }
}
