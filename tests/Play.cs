using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game as a player starts it: the host, the scripts and the stand-ins loaded afresh (so every
/// static starts clean), a data folder of its own, and the host's typed commands.
/// </summary>
public sealed class Play : IDisposable
{
	sealed class Fresh : AssemblyLoadContext
	{
		public Fresh() : base(true) { }
		protected override Assembly Load(AssemblyName name) =>
			name.Name is "Host" or "Game" or "Stubs" ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
	}

	static Play() => DownloadHost.Ready();

	readonly Fresh context = new Fresh();
	readonly StringBuilder output = new StringBuilder();
	readonly object session;
	readonly MethodInfo execute;
	public readonly string Data;

	/// <summary>Starts at a scene; setup runs first, as a test's own calls before the player starts.</summary>
	public Play(string scene, Action<Play> setup = null, string data = null)
	{
		Data = data ?? Directory.CreateTempSubdirectory("cricket").FullName;
		Environment.SetEnvironmentVariable("CRICKET_DATA", Data);
		foreach (string name in new[] { "Stubs", "Game" }) context.LoadFromAssemblyName(new AssemblyName(name));
		Assembly host = context.LoadFromAssemblyName(new AssemblyName("Host"));
		Type engine = Type("UnityEngine.Engine");
		engine.GetField("Print").SetValue(null, (Action<string>)(line => output.AppendLine(line)));
		setup?.Invoke(this);
		session = Activator.CreateInstance(host.GetType("Host.Session"));
		execute = session.GetType().GetMethod("Execute");
		session.GetType().GetMethod("Start").Invoke(session, new object[] { scene });
	}

	public Type Type(string name) => context.Assemblies.Select(a => a.GetType(name)).First(t => t != null);

	/// <summary>A test's own call of a static method in the running game.</summary>
	public object Call(string type, string method, params object[] args) =>
		Type(type).GetMethods().First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(null, args);

	public object Static(string type, string field) => (object)Type(type).GetField(field)?.GetValue(null) ?? Type(type).GetProperty(field).GetValue(null);

	/// <summary>The component of the named type on a game object of the running game.</summary>
	public dynamic Component(object gameObject, string type) =>
		gameObject.GetType().GetMethod("GetComponent").MakeGenericMethod(Type(type)).Invoke(gameObject, null);

	public object Enum(string type, string value) => System.Enum.Parse(Type(type), value);

	/// <summary>Runs the commands and returns what the game printed meanwhile.</summary>
	public string Do(params string[] commands)
	{
		int start = output.Length;
		foreach (string c in commands) execute.Invoke(session, new object[] { c });
		return output.ToString(start, output.Length - start);
	}

	public string Output => output.ToString();

	/// <summary>Runs frames until the game prints the marker (at most the given game seconds) and returns what it printed.</summary>
	public string Until(string marker, double seconds = 20) => Until(seconds, marker);

	/// <summary>Runs frames until the game prints any of the markers.</summary>
	public string Until(double seconds, params string[] markers)
	{
		int start = output.Length;
		string marker = string.Join(" or ", markers);
		for (int i = 0; i < seconds / 0.02; i++)
		{
			execute.Invoke(session, new object[] { "wait 0.02" });
			string since = output.ToString(start, output.Length - start);
			if (markers.Any(since.Contains)) return since;
		}
		string all = output.ToString(), tail = all.Substring(Math.Max(0, all.Length - 3000));
		throw new Xunit.Sdk.XunitException("the game never printed " + marker + " in " + seconds + " s; it printed:\n" + tail.Replace("> wait 0.02\n", ""));
	}

	/// <summary>The text an object shows, by its path as show prints it (e.g. HUD/Target), or null.</summary>
	public string Text(string path) => Do("show").Split('\n').Where(l => l.StartsWith("[text] " + path + ": "))
		.Select(l => l.Substring(("[text] " + path + ": ").Length).TrimEnd('\r')).FirstOrDefault();

	/// <summary>Every text shown at that path, in scene order (e.g. the scoreboard's cells).</summary>
	public string[] Texts(string path) => Do("show").Split('\n').Where(l => l.StartsWith("[text] " + path + ": "))
		.Select(l => l.Substring(("[text] " + path + ": ").Length).TrimEnd('\r')).ToArray();

	public string Pref(string key) => Do("prefs").Split('\n').Where(l => l.StartsWith("[pref] " + key + " = "))
		.Select(l => l.Substring(("[pref] " + key + " = ").Length).TrimEnd('\r')).FirstOrDefault();

	public void Dispose()
	{
		context.Unload();
		try { Directory.Delete(Data, true); } catch (IOException) { }
	}
}

/// <summary>
/// A loopback server standing in for the download host, reached through the proxy setting as a phone's
/// client would reach the real host: the client tunnels through it (CONNECT) and it answers over TLS with a
/// certificate for the host from a test authority that this process trusts. The test picks what it answers.
/// </summary>
public static class DownloadHost
{
	public static byte[] File;
	static readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	static readonly X509Certificate2 certificate;

	[DllImport("libc")]
	static extern int setenv(string name, string value, int overwrite);

	static DownloadHost()
	{
		using RSA authorityKey = RSA.Create(2048), hostKey = RSA.Create(2048);
		var authorityRequest = new CertificateRequest("CN=Test download authority", authorityKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
		authorityRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
		authorityRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign, true));
		using X509Certificate2 authority = authorityRequest.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
		var hostRequest = new CertificateRequest("CN=downloads.example", hostKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
		var names = new SubjectAlternativeNameBuilder();
		names.AddDnsName("downloads.example");
		hostRequest.CertificateExtensions.Add(names.Build());
		using X509Certificate2 signed = hostRequest.Create(authority, DateTimeOffset.Now.AddHours(-1), DateTimeOffset.Now.AddHours(12), new byte[] { 1, 2, 3, 4 });
		certificate = X509CertificateLoader.LoadPkcs12(signed.CopyWithPrivateKey(hostKey).Export(X509ContentType.Pfx), null);
		// the native TLS library reads the trusted authorities from SSL_CERT_FILE on its first use
		string trusted = Path.Combine(Directory.CreateTempSubdirectory("cricket-ca").FullName, "authority.pem");
		System.IO.File.WriteAllText(trusted, authority.ExportCertificatePem());
		setenv("SSL_CERT_FILE", trusted, 1);

		listener.Start();
		string proxy = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
		foreach (string v in new[] { "https_proxy", "HTTPS_PROXY" }) Environment.SetEnvironmentVariable(v, proxy);
		foreach (string v in new[] { "no_proxy", "NO_PROXY" }) Environment.SetEnvironmentVariable(v, null);
		new Thread(Serve) { IsBackground = true }.Start();
	}

	/// <summary>The tunnel's CONNECT line and the request line sent through it.</summary>
	public static string LastRequest;

	/// <summary>Listening, with the proxy setting pointing here, before any client reads that setting.</summary>
	public static void Ready() { }

	public static void Answer(byte[] file) => File = file;

	static void Serve()
	{
		while (true)
		{
			using TcpClient client = listener.AcceptTcpClient();
			using NetworkStream stream = client.GetStream();
			try
			{
				string connect = ReadHead(stream);
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
				using var tls = new SslStream(stream);
				tls.AuthenticateAsServer(certificate);
				LastRequest = connect + "\n" + ReadHead(tls);
				byte[] body = File ?? Encoding.ASCII.GetBytes("not found");
				string head = (File == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
				tls.Write(Encoding.ASCII.GetBytes(head));
				tls.Write(body);
			}
			// a client that gives up (e.g. refusing the certificate) leaves its test to fail on what it got
			catch (Exception e) when (e is IOException or System.Security.Authentication.AuthenticationException) { }
		}
	}

	/// <summary>Reads a request's head byte by byte (so nothing after it is taken) and returns its first line.</summary>
	static string ReadHead(Stream stream)
	{
		var head = new StringBuilder();
		while (!head.ToString().EndsWith("\r\n\r\n"))
			head.Append((char)(stream.ReadByte() is int b and >= 0 ? b : throw new IOException("the client closed the connection")));
		return head.ToString().Split("\r\n")[0];
	}
}
