using System.Collections.Generic;

namespace Encore.Utilities
{
    /// <summary>
    /// Storage by name, one store per thread.
    /// </summary>
    public static class ThreadStorage
    {
        /// <summary>
        /// Each thread sees its own field, starting null. A field initializer would run for only
        /// one thread, so SetData creates the store on first use.
        /// </summary>
        [System.ThreadStatic]
        private static Dictionary<string, object> data;

        /// <summary>
        /// Returns the value stored under a name on this thread, null if none is.
        /// </summary>
        /// <param name="key">The name</param>
        public static object GetData(string key)
        {
            object value = null;
            // A thread that never stored anything gets null without creating a store. A stored
            // null reads the same as no entry.
            data?.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// Stores a value under a name on this thread.
        /// </summary>
        /// <param name="key">The name</param>
        /// <param name="value">The value</param>
        public static void SetData(string key, object value)
        {
            if (data == null)
            {
                data = new Dictionary<string, object>();
            }
            data[key] = value;
        }
    }
}
