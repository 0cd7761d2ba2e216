/*
 * Bindable wrapper over the backup list holder. Backups pairs each DatabaseBackup wrapper with the
 * admin-service backup record it wraps.
 */
using MVVM = GalreTia.MVVM;
using AdminRef = GalreTia.Gateway.ConfigurationTool.Model.AdminRef;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    public class RestorePoints : MVVM.NotifyObject<Data.RestorePoints>
    {
        public MVVM.ObservableNotifyCollection<DatabaseBackup, AdminRef.DatabaseBackup> Backups { get; set; }
    }
}
