using System;
using System.Collections.Generic;
using Encore.DAL;

namespace Encore.DI
{
    /// <summary>
    /// Creates the objects registered by name.
    /// </summary>
    public static class DIContext
    {
        /// <summary>
        /// These are factories, not instances: each GetObject call builds a new object. Names are
        /// matched exactly, case included.
        /// </summary>
        private static readonly Dictionary<string, Func<object>> registry = new Dictionary<string, Func<object>>
        {
            { "AppConfigDataAccess", () => new AppConfigDataAccess() },
            { "AuditLogDataAccess", () => new AuditLogDataAccess() }
        };

        /// <summary>
        /// Returns a new instance of the object registered under a name; throws KeyNotFoundException for any other name.
        /// </summary>
        /// <param name="name">The name the object is registered under</param>
        public static object GetObject(string name)
        {
            return registry[name]();
        }
    }
}
