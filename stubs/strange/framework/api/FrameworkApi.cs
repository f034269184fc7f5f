// Stand-in for StrangeIoC: the framework api types that the api files in src/strange name (SemiBinding, ICrossContextInjectionBinder).
namespace strange.framework.api
{
	/// <summary>How many values a binding holds; SemiBinding only uses ONE.</summary>
	public enum BindingConstraintType
	{
		ONE
	}

	/// <summary>Named by SemiBinding; nothing calls it.</summary>
	public interface IManagedList
	{
	}

	/// <summary>Named by SemiBinding; nothing calls it.</summary>
	public interface ISemiBinding : IManagedList
	{
	}

	/// <summary>Gives an instance of a bound type.</summary>
	public interface IInstanceProvider
	{
		T GetInstance<T>();
	}
}
