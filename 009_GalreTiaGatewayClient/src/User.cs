/*
 * Holds a client-side user: ID, name, department, online state, last login time and a colour,
 * filled from a LoginRef.User or built empty, with changes reported through Notifier. DisplayName
 * and UserName are two views of one stored name. Clone copies every field and clones the colour.
 * Equals compares all fields except DisplayName, which is covered by UserName. UpdateFields merges
 * another User in place and keeps the existing ID.
 */
using GalreTia.Gateway.Client.LoginRef;
using GalreTia.MVVM;
using GalreTia.MVVM.GARNONIX.Visualisation;
using System;

namespace GalreTia.Gateway.Client {
    public class User : Notifier, ICloneable, IEquatable<User>, IIdentifiable {

        #region Properties

        private Guid _id;
        private string _uname;
        private Color _clr;
        private bool _online;
        private DateTime _ll;
        private string _dep;

        public Guid ID { get { return _id; } set { _id = value; OnPropertyChanged("ID"); } }
        /// <summary>
        /// Reads and writes the same field as UserName, so setting either one changes both, but
        /// only the property that was set raises its change event.
        /// </summary>
        public string DisplayName { get { return _uname; } set { _uname = value; OnPropertyChanged("DisplayName"); } }
        public string UserName { get { return _uname; } set { _uname = value; OnPropertyChanged("UserName"); } }
        public Color Color { get { return _clr; } set { _clr = value; OnPropertyChanged("Color"); } }
        /// <summary>
        /// This setter and LastLoginTime's raise an event only when the value actually changes; the
        /// other setters raise one on every assignment.
        /// </summary>
        public bool IsOnline { get { return _online; } set { if(value != _online) { _online = value; OnPropertyChanged("IsOnline"); } } }
        public DateTime LastLoginTime { get { return _ll; } set { if(value != _ll) { _ll = value; OnPropertyChanged("LastLoginTime"); } } }
        public string Department { get { return _dep; } set { _dep = value; OnPropertyChanged("Department"); } }

        #endregion

        #region Interfaces

        public User() : base() { }

        internal User(LoginRef.User usr) : this() {
            ID = usr.ID;
            UserName = usr.UserName;
            Department = usr.Department;
            IsOnline = usr.IsOnline;
            LastLoginTime = usr.LastLogin;
            // Wraps a clone of the service colour data, so this object does not share the
            // service's colour instance.
            Color = new Color() { Data = usr.Color.Clone() as global::GalreTia.GARNONIX.Visualisation.Color };
        }

        public object Clone() {
            return new User() {
                ID = ID,
                UserName = UserName,
                IsOnline = IsOnline,
                Department = Department,
                LastLoginTime = LastLoginTime,
                Color = Color.Clone() as Color
            };
        }

        /// <summary>
        /// Name and department use case-sensitive comparison.
        /// </summary>
        public bool Equals(User other) {
            return other != null && ID == other.ID && IsOnline == other.IsOnline &&
                LastLoginTime == other.LastLoginTime && string.Compare(UserName, other.UserName, false) == 0 &&
                string.Compare(Department, other.Department, false) == 0 && Color.Equals(other.Color);
        }

        void IIdentifiable.UpdateFields(IIdentifiable updatesource) {
            if(updatesource.GetType() == typeof(User)) {
                User u = (User)updatesource;
                if(string.Compare(UserName, u.UserName, false) != 0) {
                    UserName = u.UserName;
                }
                if(string.Compare(Department, u.Department, false) != 0) {
                    Department = u.Department;
                }
                // Assigned without a check because these setters already skip unchanged values.
                IsOnline = u.IsOnline;
                LastLoginTime = u.LastLoginTime;
                // The colour is replaced by a clone only when it differs, so the instance is not
                // shared with the source.
                if(!Color.Equals(u.Color)) {
                    Color = u.Color.Clone() as Color;
                }
            } else {
                throw new ArgumentException("Should be a User");
            }
        }

        #endregion
    }
}
