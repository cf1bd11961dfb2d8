namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// The level of the hierarchy an entity's settings belong to.
    /// </summary>
    public enum EntityHierarchyLevel
    {
        /// <summary>
        /// Stored as 1 in entity_setting.hierarchy_level.
        /// </summary>
        Company = 1
    }
}
