/*
 * Wraps the admin-service backup settings for binding: whether backups run automatically, the
 * interval in days between them, how many to keep, and whether to back up only when something
 * changed. Each setter writes straight into the wrapped settings object and then raises a change
 * notification.
 */
using AdminRef = GalreTia.Gateway.ConfigurationTool.Model.AdminRef;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    public class DatabaseBackupSettings: MVVM.NotifyObject<AdminRef.DatabaseBackupSettings>
    {
        public bool AutoBackups
        {
            get { return _data.AutoBackups; }
            set
            {
                _data.AutoBackups = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This is a double, so fractional intervals such as 0.5 days can be stored. The value is
        /// passed on as given, without range checks.
        /// </summary>
        public double IntervalDays
        {
            get { return _data.IntervalDays; }
            set
            {
                _data.IntervalDays = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stored as given, without range checks, like the other properties.
        /// </summary>
        public int MaxToKeep
        {
            get { return _data.MaxToKeep; }
            set
            {
                _data.MaxToKeep = value;
                OnPropertyChanged();
            }
        }

        public bool OnlyIfChanged
        {
            get { return _data.OnlyIfChanged; }
            set
            {
                _data.OnlyIfChanged = value;
                OnPropertyChanged();
            }
        }
    }
}
