namespace Encore.DataContainers
{
    /// <summary>
    /// Where audit records are written.
    /// </summary>
    public enum AuditSinkTypes
    {
        /// <summary>
        /// These numbers are what AuditSinkTypeID holds. TextWriter is the default.
        /// </summary>
        TextWriter = 1,
        Database = 2
    }
}
