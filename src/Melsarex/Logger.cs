/*
 * Writes plain messages, or an exception's message after "Error: ", to the console.
 */
using System;

namespace Melsarex
{
	public static class Logger
	{
		public static void Log(string message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(Exception e)
		{
			Console.WriteLine("Error: " + e.Message);
		}
	}
}
