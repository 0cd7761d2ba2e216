using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace GalreTia.MVVM
{
	/// <summary>A command over two delegates: what it does and whether it can.</summary>
	public class RelayCommand : ICommand
	{
		private readonly Action<object> _execute;
		private readonly Func<object, bool> _canExecute;

		public RelayCommand(Action<object> execute, Func<object, bool> canExecute)
		{
			_execute = execute;
			_canExecute = canExecute;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter) { return _canExecute == null || _canExecute(parameter); }

		public void Execute(object parameter) { _execute(parameter); }

		public void RaiseCanExecuteChanged() { CanExecuteChanged?.Invoke(this, EventArgs.Empty); }
	}

	/// <summary>A command whose work is a task.</summary>
	public interface IAsyncCommand : ICommand
	{
	}

	/// <summary>
	/// An asynchronous command: each Execute starts the work and exposes it as Execution, a
	/// NotifyTaskCompletion that tells when the task ends or fails.
	/// </summary>
	public class AsyncRelayCommand<TResult> : Notifier, IAsyncCommand
	{
		private readonly Func<object, CancellationToken, Task<TResult>> _command;
		private readonly Func<object, bool> _canExecute;
		private NotifyTaskCompletion<TResult> _execution;

		public AsyncRelayCommand(Func<object, CancellationToken, Task<TResult>> command, Func<object, bool> canExecute)
		{
			_command = command;
			_canExecute = canExecute;
		}

		public NotifyTaskCompletion<TResult> Execution
		{
			get { return _execution; }
			private set { _execution = value; OnPropertyChanged(); }
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return (Execution == null || Execution.Task.IsCompleted) && (_canExecute == null || _canExecute(parameter));
		}

		public void Execute(object parameter)
		{
			Execution = new NotifyTaskCompletion<TResult>(_command(parameter, CancellationToken.None));
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>A task that raises PropertyChanged when it ends: Result, or InnerException when it fails.</summary>
	public class NotifyTaskCompletion<TResult> : Notifier
	{
		public NotifyTaskCompletion(Task<TResult> task)
		{
			Task = task;
			if (!task.IsCompleted) task.ContinueWith(t => Completed(), TaskScheduler.Default);
		}

		public Task<TResult> Task { get; private set; }

		public Exception InnerException { get { return Task.Exception?.InnerException; } }

		private void Completed()
		{
			if (Task.IsFaulted) OnPropertyChanged(nameof(InnerException));
		}
	}
}
