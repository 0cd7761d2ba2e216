/*
 * Describes one conflict found for a proposed item: its kind, the proposed item with its data, and
 * the existing list items it may match. Each match is wrapped as a Candidate carrying a
 * shared-content flag and a version. Each instance gets a fresh Guid.
 */
using System;
using System.Collections.Generic;

using GalreTia.MVVM;
using GalreTia.GARNONIX;

namespace GalreTia.Gateway.Client
{
    public class ContainerConflict<TItem, TData, TViewModel> : Notifier where TItem : IItem where TData : IData, ICloneable, IEquatable<TData>, IEquatableContent<TData>, new() where TViewModel : NotifyObject<TData>
    {
        public Guid ID { get; private set; }
        public ConflictType Description { get; private set; }
        public TItem ProposedItem { get; private set; }
        public TData ProposedItemData { get; private set; }
        public List<Candidate> Candidates { get; private set; }

        int _selcandidateIndex;
        /// <summary>
        /// Any int is stored as given, and PropertyChanged is raised on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public int SelectedCandidateIndex
        {
            get { return _selcandidateIndex; }
            set { _selcandidateIndex = value; OnPropertyChanged(nameof(SelectedCandidateIndex)); }
        }
        public ContainerConflict(ConflictType d, TItem pi, TData pid, List<Candidate> cand)
        {
            ID = Guid.NewGuid();
            Description = d;
            this.ProposedItem = pi;
            ProposedItemData = pid;
            Candidates = cand;
        }

        public class Candidate
        {
            public Item<TItem,TData,TViewModel> ListItem { get; private set; }
            public bool SharesContent { get; private set; }
            public int Version { get; private set; }
            public Candidate(Item<TItem, TData, TViewModel> li, bool cont, int v)
            {
                this.ListItem = li;
                this.SharesContent = cont;
                Version = v;
            }
            /// <summary>
            /// Only valid between candidates for the same Item instance, compared by reference. A
            /// candidate that shares content beats one that does not; otherwise the higher version
            /// wins. Example: a sharing v2 beats a non-sharing v5, a sharing v3 beats a sharing v2,
            /// and equal versions give false.
            /// </summary>
            internal bool IsBetterThan(Candidate c)
            {
                if (ListItem != c.ListItem) throw new ArgumentException("candidates don't share listitem");
                if (this.SharesContent == c.SharesContent)
                {
                    return this.Version > c.Version;
                }
                return this.SharesContent;
            }
        }
    }
}
