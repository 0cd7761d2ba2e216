/*
 * Lists the two ways the gateway can be hosted; each member carries a localized description taken
 * from the Services resource class.
 */
using GalreTia.MVVM;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel {
    public enum ServiceHost {
        [LocalizedDescription(nameof(Services.Console), typeof(Services))]
        Console,
        [LocalizedDescription(nameof(Services.WindowsService), typeof(Services))]
        WindowsService
    }
}
