/*
 * Holds a list of backup records, with a deep Clone and an Equals that compares the two lists
 * element by element, in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreTia.Gateway.ConfigurationTool.Model.Data
{
    public class RestorePoints : MVVM.Notifier, IEquatable<RestorePoints>, ICloneable
    {
        public List<AdminRef.DatabaseBackup> Backups { get; set; }

        public RestorePoints()
        {
            Backups = new List<AdminRef.DatabaseBackup>();
        }

        /// <summary>
        /// Each backup is copied through its own Clone, so the copy shares no element objects with
        /// this list.
        /// </summary>
        public object Clone()
        {
            RestorePoints ret = new RestorePoints();
            for (int i = 0; i < Backups.Count; i++)
            {
                ret.Backups.Add((AdminRef.DatabaseBackup)Backups[i].Clone());
            }
            return ret;
        }

        public bool Equals(RestorePoints other)
        {
            // Lists of different lengths are unequal at once. Otherwise the loop stops at the
            // first pair that differs, so [a,b] against [b,a] is unequal and two empty lists are
            // equal.
            bool ret = Backups.Count == other.Backups.Count ;
            int i = 0;
            while (ret== true && i < Backups.Count)
            {
                ret = Backups[i].Equals(other.Backups[i++]);
            }
            return ret;
        }
    }
}
