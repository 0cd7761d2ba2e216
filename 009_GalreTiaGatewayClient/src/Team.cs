/*
 * Holds a client-side team: an ID, a name and an observable list of members with roles, filled
 * from a LoginRef.Team or built empty, with each property change reported through Notifier. Clone
 * makes a deep copy, cloning every member into a new collection. Equals compares ID, name
 * (case-sensitive) and the member lists position by position. UpdateFields merges another Team
 * into this one without touching the ID, and rebuilds the member list only when the two lists
 * differ.
 */
using GalreTia.Gateway.Client.LoginRef;
using GalreTia.MVVM;
using System;
using System.Collections.ObjectModel;

namespace GalreTia.Gateway.Client {
    public class Team : Notifier, ICloneable, IEquatable<Team>, IIdentifiable {

        #region Properties

        private Guid _id;
        private string _n;

        public Guid ID { get { return _id; } set { _id = value; OnPropertyChanged("ID"); } }
        public string Name { get { return _n; } set { _n = value; OnPropertyChanged("Name"); } }
        /// <summary>
        /// Created once in the parameterless constructor; the other constructor chains to it, so
        /// the collection is never null after construction.
        /// </summary>
        public ObservableCollection<TeamMember> Members { get; private set; }

        #endregion
        #region Nested Types

        public enum MemberRole {
            Administrator,
            Contributor,
            Subscriber
        }

        public class TeamMember : Notifier, ICloneable, IEquatable<TeamMember> {

            #region Properties

            private Guid _usrid;
            private MemberRole _rl;

            public Guid UserID { get { return _usrid; } set { _usrid = value; OnPropertyChanged("UserID"); } }
            public MemberRole Role { get { return _rl; } set { _rl = value; OnPropertyChanged("Role"); } }

            #endregion
            #region Interfaces

            public TeamMember() : base() { }

            /// <summary>
            /// Copies the user ID and converts the service role through Convert.
            /// </summary>
            internal TeamMember(LoginRef.TeamMember mem) : this() {
                UserID = mem.UserID;
                Role = mem.Role.Convert();
            }

            public object Clone() {
                TeamMember m = new TeamMember() {
                    UserID = UserID,
                    Role = Role
                };
                return m;
            }

            public bool Equals(TeamMember other) {
                // Both fields must match, so the same user with a changed role counts as a
                // different member.
                return UserID == other.UserID && Role == other.Role;
            }

            #endregion
        }

        #endregion
        #region Interfaces

        public Team() : base() {
            Members = new ObservableCollection<TeamMember>();
        }

        /// <summary>
        /// Chains to this() so Members exists before the loop adds to it.
        /// </summary>
        internal Team(LoginRef.Team t) : this() {
            ID = t.ID;
            Name = t.Name;
            foreach(LoginRef.TeamMember mem in t.Members) {
                Members.Add(new TeamMember(mem));
            }
        }

        public object Clone() {
            Team t = new Team() {
                ID = ID,
                Name = Name
            };
            foreach(TeamMember item in Members) {
                t.Members.Add(item.Clone() as TeamMember);
            }
            return t;
        }

        public bool Equals(Team other) {
            // Order matters: members [A, B] against [B, A] give false at index 0 even though the
            // counts match.
            bool b = ID == other.ID && string.Compare(Name, other.Name, false) == 0 && Members.Count == other.Members.Count;
            int i = 0;
            while(b && i < Members.Count) {
                // The post-increment moves i forward after indexing; the loop stops at the first
                // mismatch.
                b = Members[i].Equals(other.Members[i++]);
            }
            return b;
        }

        /// <summary>
        /// The ID is left unchanged. Name is assigned only when it differs, which avoids a
        /// redundant change notification.
        /// </summary>
        void IIdentifiable.UpdateFields(IIdentifiable updatesource) {
            // An exact type check, so a subclass of Team is rejected.
            if(updatesource.GetType() == typeof(Team)) {
                Team t = (Team)updatesource;
                if(string.Compare(Name, t.Name, false) != 0) {
                    Name = t.Name;
                }
                bool b = Members.Count == t.Members.Count;
                int i = 0;
                while(b && i < Members.Count) {
                    b = Members[i].Equals(t.Members[i++]);
                }
                // On any difference the list is cleared and refilled with clones of the source
                // members, so observers see a reset followed by one add per member.
                if(!b) {
                    Members.Clear();
                    foreach(TeamMember mem in t.Members) {
                        Members.Add(mem.Clone() as TeamMember);
                    }
                }
            } else {
                throw new ArgumentException("Should be a Team");
            }
        }

        #endregion
    }
}
