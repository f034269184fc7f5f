using strange.extensions.command.impl;
using Lorratro.Codebreaker.Signals;

namespace Lorratro.Codebreaker.Controllers
{
	/// <summary>
	///  Command triggered when the intro finishes playing.
	/// </summary>
	public class IntroFinishedCommand : Command
	{
		[Inject]
		public StartDemoSignal startDemoSignal { get; set; }

	    /// <summary>
	    /// The demo starts only when this command runs after the intro.
	    /// </summary>
	    public override void Execute()
	    {
	        startDemoSignal.Dispatch();
		}
	}
}
