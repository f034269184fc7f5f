// Stand-in for StrangeIoC: IContext, what a ContextView holds.
namespace strange.extensions.context.api
{
	public interface IContext
	{
		/// <summary>Makes the bindings and, if auto-starting, launches.</summary>
		IContext Start();
	}
}
