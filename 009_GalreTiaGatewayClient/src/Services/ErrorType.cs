/*
 * Enumerates four error categories with implicit values, so Authentication is 0 and Request is 3.
 */
using GalreTia.Instrumentation;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace GalreTia.Gateway.Client.Services
{
    public enum ErrorType
    {
        Authentication,
        CommunicationException,
        Database,
        Request
    }
}
