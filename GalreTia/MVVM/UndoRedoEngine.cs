using System;
using System.Collections.Generic;

namespace GalreTia.MVVM
{
	/// <summary>One saved state of an undo/redo history.</summary>
	public interface IMemento<T>
	{
		T State { get; }
	}

	/// <summary>
	/// The undo and redo stacks. The top of the undo stack is the current state, so one state more
	/// than the base is needed to undo.
	/// </summary>
	public class MementoManager<T> : Notifier
	{
		private class Memento : IMemento<T>
		{
			public T State { get; set; }
		}

		protected Stack<IMemento<T>> _undoStack = new Stack<IMemento<T>>();
		protected Stack<IMemento<T>> _redoStack = new Stack<IMemento<T>>();

		public bool CanUndo { get { return _undoStack.Count > 1; } }
		public bool CanRedo { get { return _redoStack.Count > 0; } }

		public void Push(T state, bool clearRedo)
		{
			_undoStack.Push(new Memento { State = state });
			if (clearRedo) _redoStack.Clear();
			Changed();
		}

		/// <summary>Moves the current state to the redo stack and returns the state before it.</summary>
		public T Undo()
		{
			_redoStack.Push(_undoStack.Pop());
			Changed();
			return _undoStack.Peek().State;
		}

		public T Redo()
		{
			_undoStack.Push(_redoStack.Pop());
			Changed();
			return _undoStack.Peek().State;
		}

		private void Changed()
		{
			OnPropertyChanged(nameof(CanUndo));
			OnPropertyChanged(nameof(CanRedo));
		}
	}

	/// <summary>
	/// Undo and redo over a NotifyObject: SaveState keeps a clone of the provider's data; undo and
	/// redo put a clone of the saved state back (Executing is true meanwhile).
	/// </summary>
	public partial class UndoRedoEngine<T> : Notifier
	{
		protected MementoManager<T> _mm;
		protected NotifyObject<T> _provider;

		public UndoRedoEngine() { }

		public UndoRedoEngine(NotifyObject<T> provider)
		{
			_provider = provider;
			_mm = new MementoManager<T>();
			_mm.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);
		}

		public bool CanUndo { get { return _mm.CanUndo; } }
		public bool CanRedo { get { return _mm.CanRedo; } }
		public bool Executing { get; private set; }

		public void SaveState(string description, object[] arguments, bool clearRedo)
		{
			_mm.Push(Copy(_provider.Data), clearRedo);
		}

		public void ExecuteUndo() { ExecuteUndo(1); }
		public void ExecuteRedo() { ExecuteRedo(1); }

		public void ExecuteUndo(int steps)
		{
			for (int i = 0; i < steps && CanUndo; i++) Restore(_mm.Undo());
		}

		public void ExecuteRedo(int steps)
		{
			for (int i = 0; i < steps && CanRedo; i++) Restore(_mm.Redo());
		}

		private void Restore(T state)
		{
			Executing = true;
			try { _provider.Data = Copy(state); }
			finally { Executing = false; }
		}

		private static T Copy(T state)
		{
			return state is ICloneable c ? (T)c.Clone() : state;
		}
	}
}
