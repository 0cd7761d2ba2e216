/*
 * Mirrors the seven ServiceControllerStatus member names, each with a localized description. The
 * order and numeric values differ from ServiceControllerStatus, where Stopped is 1 and Running is
 * 4, so conversion must go by name through ToState rather than by casting.
 */
using GalreTia.MVVM;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel {
    public enum State {
        [LocalizedDescription(nameof(Services.Running), typeof(Services))]
        Running,
        [LocalizedDescription(nameof(Services.ContinuePending), typeof(Services))]
        ContinuePending,
        [LocalizedDescription(nameof(Services.PausePending), typeof(Services))]
        PausePending,
        [LocalizedDescription(nameof(Services.Paused), typeof(Services))]
        Paused,
        [LocalizedDescription(nameof(Services.StartPending), typeof(Services))]
        StartPending,
        [LocalizedDescription(nameof(Services.StopPending), typeof(Services))]
        StopPending,
        [LocalizedDescription(nameof(Services.Stopped), typeof(Services))]
        Stopped
    }
}
