/*
 * Bindable wrapper over the combined user and team lists. It pairs each User and Team wrapper with
 * the admin-service record it wraps.
 */
using MVVM = GalreTia.MVVM;
using AdminRef = GalreTia.Gateway.ConfigurationTool.Model.AdminRef;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    public class TeamsAndUsers:MVVM.NotifyObject<Data.TeamsAndUsers>
    {
        public MVVM.ObservableNotifyCollection<User,AdminRef.User> Users { get; set; }
        public MVVM.ObservableNotifyCollection<Team, AdminRef.Team> Teams { get; set; }
    }
}
