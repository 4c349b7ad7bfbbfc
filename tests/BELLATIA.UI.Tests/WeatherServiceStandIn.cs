/*
 * Runs WeatherService.exe under mono as a child process on a loopback port the OS picks, and
 * exposes its base URL. The constructor returns once the child has written a line, and Dispose
 * kills it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace BELLATIA.UI.Tests
{
	/// <summary>
	/// The weather data service's stand-in, started on a free loopback port for a test class.
	/// </summary>
	public sealed class WeatherServiceStandIn : IDisposable
	{
		private readonly Process process;

		public WeatherServiceStandIn()
		{
			// Port 0 makes the OS choose a free port. The listener is stopped at once so the child
			// process can bind that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://localhost:" + port + "/";
			ProcessStartInfo start = new ProcessStartInfo("mono", "WeatherService.exe " + port);
			start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			process = Process.Start(start);
			// Blocks until the child writes its first output line. The line's content is ignored.
			process.StandardOutput.ReadLine();
		}

		public string Url { get; private set; }

		public void Dispose()
		{
			process.Kill();
			// Waiting after Kill means the process has ended before Dispose returns.
			process.WaitForExit();
		}
	}
}
