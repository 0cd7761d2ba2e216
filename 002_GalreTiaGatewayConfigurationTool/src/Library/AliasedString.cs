/*
 * Wraps a GARNONIX AliasedString so a view can bind to it. Default writes through to the wrapped
 * object and raises a change notification. Aliases exposes the entries as KeyStringValue wrappers.
 */
using System.ServiceModel;
using GalreTia.GARNONIX.General;
using MVVM = GalreTia.MVVM;


namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    public class AliasedString:MVVM.NotifyObject<GARNONIX.General.AliasedString>
    {
        public string Default
        {
            get { return _data.Default; }
            set
            {
                _data.Default = value;
                OnPropertyChanged();
            }
        }
        public MVVM.ObservableNotifyCollection<KeyStringValue, GalreTia.GARNONIX.General.KeyStringValue> Aliases { get; set; }
    }
}
