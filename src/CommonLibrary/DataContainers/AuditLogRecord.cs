namespace Encore.DataContainers
{
    /// <summary>
    /// One audit entry: the function performed and what it was performed on.
    /// </summary>
    public class AuditLogRecord
    {
        /// <summary>The id the database gave the record when it was saved.</summary>
        public int BusinessObjectAuditLogID { get; set; }

        /// <summary>The function that was performed.</summary>
        public UserAction FunctionId { get; set; }

        /// <summary>The company the function refers to.</summary>
        public int CompanyId { get; set; }

        /// <summary>The office the function refers to.</summary>
        public int OfficeId { get; set; }

        /// <summary>The user the function refers to.</summary>
        public int TargetUserId { get; set; }

        /// <summary>The patient the function refers to.</summary>
        public int PatientId { get; set; }

        /// <summary>The note associated with the entry.</summary>
        public string Note { get; set; }

        /// <summary>
        /// The record as one line, as the audit file holds it.
        /// </summary>
        public override string ToString()
        {
            // FunctionId prints as the enum name. Note comes last and is written as is: a null
            // note gives empty text, and a note with a line break spans more than one line of the
            // file.
            return FunctionId + ": BusinessObjectAuditLogID=" + BusinessObjectAuditLogID + ", CompanyId=" + CompanyId + ", OfficeId=" + OfficeId +
                ", TargetUserId=" + TargetUserId + ", PatientId=" + PatientId + ", Note=" + Note;
        }
    }
}
