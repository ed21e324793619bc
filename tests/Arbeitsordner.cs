using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

// Die Tests wechseln das Arbeitsverzeichnis und PATH des Prozesses, darum laufen sie nacheinander.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Holmes.Tests
{
	/// <summary>
	/// Jeder Test läuft in einem neuen Ordner als Arbeitsverzeichnis, wo test.xml liegt.
	/// </summary>
	public class Arbeitsordner : IDisposable
	{
		protected string Ordner = Path.Combine(Path.GetTempPath(), "holmes-" + Guid.NewGuid().ToString("N"));
		private string altesVerzeichnis = Directory.GetCurrentDirectory();
		private string alterPfad = Environment.GetEnvironmentVariable("PATH");
		private Process server;

		protected static string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));

		public Arbeitsordner()
		{
			Directory.CreateDirectory(Ordner);
			Directory.SetCurrentDirectory(Ordner);
		}

		public virtual void Dispose()
		{
			Directory.SetCurrentDirectory(altesVerzeichnis);
			Environment.SetEnvironmentVariable("PATH", alterPfad);
			if (server != null) server.Kill();
			Directory.Delete(Ordner, true);
		}

		/// <summary>
		/// Legt eine Datei im Ordner an und gibt ihren Pfad zurück.
		/// </summary>
		protected string Datei(string name, string inhalt)
		{
			string pfad = Path.Combine(Ordner, name);
			Directory.CreateDirectory(Path.GetDirectoryName(pfad));
			File.WriteAllText(pfad, inhalt);
			return pfad;
		}

		/// <summary>
		/// Schreibt test.xml so, wie rek_Ordnerliste sie schreibt, mit den gegebenen Pfaden.
		/// </summary>
		protected void Index(params string[] pfade)
		{
			string xml = "<data>";
			foreach (string pfad in pfade) xml += "<Datei><Dateiname>" + pfad + "</Dateiname></Datei>";
			Datei("test.xml", xml + "</data>");
		}

		/// <summary>
		/// Legt ein Programm dieses Namens vorne auf PATH, das seine Argumente in name.txt schreibt.
		/// </summary>
		protected void Programm(string name)
		{
			string pfad = Datei("bin/" + name, "#!/bin/sh\necho \"$*\" > " + Path.Combine(Ordner, name) + ".txt\n");
			Process.Start(new ProcessStartInfo("chmod", "+x " + pfad) { UseShellExecute = false }).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(pfad) + ":" + alterPfad);
		}

		/// <summary>
		/// Wartet, bis das Programm aufgerufen wurde, und gibt seine Argumente zurück.
		/// </summary>
		protected string Aufruf(string name)
		{
			string pfad = Path.Combine(Ordner, name) + ".txt";
			for (int i = 0; i < 50 && !File.Exists(pfad); i++) Thread.Sleep(100);
			Thread.Sleep(100);
			return File.ReadAllText(pfad).Trim();
		}

		/// <summary>
		/// Gibt einen Port auf 127.0.0.1 zurück, an dem niemand horcht.
		/// </summary>
		protected static int FreierPort()
		{
			TcpListener horcher = new TcpListener(IPAddress.Loopback, 0);
			horcher.Start();
			int port = ((IPEndPoint)horcher.LocalEndpoint).Port;
			horcher.Stop();
			return port;
		}

		/// <summary>
		/// Startet den Stand-in-Suchserver mit diesen Seiten und leitet WebRequest über ihn, wie
		/// stubs/start es mit http_proxy tut.
		/// </summary>
		protected void Suchserver(params string[] seiten)
		{
			int port = FreierPort();
			string liste = Datei("seiten.txt", string.Join("\n", seiten));
			server = Process.Start(new ProcessStartInfo("python3", Stubs + "/suchserver.py " + port + " " + liste) { UseShellExecute = false });
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
			for (int i = 0; i < 50; i++)
			{
				try { new TcpClient("127.0.0.1", port).Close(); return; }
				catch (SocketException) { Thread.Sleep(100); }
			}
		}

		/// <summary>
		/// Liest ein privates Feld.
		/// </summary>
		protected static T Feld<T>(object objekt, string name)
		{
			return (T)objekt.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objekt);
		}

		/// <summary>
		/// Ruft eine private oder geschützte Methode.
		/// </summary>
		protected static void Rufe(object objekt, string name, params object[] argumente)
		{
			objekt.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objekt, argumente);
		}
	}
}
