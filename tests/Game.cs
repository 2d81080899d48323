using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes and plays its commands, as the example does.
/// </summary>
static class Game
{
	/// <summary>
	/// Title, Enter, and the player standing at (0, 0) inside the lantern's light.
	/// </summary>
	public static void Level()
	{
		Scenes.Register();
		Host.quit = false;
		Host.Load("title");
		Input.mousePosition = new Vector3(400f, 300f, 0f);
		Run("return");
		Run("40");
	}

	public static void Run(string commands) => Assert.True(Program.Play(commands));

	/// <summary>The mouse command that points at a world position.</summary>
	public static string Mouse(float x, float y) => $"mouse {400 + (x - 5) * 30} {300 + (y - 5) * 30}";

	public static GameObject Find(string name) => Host.objects.LastOrDefault(g => g.name == name && g.activeInHierarchy);

	public static T Get<T>(string name) where T : Component => (T)Find(name).GetComponent(typeof(T));

	public static T Get<T>(GameObject g) where T : Component => (T)g.GetComponent(typeof(T));

	public static GameObject Spawn(string prefab, float x, float y) => (GameObject)Object.Instantiate(Host.objects.First(g => g.name == prefab), new Vector3(x, y, 0f), Quaternion.identity);

	public static int Count(string name) => Host.objects.Count(g => g.name == name && g.activeInHierarchy);
}
