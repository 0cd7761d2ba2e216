using System;
using System.ComponentModel;
using System.IO;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
	/// <summary>
	/// Base of the tool's view-models: the model (the one Model.Instance), its property changes and
	/// those of its Clients (online, signed in) passed to ModelPropertyChanged, and LanguageChanged.
	/// </summary>
	public class ViewModelBase : Notifier
	{
		private bool _visible = true;

		/// <summary>The install folder of the gateway programs (…\GalreTia\).</summary>
		public static string GatewayPath { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "GalreTia") + @"\";

		public ViewModelBase()
		{
			Model.PropertyChanged += (s, e) => ModelPropertyChanged(s, e);
			Model.Clients.PropertyChanged += (s, e) => ModelPropertyChanged(s, e);
		}

		public ConfigurationTool.Model.Model Model { get { return ConfigurationTool.Model.Model.Instance; } }

		public event EventHandler LanguageChanged;

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; OnPropertyChanged(); }
		}

		protected virtual void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(Model.CurrentLanguage)) LanguageChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>The database page of the Gateway Server screen.</summary>
	public class DatabaseVM : ViewModelBase
	{
	}
}
