using System;

namespace Encore.Utilities
{
    /// <summary>
    /// Checks arguments.
    /// </summary>
    public static class ArgumentValidator
    {
        /// <summary>
        /// Throws ArgumentException when the value is null or empty.
        /// </summary>
        /// <param name="value">The value to check</param>
        /// <param name="name">The argument's name</param>
        public static void CheckForEmptyString(string value, string name)
        {
            // Only null and the empty string throw. Text made only of whitespace passes.
            if (String.IsNullOrEmpty(value))
            {
                // name becomes the exception's ParamName.
                throw new ArgumentException("The value must not be empty.", name);
            }
        }
    }
}
