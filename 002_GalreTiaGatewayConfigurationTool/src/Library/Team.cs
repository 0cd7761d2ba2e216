/*
 * Wraps an admin-service team for binding. Its ID, name and delete flag read and write the wrapped
 * team and raise change notifications. Its members appear as TeamMember wrappers in an observable
 * collection.
 */
using System;
using MVVM = GalreTia.MVVM;
using AdminRef = GalreTia.Gateway.ConfigurationTool.Model.AdminRef;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    public class Team :MVVM.NotifyObject<AdminRef.Team>
    {
        public bool DeleteRequested
        {
            get { return _data.DeleteRequested; }
            set
            {
                _data.DeleteRequested = value;
                OnPropertyChanged();
            }
        }
        public Guid ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// This property has a public setter that raises no change notification, so replacing the
        /// whole collection is not announced.
        /// </summary>
        public MVVM.ObservableNotifyCollection<TeamMember, AdminRef.TeamMember> Members { get; set; }
        public string Name
        {
            get { return _data.Name; }
            set
            {
                _data.Name = value;
                OnPropertyChanged();
            }
        }
    }
}
