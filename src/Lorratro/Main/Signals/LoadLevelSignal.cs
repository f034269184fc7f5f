using strange.extensions.signal.impl;

namespace Lorratro.Main.Signals
{
	/// <summary>
	/// Scenes to open in order: each by build index, or by the name at the same position where the
	/// index is -1.
	/// </summary>
	public class LoadLevelSignal : Signal<int[], string[]>
	{
	}
}
