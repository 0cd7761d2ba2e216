using System;
using System.Threading;

namespace GalreTia.MVVM.Services.Provider
{
	/// <summary>
	/// Runs view work on the UI thread: the host that has one hands its context in (a WPF or
	/// WinForms shell sets Context at start); without one the work runs on the calling thread, one
	/// piece of work at a time as on a UI thread.
	/// </summary>
	public static class Dispatcher
	{
		private static readonly object _gate = new object();

		public static SynchronizationContext Context { get; set; }

		public static void Invoke(Action action)
		{
			if (Context == null || Context == SynchronizationContext.Current) lock (_gate) action();
			else Context.Send(_ => action(), null);
		}
	}
}
