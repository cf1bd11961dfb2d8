namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// The definitions of the audit settings.
    /// </summary>
    public static class EntitySettingDefinitions
    {
        /// <summary>Whether company functions are audited.</summary>
        public static readonly EntitySettingDefinition.SettingDefinition CompanyAuditFlag = new EntitySettingDefinition.SettingDefinition("CompanyAuditFlag", false);

        /// <summary>Whether office functions are audited.</summary>
        public static readonly EntitySettingDefinition.SettingDefinition OfficeAuditFlag = new EntitySettingDefinition.SettingDefinition("OfficeAuditFlag", false);

        /// <summary>Whether user functions are audited.</summary>
        public static readonly EntitySettingDefinition.SettingDefinition UserAuditFlag = new EntitySettingDefinition.SettingDefinition("UserAuditFlag", false);

        /// <summary>Whether patient functions are audited.</summary>
        public static readonly EntitySettingDefinition.SettingDefinition PatientAuditFlag = new EntitySettingDefinition.SettingDefinition("PatientAuditFlag", false);

        /// <summary>Whether robust auditing is on.</summary>
        public static readonly EntitySettingDefinition.SettingDefinition RobustAuditing = new EntitySettingDefinition.SettingDefinition("RobustAuditing", false);

        /// <summary>The sink audit records are written to, an <see cref="AuditSinkTypes"/> value.</summary>
        public static readonly EntitySettingDefinition.SettingDefinition AuditSinkTypeID = new EntitySettingDefinition.SettingDefinition("AuditSinkTypeID", (int)AuditSinkTypes.TextWriter);

        /// <summary>The name of the audit file.</summary>
        public static readonly EntitySettingDefinition.SettingDefinition AuditFileName = new EntitySettingDefinition.SettingDefinition("AuditFileName", "Audit.log");

        /// <summary>The directory of the audit file; empty for the default directory.</summary>
        public static readonly EntitySettingDefinition.SettingDefinition AuditFileDirectory = new EntitySettingDefinition.SettingDefinition("AuditFileDirectory", "");

        /// <summary>The size in megabytes at which the audit file is rolled.</summary>
        public static readonly EntitySettingDefinition.SettingDefinition MaxAuditFileSize = new EntitySettingDefinition.SettingDefinition("MaxAuditFileSize", 10);
    }
}
