using System;
using System.Diagnostics;
using Encore.DAL.Interface;
using Encore.DataContainers;
using Encore.DI;
using Encore.Exception;
using Encore.Logger;

namespace Encore.Auditor
{
	/// <summary>
	/// Class that handles writing audit log entries to the database.
	/// </summary>
	public class DatabaseTraceListener : TraceListener
	{
		private IAuditLogDataAccess auditLogDataAccess;

		public DatabaseTraceListener()
		{
			try
			{
				this.auditLogDataAccess = (IAuditLogDataAccess)DIContext.GetObject("AuditLogDataAccess");
			}
			catch (System.Exception ex)
			{
				// A failed lookup stops the listener from being created, so Write never runs with
				// a null data access.
				throw new DataAccessException("DatabaseTraceListener::Constructor could not connect to database", ex);
			}
		}
		/// <summary>
		/// Unused method.  Do not modify unless specified.
		/// </summary>
		/// <param name="message"></param>
		[Obsolete ("This method has no implementation. Use Write(Object o) instead", true)]
		public override void Write(string message)
		{
		}
		/// <summary>
		/// Unused method.  Do not modify unless specified.
		/// </summary>
		/// <param name="message"></param>
		[Obsolete ("This method has no implementation. Use WriteLine(Object o) instead", true)]
		public override void WriteLine(string message)
		{
		}
		public override void Write(object o)
		{
			// Any object other than an AuditLogRecord makes this cast throw InvalidCastException;
			// null passes the cast and reaches AddAuditLogRecord.
			this.auditLogDataAccess.AddAuditLogRecord((AuditLogRecord)o);
		}
		public override void WriteLine(object o)
		{
			// A database record has no line ending, so WriteLine stores the same record as Write.
			Write(o);
		}


	}
}
