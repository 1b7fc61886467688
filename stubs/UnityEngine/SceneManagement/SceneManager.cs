// Stand-in for Unity's SceneManager: there is no scene content, so loading only makes the named
// scene active.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		private static Scene active_scene;

		public static Scene GetActiveScene()
		{
			return active_scene;
		}

		public static void LoadScene(string scene_name)
		{
			active_scene = new Scene { name = scene_name };
		}
	}
}
