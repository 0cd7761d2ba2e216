/*
 * Holds a user list and a team list together, with a deep Clone and an order-sensitive Equals over
 * both lists. The lists themselves can only be replaced inside the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreTia.Gateway.ConfigurationTool.Model.Data
{
    public class TeamsAndUsers: MVVM.Notifier, IEquatable<TeamsAndUsers>, ICloneable
    {
        
        public List<AdminRef.User> Users { get; private set; }
        public List<AdminRef.Team> Teams { get; private set; }

        public TeamsAndUsers()
        {
            Users = new List<AdminRef.User>();
            Teams = new List<AdminRef.Team>();
        }

        /// <summary>
        /// Clones each user and then each team, so the copy shares no element objects with this
        /// instance.
        /// </summary>
        public object Clone()
        {
            TeamsAndUsers ret = new TeamsAndUsers();
            for (int i=0;i<Users.Count;i++)
            {
                ret.Users.Add((AdminRef.User)Users[i].Clone());
            }
            for (int i = 0; i < Teams.Count; i++)
            {
                ret.Teams.Add((AdminRef.Team)Teams[i].Clone());
            }
            return ret;
        }

        public bool Equals(TeamsAndUsers other)
        {
            // Both counts must match before any element is compared. For example, 3 users and 2
            // teams against 3 users and 1 team is unequal at once.
            bool ret = Users.Count == other.Users.Count && Teams.Count == other.Teams.Count;
            int i = 0;
            while (ret==true && i < Users.Count)
            {
                ret = Users[i].Equals(other.Users[i++]);
            }
            // The index is reset before the team pass. The team loop is skipped when a user
            // already differed, because ret is then false.
            i = 0;
            while (ret == true && i < Teams.Count)
            {
                ret = Teams[i].Equals(other.Teams[i++]);
            }
            return ret;
        }
    }
}
