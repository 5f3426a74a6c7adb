using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The program's start: `dotnet run --project host -- NAME [ARGS]` runs one job of the game. Each job is a scene class
/// of the host named after it (ArcheryScene is `archery`) with a static Run(string[] args).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		SortedDictionary<string, MethodInfo> jobs = new SortedDictionary<string, MethodInfo>();
		foreach (Type type in typeof(Program).Assembly.GetTypes())
		{
			MethodInfo run = type.GetMethod("Run", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string[]) }, null);
			if (type.Name.EndsWith("Scene") && run != null)
			{
				jobs[type.Name.Substring(0, type.Name.Length - "Scene".Length).ToLowerInvariant()] = run;
			}
		}
		MethodInfo job;
		if (args.Length == 0 || !jobs.TryGetValue(args[0], out job))
		{
			Console.WriteLine("usage: dotnet run --project host -- NAME [ARGS]; NAME is one of: " + string.Join(", ", jobs.Keys));
			return args.Length == 0 ? 0 : 1;
		}
		string[] rest = new string[args.Length - 1];
		Array.Copy(args, 1, rest, 0, rest.Length);
		job.Invoke(null, new object[] { rest });
		return 0;
	}
}
