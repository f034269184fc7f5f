using System;

namespace strange.extensions.command.api
{
	/// <summary>
	/// Codes saying which rule a Command broke when an exception is raised.
	/// </summary>
	public enum CommandExceptionType
	{
		/// <summary>
		/// Exception thrown if a Command overrides the Execute method
		/// </summary>
		EXECUTE_OVERRIDE,

		/// <summary>
		/// Exception thrown if a Command fires with no mappings
		/// </summary>
		NULL_BINDING,

		/// <summary>
		/// Exception thrown if a Command instance has a constructor
		/// </summary>
		BAD_CONSTRUCTOR
	}
}
