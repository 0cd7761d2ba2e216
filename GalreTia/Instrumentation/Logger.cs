using System;

namespace GalreTia.Instrumentation
{
	/// <summary>The severity of a log message.</summary>
	public enum LogLevel { Trace, Debug, Info, Warn, Error }

	/// <summary>A logger that writes every message through one method, Write.</summary>
	public abstract class Logger : ILogger
	{
		public abstract void Write(LogLevel level, string message);

		public void Trace(string message) { Write(LogLevel.Trace, message); }
		public void Debug(string message) { Write(LogLevel.Debug, message); }
		public void Warn(string message) { Write(LogLevel.Warn, message); }
		public void Error(Exception exception) { Write(LogLevel.Error, exception.ToString()); }
	}

	public static class InfoLoggerExtensions
	{
		/// <summary>Logs an information message; alwaysSkip drops it (for calls made very often).</summary>
		public static void InfoOrSkip(this ILogger logger, string message, bool alwaysSkip = false)
		{
			if (alwaysSkip) return;
			if (logger is Logger l) l.Write(LogLevel.Info, message);
			else logger?.Debug(message);
		}

		/// <summary>Writes a message of the given level to any logger.</summary>
		public static void Write(this ILogger logger, LogLevel level, string message)
		{
			if (logger is Logger l) { l.Write(level, message); return; }
			switch (level)
			{
				case LogLevel.Trace: logger.Trace(message); break;
				case LogLevel.Warn: logger.Warn(message); break;
				case LogLevel.Error: logger.Error(new Exception(message)); break;
				default: logger.Debug(message); break;
			}
		}
	}
}
