// The gateway client as a host uses it: two hosts start a session with the gateway stand-in,
// share libraries and exchange a model. Each job prints what came back.
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel.Configuration;
using System.Threading;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.DBRef;
using Data = GalreTia.Gateway.Client.Data;
using GatewayStub;

static class Program
{
    /// <summary>
    /// Polls done every 100 ms for up to seconds (20 by default), then tests it once more so a
    /// condition that turned true just at the deadline still passes; otherwise it throws
    /// TimeoutException.
    /// </summary>
    static void Wait(Func<bool> done, int seconds = 20)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < end) Thread.Sleep(100);
        if (!done()) throw new TimeoutException("The gateway did not answer in time.");
    }

    static Data.MaterialItem NewMaterial(Guid id, string name, MaterialType type)
    {
        // The properties record has ID 1 and points back to the material through MaterialID, so
        // definition and properties share the given id.
        return new Data.MaterialItem
        {
            Definition = new Material { ID = id, Name = new AliasedString { Default = name }, MaterialType = type },
            Properties = new MaterialProperties { ID = 1, MaterialID = id },
        };
    }

    static void Libraries(Model alice, Model bob)
    {
        var mats = alice.Database.AddMaterialLibrary("Materials");
        var others = new IDataContainer[]
        {
            alice.Database.AddParametricSectionLibrary(), alice.Database.AddCustomSectionLibrary(), alice.Database.AddVariableSectionLibrary(),
            alice.Database.AddAnchorBoltLibrary(), alice.Database.AddBoltLibrary(), alice.Database.AddNutLibrary(), alice.Database.AddWasherLibrary(),
        };
        // Both library loads finish asynchronously; reading mats.Items before both flags are set
        // could find an incomplete list.
        Wait(() => mats.DatabaseLoaded && mats.ProjectLoaded);
        Console.WriteLine("opened: " + mats.Title + ", " + string.Join(", ", others.Select(c => c.Title)));

        // add, edit with undo and redo, save
        var id = Guid.NewGuid();
        mats.AddItem(NewMaterial(id, "S235", MaterialType.mtSteel), true, ItemLocation.Database);
        var item = mats.Items.First(i => i.Overview.ID == id);
        // The name is edited in place on the model's current state, so the overview, CanUndo and
        // Undo all reflect the change.
        var name = item.Model.CurrentState.Item.Definition.Name;
        name.Default = "S235 JR";
        Console.WriteLine("edited name: {0}, can undo {1}", item.Overview.Name.Default, item.Model.CanUndo);
        item.Model.Undo();
        Console.WriteLine("after undo: {0}, can redo {1}", item.Model.CurrentState.Item.Definition.Name.Default, item.Model.CanRedo);
        item.Model.Redo();
        Console.WriteLine("after redo: {0}", item.Model.CurrentState.Item.Definition.Name.Default);
        mats.SaveItem(item);
        // The item is looked up again by ID so the printed version, location and edited flag come
        // from the list after the save.
        item = mats.Items.First(i => i.Overview.ID == id);
        Console.WriteLine("saved: version {0}, location {1}, edited {2}", item.Overview.Version, item.Overview.Location, item.Overview.Edited);

        // duplicate
        mats.DuplicateItem(item.Model.CurrentState.Item.Data);
        // The copy arrives asynchronously; the count of 2 is the saved material plus its
        // duplicate.
        Wait(() => mats.Items.Count == 2);
        Console.WriteLine("duplicated: " + string.Join(", ", mats.Items.Select(i => i.Overview.Name.Default)));

        // a second client's save reaches the first as an update
        var bobMats = bob.Database.AddMaterialLibrary("Materials");
        // The second host opens the same library and waits until the saved material is among its
        // items.
        Wait(() => bobMats.DatabaseLoaded && bobMats.Items.Any(i => i.Overview.ID == id));
        var bobItem = bobMats.Items.First(i => i.Overview.ID == id);
        bobItem.Model.CurrentState.Item.Definition.Name.Default = "S235 JR (bob)";
        bobMats.SaveItem(bobItem);
        // The first host's save gave version 1, so version 2 shows the second host's save has
        // reached the first host's list.
        Wait(() => mats.Items.First(i => i.Overview.ID == id).Overview.Version == 2);
        Console.WriteLine("update from bob: {0} v{1}", mats.Items.First(i => i.Overview.ID == id).Overview.Name.Default, mats.Items.First(i => i.Overview.ID == id).Overview.Version);

        // a conflict: the project holds the same material with other content
        mats.AddItem(NewMaterial(id, "S235 JR", MaterialType.mtStainlessSteel), true, ItemLocation.Project);
        // Adding the same ID to the project as stainless steel instead of steel makes the content
        // differ, which raises exactly one conflict here.
        Wait(() => mats.UnresolvedConflicts.Count == 1);
        var conflict = mats.UnresolvedConflicts[0];
        Console.WriteLine("conflict: {0} with {1} candidate(s)", conflict.Description, conflict.Candidates.Count);
        mats.ResolveConflict(conflict, ConflictSolution.AddAsNew);
        Console.WriteLine("resolved as new: {0} conflicts, {1} items", mats.UnresolvedConflicts.Count, mats.Items.Count);

        // delete
        item = mats.Items.First(i => i.Overview.ID == id);
        mats.DeleteItem(item);
        // The stored status is read straight from the database service, not from the library's
        // list.
        Console.WriteLine("deleted: {0} items, stored status {1}", mats.Items.Count, alice.DatabaseService.GetMaterial(id).Status);

        // a plate section saved and read back
        var plates = alice.Database.AddPlateSectionLibrary();
        var plateId = Guid.NewGuid();
        plates.AddItem(new Data.PlateSectionItem { Definition = new PlateSection { ID = plateId, Name = new AliasedString { Default = "PL10" } } }, ItemLocation.Database);
        var plate = plates.Overview.First(o => o.ID == plateId);
        // This library is reached through Overview, RequestItemModel and RequestItem rather than
        // Items; the name is edited on the requested model before SaveItem.
        plates.RequestItemModel(plate).CurrentState.Item.Definition.Name.Default = "PL 10 mm";
        plates.SaveItem(plate);
        // Reloads the plate from the database; the wait below expects its first saved version, 1.
        plates.RefreshDatabaseItem(plateId);
        Wait(() => plates.Overview.Any(o => o.ID == plateId && o.Version == 1));
        Console.WriteLine("plate section read back: {0} v{1}", plates.RequestItem(plates.Overview.First(o => o.ID == plateId)).Name.Default, plates.Overview.First(o => o.ID == plateId).Version);

        // a section set saved, listed and removed
        var set = new ItemSet { ID = Guid.NewGuid(), Name = "Columns", ItemIDs = new System.Collections.Generic.List<Guid> { plateId } };
        // The set holds only the plate's ID; after RemoveSectionSet the count printed below leaves
        // out this set.
        alice.Database.SetSectionSet(set);
        Console.WriteLine("section sets: " + string.Join(", ", alice.Database.GetSectionSets().Select(x => x.Name + " (" + x.ItemIDs.Count + ")")));
        alice.Database.RemoveSectionSet(set.ID);
        Console.WriteLine("after removal: {0} section sets", alice.Database.GetSectionSets().Count);
    }

    static int Main()
    {
        var endpoints = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
        int port = endpoints.Endpoints[0].Address.Port;
        var gateway = new GatewayService("Gateway.xml");
        gateway.Start(port);
        Console.WriteLine("gateway stand-in on net.tcp://localhost:" + port + "/Gateway/");

        var alice = new Model(HostType.Diamonds, "alice");
        var bob = new Model(HostType.PowerConnect, "bob");
        string received = null;
        // Subscribed before Start so the first pushed message is not missed; each later message
        // overwrites the stored title.
        alice.GatewayMessageReceived += (s, e) => received = e.Message.Title.ToString();
        try
        {
            Console.WriteLine("== 10. session");
            alice.Start();
            bob.Start();
            // Start returns before the session is ready: being online, the user list and a first
            // pushed message all arrive afterwards.
            Wait(() => alice.IsOnline && alice.Users.Count > 0 && received != null);
            Console.WriteLine("running {0}, online {1}, authenticated {2} as {3}", alice.IsRunning, alice.IsOnline, alice.IsAuthenticated, alice.CurrentUser?.UserName);
            Console.WriteLine("users: " + string.Join(", ", alice.Users.Select(u => u.UserName + (u.IsOnline ? " (online)" : ""))));
            Console.WriteLine("teams: " + string.Join(", ", alice.Teams.Select(t => t.Name + " (" + t.Members.Count + " members)")));
            // Waits until the gateway lists both hosts' clients, since the second host started
            // after the first.
            Wait(() => alice.Clients.Count == 2);
            Console.WriteLine("clients: " + string.Join(", ", alice.Clients.Select(c => c.HostType + " " + c.Description)));
            Console.WriteLine("user names: " + string.Join(", ", alice.GetAllUserNames()));
            Console.WriteLine("message pushed by the gateway: " + received);

            Console.WriteLine("== 11. shared libraries");
            Libraries(alice, bob);

            Console.WriteLine("== 12. model exchange");
            System.Collections.Generic.List<DownloadRequest> pending = null;
            bob.GatewayMessageReceived += (s, e) =>
            {
                // Only PendingDownloadsChanged messages that carry download requests replace
                // pending, so each push holds the full current list.
                if (e.Message.Title == Message.Header.PendingDownloadsChanged && MessageTools.TryGetDownloadRequests(e.Message, out var requests))
                    pending = requests;
            };
            var model = System.Text.Encoding.UTF8.GetBytes("model of the frame");
            // The model is addressed by user name and host type, with no extra paragraphs.
            alice.SendModel(model, "bob", "PowerConnect", new System.Collections.Generic.List<Message.Chapter.IParagraph>());
            Wait(() => pending != null && pending.Count == 1);
            var transfer = pending[0].TransferID;
            Console.WriteLine("bob has {0} pending package(s), transfer {1}", pending.Count, transfer);
            Console.WriteLine("downloaded: \"" + System.Text.Encoding.UTF8.GetString(bob.GetModel(transfer)) + "\"");
            bob.RemoveModel(transfer);
            // Removal is confirmed by another push whose list is empty; afterwards GetModel for
            // the transfer returns null.
            Wait(() => pending.Count == 0);
            Console.WriteLine("removed: {0} pending, download now gives {1}", pending.Count, bob.GetModel(transfer) == null ? "nothing" : "data");
            return 0;
        }
        finally
        {
            // The hosts stop before the gateway so their sessions end while it still answers.
            bob.Stop();
            alice.Stop();
            Console.WriteLine("stopped: running {0}", alice.IsRunning);
            gateway.Stop();
        }
    }
}
