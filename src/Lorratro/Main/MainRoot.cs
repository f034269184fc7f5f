using strange.extensions.context.impl;

namespace Lorratro.Main
{
	/// <summary>
	/// Root of the first scene. Its object is kept through every later scene load.
	/// </summary>
	public class MainRoot : ContextView
	{
		void Awake()
		{
			DontDestroyOnLoad(gameObject);
			context = new MainContext(this, true);
			context.Start();
		}
	}
}
