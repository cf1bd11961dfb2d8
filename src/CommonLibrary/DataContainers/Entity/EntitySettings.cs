using System.Collections.Generic;

namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// The settings of one entity, by definition.
    /// </summary>
    public class EntitySettings
    {
        /// <summary>
        /// Keyed by name, not by definition object, so any definition with the same name finds the
        /// setting.
        /// </summary>
        private readonly Dictionary<string, EntitySetting> settings = new Dictionary<string, EntitySetting>();

        /// <summary>
        /// Sets the value of a definition's setting.
        /// </summary>
        /// <param name="definition">The setting's definition</param>
        /// <param name="value">The setting's value</param>
        public void Add(EntitySettingDefinition.SettingDefinition definition, object value)
        {
            // Adding a name again replaces its setting.
            settings[definition.Name] = new EntitySetting(value);
        }

        /// <summary>
        /// Returns the setting of a definition.
        /// </summary>
        /// <param name="definition">The setting's definition</param>
        public EntitySetting GetSettingByDefinition(EntitySettingDefinition.SettingDefinition definition)
        {
            // A definition never added throws KeyNotFoundException.
            return settings[definition.Name];
        }
    }
}
