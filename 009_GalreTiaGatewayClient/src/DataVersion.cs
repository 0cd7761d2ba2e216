/*
 * Pairs a version number with the data loaded for it; Item caches these in BackgroundData.
 */
using System;

namespace GalreTia.Gateway.Client
{
    public class DataVersion<TData>
    {
        public int Version { get; private set; }
        public TData Data { get; private set; }

        public DataVersion(int v, TData dt)
        {
            this.Version = v;
            this.Data = dt;
        }
    }
}
