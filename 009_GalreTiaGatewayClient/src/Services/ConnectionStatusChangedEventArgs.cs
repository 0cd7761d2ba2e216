/*
 * Holds a snapshot of connection state for status-change events: online and authenticated flags,
 * the current user, and lists of users and teams. The internal constructor builds it from a
 * LoginRef.ConnectionStatus by wrapping each entry in a User or Team. Clone makes a deep copy with
 * new lists and cloned elements.
 */
namespace GalreTia.Gateway.Client.Services
{
    using System;
    using System.Collections.Generic;

    public class ConnectionStatusChangedEventArgs : EventArgs, ICloneable
    {
        public bool IsOnline { get; set; }

        public bool IsAuthenticated { get; set; }

        public User Current { get; set; }

        public List<User> Users { get; set; }

        public List<Team> Teams { get; set; }

        public ConnectionStatusChangedEventArgs()
        {}

        internal ConnectionStatusChangedEventArgs(LoginRef.ConnectionStatus cs)
        {
            // With a null status, the flags stay false and Current stays null, but Users and Teams
            // are still set to empty lists.
            if (cs != null)
            {
                this.IsOnline = cs.IsOnline;
                this.IsAuthenticated = cs.IsAuthenticated;
                this.Current = cs.Current == null ? null : new User(cs.Current);
                this.Users = new List<User>();
                // A null source list gives an empty list rather than null.
                if (cs.Users != null)
                {
                    foreach (var u in cs.Users)
                    {
                        this.Users.Add(new User(u));
                    }
                }
                this.Teams = new List<Team>();
                if (cs.Teams != null)
                {
                    foreach (var t in cs.Teams)
                    {
                        this.Teams.Add(new Team(t));
                    }
                }
            }
            else
            {
                cs = new LoginRef.ConnectionStatus();
                this.Users = new List<User>();
                this.Teams = new List<Team>();
                cs.Users = new List<LoginRef.User>();
                cs.Teams = new List<LoginRef.Team>();
            }
        }

        public object Clone()
        {
            var clone = new ConnectionStatusChangedEventArgs()
            {
                IsOnline = this.IsOnline,
                IsAuthenticated = this.IsAuthenticated,
                Current = this.Current == null ? null : this.Current.Clone() as User,
                Users = new List<User>(),
                Teams = new List<Team>()
            };
            // Clone enumerates Users and Teams, so both must be set; the parameterless constructor
            // leaves them null.
            foreach (var key in this.Users)
            {
                // The copy holds cloned elements, so it shares no User or Team instances with this
                // object.
                clone.Users.Add(key.Clone() as User);
            }
            foreach (var key in this.Teams)
            {
                clone.Teams.Add(key.Clone() as Team);
            }
            return clone;
        }
    }
}
