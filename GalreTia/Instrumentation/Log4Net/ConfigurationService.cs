/*
 * Adapts log4net to the ILogger interfaces. CreateFromXml reuses or creates the named repository,
 * loads the XML configuration into it and returns a provider that takes its loggers from that
 * repository. UpdateFileName later redirects a file appender of that repository.
 */
using System;
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;

namespace GalreTia.Instrumentation.Log4Net
{
	/// <summary>Configures a named log4net repository from an XML file and hands out its loggers.</summary>
	public class ConfigurationService
	{
		public ILoggerProvider CreateFromXml(string repositoryName, string configFile)
		{
			// Looking the name up first lets CreateFromXml run again for one repository, as
			// CreateRepository fails on a name already in use.
			var repository = LogManager.GetAllRepositories().FirstOrDefault(r => r.Name == repositoryName)
				?? LogManager.CreateRepository(repositoryName);
			XmlConfigurator.Configure(repository, new FileInfo(configFile));
			return new Provider(repositoryName);
		}

		/// <summary>Points the file appender of the repository named appenderName at fileName.</summary>
		public void UpdateFileName(string repositoryName, string appenderName, string fileName)
		{
			foreach (var appender in LogManager.GetRepository(repositoryName).GetAppenders().OfType<FileAppender>())
			{
				if (appender.Name != appenderName) continue;
				appender.File = fileName;
				// The new File takes effect only once ActivateOptions reopens the appender.
				appender.ActivateOptions();
			}
		}

		private class Provider : ILoggerProvider
		{
			private readonly string _repository;
			public Provider(string repository) { _repository = repository; }
			public ILogger Get(string name) { return new Logger(LogManager.GetLogger(_repository, name)); }
		}

		private class Logger : ILogger
		{
			private readonly ILog _log;
			public Logger(ILog log) { _log = log; }
			/// <summary>
			/// ILog has no Trace method, so the call goes through the underlying logger with
			/// Level.Trace.
			/// </summary>
			public void Trace(string message) { _log.Logger.Log(typeof(Logger), Level.Trace, message, null); }
			public void Debug(string message) { _log.Debug(message); }
			public void Warn(string message) { _log.Warn(message); }
			public void Error(Exception exception) { _log.Error(exception.Message, exception); }
		}
	}
}
