using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Configuration;

/// <summary>Free localhost ports for the stand-ins the tests start.</summary>
public static class FreePorts
{
    public static int Get()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        finally { listener.Stop(); }
    }

    /// <summary>
    /// Moves each port that the App.config client endpoints name to a free one (Mono lets the loaded
    /// section change) and gives the new port of each endpoint by name.
    /// </summary>
    public static Dictionary<string, int> PointEndpoints()
    {
        var moved = new Dictionary<int, int>();
        var ports = new Dictionary<string, int>();
        foreach (ChannelEndpointElement endpoint in ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints)
        {
            int port;
            if (!moved.TryGetValue(endpoint.Address.Port, out port)) moved[endpoint.Address.Port] = port = Get();
            endpoint.Address = new UriBuilder(endpoint.Address) { Port = port }.Uri;
            ports[endpoint.Name] = port;
        }
        return ports;
    }
}
