using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, as a first start: a new persistentDataPath, the ad services
// with ads and no listeners, and the example's scene loaded. What is logged is kept in log.
public abstract class SceneTest
{
	protected static readonly string Root = FindRoot(AppContext.BaseDirectory);
	private readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Application.streamingAssetsPath = Path.Combine(Root, "Assets", "StreamingAssets");
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		FlurryAndroid.hasAds = InMobiAndroid.hasAds = true;
		foreach (FieldInfo adEvent in typeof(FlurryAndroidManager).GetFields().Concat(typeof(InMobiAndroidManager).GetFields()))
			adEvent.SetValue(null, null);
		Console.SetOut(log);
		Scene.Load();
	}

	// How many times this line was logged.
	protected int Logged(string line) => log.ToString().Split(Environment.NewLine).Count(l => l == line);

	private static string FindRoot(string dir) => Directory.Exists(Path.Combine(dir, "stubs")) ? dir : FindRoot(Path.GetDirectoryName(dir));
}
