using Encore.DataContainers.Entity;

namespace Encore.DAL.Interface
{
    /// <summary>
    /// Loads the settings of an entity.
    /// </summary>
    public interface IAppConfigDataAccess
    {
        /// <summary>
        /// Returns one setting for each definition: the value stored for the entity, else the definition's default.
        /// </summary>
        /// <param name="definitions">The settings to load</param>
        /// <param name="level">The hierarchy level of the entity</param>
        /// <param name="entityId">The id of the entity</param>
        /// <param name="reserved">Not used</param>
        EntitySettings GetEntitySettings(EntitySettingDefinition.SettingDefinition[] definitions, EntityHierarchyLevel level, int entityId, bool reserved);
    }
}
