namespace strange.extensions.command.api
{
	/// <summary>
	/// Only key; it names where the pool for pooled commands is kept.
	/// </summary>
	public enum CommandKeys
	{
		/// <summary>
		/// Key under which the command pool is stored during Pooled commands
		/// </summary>
		COMMAND_POOL
	}
}
