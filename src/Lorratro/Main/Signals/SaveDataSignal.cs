using strange.extensions.signal.impl;

namespace Lorratro.Main.Signals
{
	/// <summary>
	/// Writes the player model to PlayerPrefs.
	/// </summary>
	public class SaveDataSignal : Signal
	{
	}
}
