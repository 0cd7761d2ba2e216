// Stand-in for the local gateway service: the Exchange contract. Uploaded packages are kept in
// memory until removed; the target user's clients hear of them as pending downloads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using GalreTia.Gateway.Client.LoginRef;
using X = GalreTia.Gateway.Client.XRef;

namespace GatewayStub
{
    public partial class GatewayService : X.IExchangeService
    {
        private class Package
        {
            public Guid ID;
            public Guid SourceUserID;
            public string TargetUser;
            public Guid ExportPlugin;
            public byte[] File;
        }

        private readonly List<Package> _packages = new List<Package>();

        /// <summary>Keeps the file for the user the message is addressed to (the transfer ID is the package ID).</summary>
        public void Upload(X.Message msg, byte[] file)
        {
            var export = msg.Body?.FirstOrDefault(b => b.Key == X.Category.ExportAction)?.Content?.FirstOrDefault(p => p.Key == X.ElementKey.PluginID);
            var package = new Package
            {
                ID = Guid.NewGuid(),
                SourceUserID = UserNamed(Caller?.UserName)?.ID ?? Guid.Empty,
                TargetUser = msg.To?.UserName,
                ExportPlugin = export?.Value is Guid g ? g : Guid.Empty,
                File = file,
            };
            lock (_lock) _packages.Add(package);
            SendPendingDownloads(package.TargetUser);
        }

        public byte[] Download(Guid packageID)
        {
            lock (_lock) return _packages.FirstOrDefault(p => p.ID == packageID)?.File;
        }

        public void Claim(Guid transferid) { }

        public void Remove(Guid packageID)
        {
            string user;
            lock (_lock)
            {
                user = _packages.FirstOrDefault(p => p.ID == packageID)?.TargetUser;
                _packages.RemoveAll(p => p.ID == packageID);
            }
            if (user != null) SendPendingDownloads(user);
        }

        /// <summary>
        /// Sends the user's clients the packages waiting for them: three chapters of equal length
        /// (source users, transfer IDs, export plugins).
        /// </summary>
        private void SendPendingDownloads(string user)
        {
            List<Package> pending;
            lock (_lock) pending = _packages.Where(p => string.Equals(p.TargetUser, user, StringComparison.OrdinalIgnoreCase)).ToList();
            Send(r => string.Equals(r.UserName, user, StringComparison.OrdinalIgnoreCase), MessageHeader.PendingDownloadsChanged,
                Chapter(Category.Other, pending.Select(p => new KeyValuePair { Key = ElementKey.UserID, Value = p.SourceUserID }).ToArray()),
                Chapter(Category.Other, pending.Select(p => new KeyValuePair { Key = ElementKey.TransferID, Value = p.ID }).ToArray()),
                Chapter(Category.Other, pending.Select(p => new KeyValuePair { Key = ElementKey.PluginID, Value = p.ExportPlugin }).ToArray()));
        }

        public Task UploadAsync(X.Message msg, byte[] file) { Upload(msg, file); return Task.CompletedTask; }
        public Task<byte[]> DownloadAsync(Guid packageID) { return Task.FromResult(Download(packageID)); }
        public Task ClaimAsync(Guid transferid) { return Task.CompletedTask; }
        public Task RemoveAsync(Guid packageID) { Remove(packageID); return Task.CompletedTask; }
    }
}
