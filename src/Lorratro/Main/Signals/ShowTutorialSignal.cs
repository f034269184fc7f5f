using strange.extensions.signal.impl;

namespace Lorratro.Main.Signals
{
	/// <summary>
	/// Opens the tutorial at a page, or from page 0 with every button for -1.
	/// </summary>
	public class ShowTutorialSignal : Signal<int>
	{
	}
}
