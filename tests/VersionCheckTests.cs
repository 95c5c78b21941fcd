/*
 * Runs the menu's version check against a local Python stub reached through http_proxy. Each stub
 * runs on a fresh free port and is killed after its check. A final run points the proxy at an
 * unused port to show a failed check leaves the menu usable.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class VersionCheckTests
{
	static int FreePort()
	{
		// Binding port 0 lets the system pick a free port, which is read and released for the
		// stub.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>
	/// Starts stubs/update_server.py on a free loopback port and waits until it answers.
	/// </summary>
	static Process Server(int port, string version)
	{
		string dir = AppContext.BaseDirectory;
		// Walks up from the test output folder until the stubs directory is found.
		while (!File.Exists(Path.Combine(dir, "stubs", "update_server.py")))
			dir = Path.GetDirectoryName(dir);
		Process server = Process.Start("python3", Path.Combine(dir, "stubs", "update_server.py") + " " + port + " " + version);
		// Polls up to 100 times, 50 ms apart (about 5 s), until a TCP connect succeeds.
		for (int i = 0; i < 100; i++)
		{
			try
			{
				new TcpClient("127.0.0.1", port).Dispose();
				break;
			}
			catch (SocketException)
			{
				Thread.Sleep(50);
			}
		}
		return server;
	}

	/// <summary>
	/// A new run whose first menu asks the update server through http_proxy on that port.
	/// </summary>
	static bool MenuShowsNewVersion(int port)
	{
		Run.New();
		// The variable stays set for the rest of the process, so later calls must pass their own
		// port.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		Host.Online(true);
		Host.Load("Scene_Menu");
		Host.Frame();
		return Run.Get<Renderer>("NewVersion").enabled;
	}

	[Fact]
	public void TheMenuShowsNewVersionOnlyWhenTheServerHasAHigherNumber()
	{
		foreach (string version in new[] { "239", "238" })
		{
			int port = FreePort();
			using (Process server = Server(port, version))
			{
				try
				{
					// A stub answering 239 sets bNewVersionAvailable and shows NewVersion, while
					// 238 leaves both off.
					Assert.Equal(version == "239", MenuShowsNewVersion(port));
					Assert.Equal(version == "239", GlobalScript.bNewVersionAvailable);
				}
				finally
				{
					// Kill is needed because disposing the Process object alone leaves the Python
					// server running.
					server.Kill();
				}
			}
		}

		// Nothing listens on this port, so the check fails; after 200 frames a tap still opens
		// Level_001.
		Assert.False(MenuShowsNewVersion(FreePort()));
		Assert.False(GlobalScript.bNewVersionAvailable);
		Host.Frames(200);
		Run.Tap(312, 648);
		Assert.Equal("Level_001", Host.SceneName);
	}
}
