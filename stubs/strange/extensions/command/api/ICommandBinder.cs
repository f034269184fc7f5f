// Stand-in for StrangeIoC: the command binder and binding interfaces.
namespace strange.extensions.command.api
{
	/// <summary>Binds a trigger (here: a signal type) to commands.</summary>
	public interface ICommandBinder
	{
		ICommandBinding Bind<T>();
	}

	/// <summary>The commands run for one trigger, refined in a chain.</summary>
	public interface ICommandBinding
	{
		/// <summary>Adds a command (one or more, run in the order added).</summary>
		ICommandBinding To<T>();

		/// <summary>The binding is dropped after its first dispatch.</summary>
		ICommandBinding Once();

		/// <summary>Each command starts when the previous one has ended.</summary>
		ICommandBinding InSequence();
	}
}
