/*
 * Converts a service controller status into the local State enum by matching member names, so each
 * ServiceControllerStatus value maps to the State member of the same name.
 */
using System.ServiceProcess;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel {
    internal static class ExtensionMethods {
        public static State ToState(this ServiceControllerStatus scs) {
            return (State)System.Enum.Parse(typeof(State), scs.ToString());
        }
    }
}
