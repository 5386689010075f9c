// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement): loads the scenes that the host registers, at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName, null); }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestScene(sceneName, op);
			return op;
		}

		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
	}
}
