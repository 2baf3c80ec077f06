// The plain stand-in for the game's server (not the real server): its console start.
// Settings: --port N or PARENT_SERVER_PORT (default 8090), --update N or PARENT_SERVER_UPDATE (default 0),
// --data FILE or PARENT_SERVER_DATA (the JSON file that keeps accounts and progress; none: in memory).
namespace ParentServer;

public static class Program
{
	public static int Main(string[] args)
	{
		int port = Setting(args, "--port", "PARENT_SERVER_PORT", 8090);
		GameServer server;
		try
		{
			server = GameServer.Start(port, Console.Out, Setting(args, "--data", "PARENT_SERVER_DATA"));
		}
		catch (Exception e)
		{
			Console.Error.WriteLine($"cannot listen on port {port}: {e.Message}");
			return 1;
		}
		server.UpdateType = Setting(args, "--update", "PARENT_SERVER_UPDATE", 0);
		Console.WriteLine($"server listening on {server.BaseUrl}");
		var done = new ManualResetEvent(false);
		Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
		// At a terminal the server ends when stdin closes; with stdin redirected (e.g. /dev/null) it waits for Ctrl-C.
		if (!Console.IsInputRedirected)
			new Thread(() => { while (Console.In.ReadLine() != null) { } done.Set(); }) { IsBackground = true }.Start();
		done.WaitOne();
		server.Stop();
		return 0;
	}

	static int Setting(string[] args, string flag, string env, int fallback) => int.TryParse(Setting(args, flag, env), out int n) ? n : fallback;

	static string Setting(string[] args, string flag, string env)
	{
		int i = Array.IndexOf(args, flag);
		return i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable(env);
	}
}
