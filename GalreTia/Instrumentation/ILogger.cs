using System;

namespace GalreTia.Instrumentation
{
	/// <summary>A named logger.</summary>
	public interface ILogger
	{
		void Trace(string message);
		void Debug(string message);
		void Warn(string message);
		void Error(Exception exception);
	}

	/// <summary>Hands out the loggers of one configuration by name.</summary>
	public interface ILoggerProvider
	{
		ILogger Get(string name);
	}

	/// <summary>Logging calls that do nothing when there is no logger (logging is off).</summary>
	public static class LoggerExtensions
	{
		public static void TraceOrSkip(this ILogger logger, string message) { logger?.Trace(message); }
		public static void DebugOrSkip(this ILogger logger, string message) { logger?.Debug(message); }
		public static void WarnOrSkip(this ILogger logger, string message) { logger?.Warn(message); }
		public static void ErrorOrSkip(this ILogger logger, Exception exception) { logger?.Error(exception); }
	}
}
