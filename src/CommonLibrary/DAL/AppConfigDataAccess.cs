using System;
using System.Collections.Generic;
using Encore.DAL.Interface;
using Encore.DataContainers.Entity;
using Npgsql;

namespace Encore.DAL
{
    /// <summary>
    /// Loads entity settings from the entity_setting table.
    /// </summary>
    public class AppConfigDataAccess : IAppConfigDataAccess
    {
        /// <summary>
        /// Returns one setting for each definition: the value stored for the entity, else the definition's default.
        /// </summary>
        /// <param name="definitions">The settings to load</param>
        /// <param name="level">The hierarchy level of the entity</param>
        /// <param name="entityId">The id of the entity</param>
        /// <param name="reserved">Not used</param>
        public EntitySettings GetEntitySettings(EntitySettingDefinition.SettingDefinition[] definitions, EntityHierarchyLevel level, int entityId, bool reserved)
        {
            // A row whose value is NULL is kept as null. TryGetValue still finds it, so the null
            // wins over the definition's default.
            var stored = new Dictionary<string, string>();
            // The connection string is read on every call, so a change to ENCORE_CONNECTION_STRING
            // takes effect on the next load.
            using (var connection = new NpgsqlConnection(Environment.GetEnvironmentVariable("ENCORE_CONNECTION_STRING")))
            {
                connection.Open();
                using (var command = new NpgsqlCommand("SELECT name, value FROM entity_setting WHERE hierarchy_level = @level AND entity_id = @entityId", connection))
                {
                    // The level is matched by its number, so Company is 1.
                    command.Parameters.AddWithValue("level", (int)level);
                    command.Parameters.AddWithValue("entityId", entityId);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // If a name occurs in two rows, the last row read wins.
                            stored[reader.GetString(0)] = reader.IsDBNull(1) ? null : reader.GetString(1);
                        }
                    }
                }
            }

            var settings = new EntitySettings();
            foreach (var definition in definitions)
            {
                // Stored values arrive as strings, while defaults keep their own type (bool, int,
                // string). EntitySetting.GetValue converts either, so "true" and false both read
                // as bool.
                settings.Add(definition, stored.TryGetValue(definition.Name, out var value) ? value : definition.DefaultValue);
            }
            return settings;
        }
    }
}
