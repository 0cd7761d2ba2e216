namespace GalreTia.MVVM
{
	/// <summary>The history calls of the configuration tool (002): a one-argument SaveState and Reset.</summary>
	public partial class UndoRedoEngine<T>
	{
		/// <summary>Saves the provider's current state as a new undo point; the redo history is dropped.</summary>
		public void SaveState(string description)
		{
			SaveState(description, null, true);
		}

		/// <summary>Forgets the undo and redo history.</summary>
		public void Reset()
		{
			_mm = new MementoManager<T>();
			_mm.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);
			OnPropertyChanged(nameof(CanUndo));
			OnPropertyChanged(nameof(CanRedo));
		}
	}
}
