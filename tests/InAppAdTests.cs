/*
 * Runs a local Python server as the source of the in-app ads and opens their screen. It checks the
 * three entries, with their labels and icons, then the opened link and going back. It also checks
 * the internet message when the network is off or the server is gone.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class InAppAdTests : SceneTest
{
	[Fact]
	public void MoreAppsListsTheServersAppsOpensThemAndTellsWhenNoneCanBeHad()
	{
		// Port 0 lets the system pick a free port, which is released again for the server to take.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		using Process server = Process.Start("python3", new[] { Path.Combine(Root, "stubs", "inappad", "server.py"), port.ToString() });
		try
		{
			// Waits up to about ten seconds, in 100 ms steps, for the server to accept
			// connections.
			for (int i = 0; i < 100 && !Listening(port); i++)
				Thread.Sleep(100);
			// HttpClients made afterwards, as in the WWW stub, send requests through this proxy,
			// so the game's HTTP requests reach the local server.
			HttpClient.DefaultProxy = new WebProxy("127.0.0.1", port);
			GameObject screen = Scene.At("UI Root/Camera/InAppAdScreen");
			MyInAppAdManager manager = screen.GetComponent<MyInAppAdManager>();
			byte[] icon = File.ReadAllBytes(Path.Combine(Root, "stubs", "inappad", "icons", "icon.png"));
			
			screen.SetActive(true);
			Transform grid = GameObject.Find("UI Root/Camera/InAppAdScreen/Scrollview/Grid").transform;
			screen.SendMessage("OnApplicationPause", false);
			Assert.Equal(3, grid.childCount);
			string[] names = { "Word Quiz", "Flag Quiz", "Logo Quiz" };
			for (int i = 0; i < 3; i++)
			{
				GameObject entry = grid.GetChild(i).gameObject;
				UILabel[] labels = entry.GetComponentsInChildren<UILabel>();
				Assert.Equal((7000 + i).ToString(), entry.name);
				Assert.Equal(new[] { (i + 1).ToString(), names[i] }, new[] { labels[0].text, labels[1].text });
				Assert.Equal(icon, ((Texture2D)entry.GetComponentInChildren<UITexture>().mainTexture).bytes);
			}
			Assert.Equal("Name the country of each flag.\nThree hundred flags", grid.GetChild(1).gameObject.GetComponentsInChildren<UILabel>()[2].text);
			Assert.False(manager.lbl_loading.activeSelf || manager.lbl_verifyInternet.activeSelf);
			
			grid.GetChild(1).gameObject.SendMessage("OnClick");
			Assert.Equal(1, Logged("OpenURL: http://apps.example/flag-quiz"));
			Assert.Equal(1, Logged("PlayOneShot: click"));
			manager.BackButton.SendMessage("OnClick");
			Assert.False(screen.activeSelf);
			
			Application.internetReachability = NetworkReachability.NotReachable;
			screen.SetActive(true);
			Assert.True(manager.lbl_verifyInternet.activeSelf);
			Assert.Equal(0, grid.childCount);
			
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			// With the server gone the request fails, and the screen shows the internet message
			// again with no entries.
			server.Kill();
			server.WaitForExit();
			screen.SendMessage("OnApplicationPause", false);
			Assert.True(manager.lbl_verifyInternet.activeSelf);
			Assert.Equal(0, grid.childCount);
		}
		finally
		{
			server.Kill();
		}
	}
	
	/// <summary>
	/// True once a TCP connection to the port succeeds.
	/// </summary>
	private static bool Listening(int port)
	{
		try
		{
			new TcpClient("127.0.0.1", port).Dispose();
			return true;
		}
		catch (SocketException)
		{
			return false;
		}
	}
}
