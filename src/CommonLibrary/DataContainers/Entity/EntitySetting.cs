using System;
using System.Globalization;

namespace Encore.DataContainers.Entity
{
    /// <summary>
    /// The value of one setting.
    /// </summary>
    public class EntitySetting
    {
        private object value;

        /// <summary>
        /// Creates a setting holding a value.
        /// </summary>
        /// <param name="value">The setting's value</param>
        public EntitySetting(object value)
        {
            this.value = value;
        }

        /// <summary>
        /// Returns the value converted to T.
        /// </summary>
        public T GetValue<T>()
        {
            // The invariant culture makes stored text such as "10" parse the same on any machine.
            // Text that doesn't parse throws FormatException, and null throws for value types.
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Replaces the value.
        /// </summary>
        /// <param name="value">The new value</param>
        public void SetValue(object value)
        {
            this.value = value;
        }
    }
}
