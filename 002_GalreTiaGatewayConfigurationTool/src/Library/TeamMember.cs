/*
 * Wraps one admin-service team membership for binding, linking a user by UserID to a role. Both
 * setters write into the wrapped membership and raise a change notification.
 */
using System;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using AdminRef = GalreTia.Gateway.ConfigurationTool.Model.AdminRef;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    public class TeamMember : MVVM.NotifyObject<AdminRef.TeamMember>
    {
        public TeamMemberRole Role
        {
            get { return _data.Role; }
            set
            {
                _data.Role = value;
                OnPropertyChanged();
            }
        }
        public Guid UserID
        {
            get { return _data.UserID; }
            set { _data.UserID =value; OnPropertyChanged(); }
        }
    }
}
