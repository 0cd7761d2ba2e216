/*
 * Wraps an admin-service user account for binding. Each settable property writes straight into the
 * wrapped user and raises a change notification. These cover identity (ID, user name, email,
 * department), role, online state, last login, display colour, a delete flag and three password
 * fields. PasswordsAreEqual and HasValidMailAddress have no setter and are read from the wrapped
 * user on every get.
 */
using System;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using AdminRef = GalreTia.Gateway.ConfigurationTool.Model.AdminRef;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    public class User : MVVM.NotifyObject<AdminRef.User>
    {
        public bool DeleteRequested
        {
            get { return _data.DeleteRequested; }
            set { _data.DeleteRequested = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// The setter stores the given SecureString instance itself in the wrapped user, not a
        /// copy, so disposing or changing it elsewhere affects the value held here. The same
        /// applies to the other two password properties.
        /// </summary>
        public System.Security.SecureString Password
        {
            get { return _data.Password; }
            set { _data.Password = value; OnPropertyChanged(); }
        }
        public System.Security.SecureString NewPassword
        {
            get { return _data.NewPassword; }
            set { _data.NewPassword = value; OnPropertyChanged(); }
        }
        public System.Security.SecureString ConfirmedPassword
        {
            get { return _data.ConfirmedPassword; }
            set { _data.ConfirmedPassword = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// This property is read-only here. Setting NewPassword or ConfirmedPassword raises a
        /// notification only under that property's own name, not for this one.
        /// </summary>
        public bool PasswordsAreEqual
        {
            get { return _data.PasswordsAreEqual; }
        }

        /// <summary>
        /// This value is likewise read from the wrapped user, and changing Email raises no
        /// notification for this property.
        /// </summary>
        public bool HasValidMailAddress
        {
            get { return _data.HasValidMailAddress; }
        }


        public AdminRef.Color Background
        {
            get { return _data.Background; }
            set
            {
                _data.Background = value;
                OnPropertyChanged();
            }
        }

        public string Department
        {
            get { return _data.Department; }
            set
            {
                _data.Department = value;
                OnPropertyChanged();
            }
        }

        public string Email
        {
            get { return _data.Email; }
            set
            {
                _data.Email = value;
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

        public bool IsOnline
        {
            get { return _data.IsOnline; }
            set
            {
                _data.IsOnline = value;
                OnPropertyChanged();
            }
        }

        public DateTime LastLogin
        {
            get { return _data.LastLogin; }
            set
            {
                _data.LastLogin = value;
                OnPropertyChanged();
            }
        }

        public UserRole Role
        {
            get { return _data.Role; }
            set
            {
                _data.Role = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The array is stored by reference, so changing its bytes after assignment changes the
        /// wrapped user's salt without any change notification.
        /// </summary>
        public byte[] Salt
        {
            get { return _data.Salt; }
            set
            {
                _data.Salt = value;
                OnPropertyChanged();
            }
        }

        public string UserName
        {
            get { return _data.UserName; }
            set
            {
                _data.UserName = value;
                OnPropertyChanged();
            }
        }
    }
}
