using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GalreTia.MVVM
{
	/// <summary>Base of the view-models: raises PropertyChanged.</summary>
	public class Notifier : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChanged?.Invoke(this, e);
		}

		/// <summary>Tells the listeners that every property may have changed (an empty property name).</summary>
		protected void NotifyAllPropertiesChanged()
		{
			OnPropertyChanged(string.Empty);
		}
	}
}
