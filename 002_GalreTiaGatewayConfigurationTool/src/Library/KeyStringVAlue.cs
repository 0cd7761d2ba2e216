/*
 * Wraps a GARNONIX key/value string pair for binding. Setting Key or Value writes through to the
 * wrapped pair and raises a change notification. AliasedString uses these wrappers for its alias
 * entries.
 */
using MVVM = GalreTia.MVVM;
using GalreTia.GARNONIX.General;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    public class KeyStringValue :MVVM.NotifyObject<GARNONIX.General.KeyStringValue>
    {
        public string Key
        {
            get { return _data.Key; }
            set
            {
                _data.Key = value;
                OnPropertyChanged();
            }
        }
        public string Value
        {
            get { return _data.Value; }
            set
            {
                _data.Value = value;
                OnPropertyChanged();
            }
        }
    }
}
