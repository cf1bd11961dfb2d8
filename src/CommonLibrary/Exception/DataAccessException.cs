namespace Encore.Exception
{
    /// <summary>
    /// Thrown when data can't be read or written.
    /// </summary>
    public class DataAccessException : System.Exception
    {
        /// <summary>
        /// Creates the exception.
        /// </summary>
        /// <param name="message">What failed</param>
        /// <param name="innerException">The cause</param>
        public DataAccessException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
