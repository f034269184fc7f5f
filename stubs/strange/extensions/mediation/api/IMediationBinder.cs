// Stand-in for StrangeIoC: the view and mediation binder interfaces.
namespace strange.extensions.mediation.api
{
	/// <summary>Marks a view; named by IContextView.</summary>
	public interface IView
	{
	}

	/// <summary>Binds view types to mediator types.</summary>
	public interface IMediationBinder
	{
		IMediationBinding Bind<T>();
	}

	/// <summary>The mediators added to each view of one type.</summary>
	public interface IMediationBinding
	{
		IMediationBinding To<T>();
	}
}
