using System;
using System.Collections.Generic;

/// <summary>
/// The program's start: `dotnet run --project host -- NAME [ARGS]` runs one job of the game.
/// </summary>
public static class Program
{
	/// <summary>
	/// Each job by name, with what it does when started with its arguments.
	/// </summary>
	public static readonly Dictionary<string, Action<string[]>> s_Jobs = new Dictionary<string, Action<string[]>>
	{
	};

	public static int Main(string[] args)
	{
		Action<string[]> job;
		if (args.Length == 0 || !s_Jobs.TryGetValue(args[0], out job))
		{
			Console.WriteLine("usage: dotnet run --project host -- NAME [ARGS]; NAME is one of: " + string.Join(", ", s_Jobs.Keys));
			return args.Length == 0 ? 0 : 1;
		}
		string[] rest = new string[args.Length - 1];
		Array.Copy(args, 1, rest, 0, rest.Length);
		job(rest);
		return 0;
	}
}
