using System;

namespace strange.extensions.context.api
{
	/// <summary>
	/// Codes saying which piece a Context found missing at startup.
	/// </summary>
	public enum ContextExceptionType
	{
		/// <summary>
		/// Exception thrown if View and Context are mutually missing
		/// </summary>
		NO_CONTEXT_VIEW,

		/// <summary>
		/// Exception thrown if Context cannot find a MediationBinder while attempting to Launch
		/// </summary>
		NO_MEDIATION_BINDER
	}
}
