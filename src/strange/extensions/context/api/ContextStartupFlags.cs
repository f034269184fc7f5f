using System;

namespace strange.extensions.context.api
{
	/// <summary>
	/// AUTOMATIC is zero, meaning no flags set. Combine MANUAL_MAPPING and MANUAL_LAUNCH with OR.
	/// </summary>
	[Flags]
	public enum ContextStartupFlags
	{
		/// <summary>
		/// Indicates that View Mappings will be handled automatically according to the wishes of the Mediation Binder
		/// </summary>
		AUTOMATIC = 0,

		/// <summary>
		/// Indicates that the developer will provide custom mappings using Mediation Binder
		/// </summary>
		MANUAL_MAPPING = 1,

		/// <summary>
		/// Indicates that the developer will manually fire the StartSignal, rather than let it happen automatically after Launch
		/// </summary>
		MANUAL_LAUNCH = 2
	}
}
