/*
 * Wraps one item's overview record with a lazily built EditModel and a cache of data versions.
 * Model creates the EditModel on first read and hands it GetBackgroundData as its version loader.
 * ResetModel drops it, so the next read builds a fresh one from the current overview.
 * GetBackgroundData serves versions from the cache and fetches misses from the provider, caching
 * them.
 */
using System;
using System.Collections.ObjectModel;
using GalreTia.MVVM;
using GalreTia.GARNONIX;

namespace GalreTia.Gateway.Client
{
    public class Item<TItem, TData, TViewModel> : Notifier where TItem : IItem where TData : IData, ICloneable, IEquatable<TData>, IEquatableContent<TData>, new() where TViewModel : NotifyObject<TData>
    {
        TItem _ov;
        EditModel<TItem, TData, TViewModel> _v;
        IDataProvider<TItem, TData> _prov;

        public TItem Overview
        {
            get { return _ov; }
            private set
            {
                _ov = value;
                OnPropertyChanged(nameof(Overview));
            }
        }
        public ObservableCollection<DataVersion<TData>> BackgroundData { get; private set; }
        public EditModel<TItem, TData, TViewModel> Model
        {
            get
            {
                if (_v == null)
                {
                    _v = new EditModel<TItem, TData, TViewModel>(_ov, GetBackgroundData);
                }
                return _v;
            }
        }
        /// <summary>
        /// True only once Model has been read since construction or since the last ResetModel.
        /// </summary>
        public bool HasModel { get { return _v != null; } }
        private object _backgrounddatalock = new object();


        public Item(TItem overview, IDataProvider<TItem, TData> prov)
        {
            BackgroundData = new ObservableCollection<DataVersion<TData>>();
            Overview = overview;
            _prov = prov;
        }

        /// <summary>
        /// Searches the cache under a lock and stops at the first entry with the requested version.
        /// On a miss it asks the provider using the overview's ID and appends the result. Example:
        /// with versions 1 and 3 cached, a request for 2 fetches it and appends it after 3.
        /// </summary>
        public TData GetBackgroundData(int version)
        {
            lock (_backgrounddatalock)
            {
                int v = 0;
                TData dt = default(TData);
                while (v < BackgroundData.Count && dt == null)
                {
                    var dv = BackgroundData[v++];
                    if (dv.Version == version)
                    {
                        dt = dv.Data;
                    }
                }
                if (dt == null)
                {
                    dt = _prov.GetDatabaseItemData(_ov.ID, version);
                    BackgroundData.Add(new DataVersion<TData>(version, dt));
                }
                return dt;
            }
        }

        public void ResetModel()
        {
            _v = null;
        }
    }
}
