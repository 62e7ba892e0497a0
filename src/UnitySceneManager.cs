using UnityEngine.SceneManagement;

/// <summary>
/// The game's wrapper over the engine's scene loading.
/// </summary>
public static class UnitySceneManager
{
	public const string MenuSceneName = "Menu";
	public const string GameSceneName = "Game";

	public static string CurrentSceneName
	{
		get { return SceneManager.GetActiveScene().name; }
	}

	public static void LoadUnityScene(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}

	public static bool CurrentSceneEquals(string sceneName)
	{
		return CurrentSceneName == sceneName;
	}
}
