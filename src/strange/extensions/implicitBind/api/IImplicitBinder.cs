using System.Reflection;

namespace strange.extensions.implicitBind.api
{
	/// <summary>
	/// Interface constraint to enforce the two core requirements for an IImplicitBinder instance.
	/// 
	/// ScanForAnnotatedClasses, particularly in conjunction with UsingAssemblyOf() in ImplicitBindings,
	/// is particularly useful for discovering injectables and structuring Commands in code-units such
	/// as Warbler Modules. Missing in this implementation is any form of CommandBinder discovery. Adding
	/// such functionality would be risky in terms of executing Commands without sufficient concurrency
	/// control.
	/// </summary>
	public interface IImplicitBinder
	{
		/// <summary>
		/// Scans for annotated classes in the given namespaces; Assembly names the assembly that is
		/// searched.
		/// </summary>
		void ScanForAnnotatedClasses(string[] usingNamespaces);
		Assembly Assembly{ get; set;}
	}
}
