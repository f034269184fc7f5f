// The example's scene list: every scene and prefab the game loads, registered with the host.
public static class Scenes
{
	public static void RegisterAll()
	{
		MainScenes.Register();
		LevelScene.Register();
		Prefabs.Register();
	}
}
