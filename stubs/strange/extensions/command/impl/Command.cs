// Stand-in for StrangeIoC: Command, the base of the game's commands (Execute, Retain, Release).
using System;

namespace strange.extensions.command.impl
{
	/// <summary>
	/// Made anew and injected for each dispatch. It ends when Execute returns, unless it called
	/// Retain; then it ends when Release is called.
	/// </summary>
	public class Command
	{
		private bool retained;
		private bool executed;
		private bool ended;
		private Action whenEnded;

		public virtual void Execute()
		{
		}

		/// <summary>Keeps the command running after Execute returns, until Release.</summary>
		public virtual void Retain()
		{
			retained = true;
		}

		/// <summary>Ends a retained command (the next command of a sequence starts now).</summary>
		public virtual void Release()
		{
			retained = false;
			if (executed)
			{
				End();
			}
		}

		/// <summary>Runs the command; whenEnded is called once, when it ends.</summary>
		internal void Run(Action whenEnded)
		{
			this.whenEnded = whenEnded;
			Execute();
			executed = true;
			if (!retained)
			{
				End();
			}
		}

		private void End()
		{
			if (ended)
			{
				return;
			}
			ended = true;
			if (whenEnded != null)
			{
				whenEnded();
			}
		}
	}
}
