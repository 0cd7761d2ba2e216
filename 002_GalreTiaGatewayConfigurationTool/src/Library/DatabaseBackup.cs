/*
 * Wraps an admin-service backup record for binding. Each simple property reads and writes the
 * wrapped record directly and then announces the change, so edits made through the wrapper land in
 * the record itself.
 */
using System;
using AdminRef = GalreTia.Gateway.ConfigurationTool.Model.AdminRef;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    public class DatabaseBackup :MVVM.NotifyObject<AdminRef.DatabaseBackup>
    {
        public bool DeleteRequested
        {
            get { return _data.DeleteRequested; }
            set { _data.DeleteRequested=value; OnPropertyChanged(); }
        }

        public AdminRef.DatabaseBackupType BackupType
        {
            get { return _data.BackupType; }
            set { _data.BackupType = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Name and description are alias-capable text wrappers rather than pass-through values.
        /// Their setters are private, so they can only be replaced inside this class.
        /// </summary>
        public AliasedString Description { get; private set; }
        public AliasedString Name { get; private set; }

        public bool RetainIndefinitely
        {
            get { return _data.RetainIndefinitely; }
            set { _data.RetainIndefinitely = value; OnPropertyChanged(); }
        }

        public DateTime TimeStamp{ 
            get { return _data.TimeStamp;}
            // This setter passes its own name explicitly, while the other setters call
            // OnPropertyChanged with no argument.
            set { _data.TimeStamp=value; OnPropertyChanged(nameof(TimeStamp)); }
        }
    }
}
