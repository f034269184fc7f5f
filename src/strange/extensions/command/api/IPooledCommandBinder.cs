using strange.framework.api;
using strange.extensions.pool.impl;

namespace strange.extensions.command.api
{
	/// <summary>
	/// A Command Binder that pools commands.
	/// </summary>
	public interface IPooledCommandBinder
	{
		/// <summary>
		/// Gets the shared pool of the given type.
		/// 
		/// If no pool has been declared, it is created.
		/// </summary>
		Pool<T> GetPool<T>();

		/// <summary>
		/// Gets a value indicating whether the binder is actively using command pooling.
		/// 
		/// If false, the binder will create commands anew at each instantiation.
		/// </summary>
		bool usePooling {get;set;}
	}
}
