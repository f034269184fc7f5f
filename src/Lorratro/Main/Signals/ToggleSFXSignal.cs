using strange.extensions.signal.impl;

namespace Lorratro.Main.Signals
{
	/// <summary>
	/// Flips the sound-effect mute setting.
	/// </summary>
	public class ToggleSFXSignal : Signal
	{
	}
}
