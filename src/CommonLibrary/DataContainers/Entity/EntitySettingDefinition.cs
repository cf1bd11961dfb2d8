namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// Holds the type that defines a setting.
    /// </summary>
    public static class EntitySettingDefinition
    {
        /// <summary>
        /// A setting's name and the value it has where none is stored.
        /// </summary>
        public class SettingDefinition
        {
            /// <summary>
            /// Creates a definition.
            /// </summary>
            /// <param name="name">The setting's name</param>
            /// <param name="defaultValue">The value used where none is stored</param>
            public SettingDefinition(string name, object defaultValue)
            {
                // The name is the key both in entity_setting rows and in EntitySettings, so two
                // definitions with one name share a value.
                Name = name;
                // The default keeps its own type, unlike stored values, which arrive as strings.
                DefaultValue = defaultValue;
            }

            /// <summary>The setting's name.</summary>
            public string Name { get; private set; }

            /// <summary>The value used where none is stored.</summary>
            public object DefaultValue { get; private set; }
        }
    }
}
