using System;

namespace GalreTia.MVVM.Services.Provider
{
	/// <summary>
	/// Runs view work as on a UI thread: the view (a WPF shell) is absent, so the work runs on the
	/// calling thread, one piece of work at a time.
	/// </summary>
	public static class Dispatcher
	{
		private static readonly object _gate = new object();

		public static void Invoke(Action action)
		{
			lock (_gate) action();
		}
	}
}
