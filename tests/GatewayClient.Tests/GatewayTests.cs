/*
 * Integration tests drive the gateway client against one in-process GatewayService that the
 * Gateway fixture starts on a free port, after moving the App.config client endpoints onto that
 * port. xUnit creates that fixture once for the "gateway" collection and runs the collection's
 * tests one at a time, so every test talks to the same service. Each test starts one or two Model
 * clients under a user name, waits for them to come online, then drives libraries or the
 * DatabaseService and polls for the notifications pushed back. Tests that stop the service restart
 * it on the same port in a finally block, so later tests still reach it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.GARNONIX.Physical.Connections;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.DBRef;
using GatewayStub;
using Xunit;
using Data = GalreTia.Gateway.Client.Data;

/// <summary>The gateway stand-in on a free port that the App.config endpoints are moved to, shared by the tests.</summary>
public sealed class Gateway : IDisposable
{
    /// <summary>
    /// Field initializers run in order before the constructor body, so the endpoints are already
    /// rewritten to this port when the service starts and clients connect.
    /// </summary>
    public readonly int Port = FreePorts.PointEndpoints()["netPipeServer"];
    /// <summary>
    /// The service is configured from Gateway.xml in the test output directory.
    /// </summary>
    public readonly GatewayService Service = new GatewayService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Gateway.xml"));

    /// <summary>
    /// Started once for the whole collection, and stopped when xUnit disposes the fixture after the
    /// collection's last test.
    /// </summary>
    public Gateway() { Service.Start(Port); }
    public void Dispose() { Service.Stop(); }
}

/// <summary>
/// One Gateway instance is shared by every class marked with this collection name.
/// </summary>
[CollectionDefinition("gateway")]
public class GatewayCollection : ICollectionFixture<Gateway> { }

[Collection("gateway")]
public class GatewayTests
{
    /// <summary>
    /// Kept so that tests can stop the shared service and restart it on the same port.
    /// </summary>
    private readonly Gateway _gateway;
    public GatewayTests(Gateway gateway)
    {
        _gateway = gateway;
        // Mono's WCF hands duplex callbacks to the opening thread's synchronization context, and
        // the test runner's one has no thread free while a test waits for a callback.
        SynchronizationContext.SetSynchronizationContext(null);
    }

    /// <summary>
    /// Polls every 50 ms for up to 20 seconds, then asserts the condition once more. A condition
    /// that becomes true at the deadline still passes, and a timeout fails the test.
    /// </summary>
    private static void Wait(Func<bool> done)
    {
        var end = DateTime.Now.AddSeconds(20);
        while (!done() && DateTime.Now < end) Thread.Sleep(50);
        Assert.True(done());
    }

    /// <summary>
    /// A client for the Diamonds host under the given user name, returned only once it reports
    /// IsOnline.
    /// </summary>
    private static Model Started(string user)
    {
        var model = new Model(HostType.Diamonds, user);
        model.Start();
        Wait(() => model.IsOnline);
        return model;
    }

    /// <summary>
    /// The definition and its properties share the same id, so the database stores them as one
    /// material.
    /// </summary>
    private static Data.MaterialItem NewMaterial(Guid id, string name, MaterialType type)
    {
        return new Data.MaterialItem
        {
            Definition = new Material { ID = id, Name = new AliasedString { Default = name }, MaterialType = type },
            Properties = new MaterialProperties { ID = 1, MaterialID = id },
        };
    }

    /// <summary>A material added to the library and saved in the database; returns its list item.</summary>
    private static MaterialDataContainer.Item Saved(MaterialDataContainer mats, Guid id)
    {
        // Adding before the project has loaded is avoided by waiting on ProjectLoaded first.
        Wait(() => mats.ProjectLoaded);
        mats.AddItem(NewMaterial(id, id.ToString(), MaterialType.mtSteel), true, ItemLocation.Database);
        mats.SaveItem(mats.Items.First(i => i.Overview.ID == id));
        // The item is looked up again after SaveItem, so the caller gets the entry the list holds
        // after the save.
        return mats.Items.First(i => i.Overview.ID == id);
    }

    [Fact]
    public void Session_RegistersFollowsUsersAndClientsAndStops()
    {
        // Bob is created but started only after alice's handler is attached, so the ClientsChanged
        // message his arrival causes is not missed.
        var bob = new Model(HostType.PowerConnect, "bob");
        var alice = Started("alice");
        var messages = new List<Message.Header>();
        alice.GatewayMessageReceived += (s, e) => messages.Add(e.Message.Title);
        bob.Start();
        // Waits for both the notification and bob's client id in alice's list, since the two may
        // arrive separately.
        Wait(() => messages.Contains(Message.Header.ClientsChanged) && alice.Clients.Any(c => c.ID == bob.ClientInformation.ID));
        Assert.True(alice.IsRunning && alice.IsAuthenticated);
        Assert.Equal("alice", alice.CurrentUser.UserName);
        // Users come back in the order alice then bob, and both belong to a single team.
        Assert.Equal(new[] { "alice", "bob" }, alice.Users.Select(u => u.UserName));
        Assert.Equal(2, alice.Teams.Single().Members.Count);
        Assert.Equal(new List<string> { "alice", "bob" }, alice.GetAllUserNames());
        bob.Stop();
        // Stopping bob must remove his client from alice's list through a later notification.
        Wait(() => alice.Clients.All(c => c.ID != bob.ClientInformation.ID));
        alice.Stop();
        Assert.False(alice.IsRunning);
    }

    [Fact]
    public void Libraries_EditSaveShareDuplicateAndSets()
    {
        Model alice = Started("alice"), bob = Started("bob");
        try
        {
            // Libraries opened at once, as a host opens them, each load all their items, round after round.
            Guid sectionId = Guid.NewGuid(), anchorBoltId = Guid.NewGuid(), boltId = Guid.NewGuid(), nutId = Guid.NewGuid(), washerId = Guid.NewGuid();
            alice.DatabaseService.SaveParametricSection(new ParametricSection { ID = sectionId }, null);
            alice.DatabaseService.SaveAnchorBolt(new AnchorBolt { ID = anchorBoltId });
            alice.DatabaseService.SaveBolt(new Bolt { ID = boltId });
            alice.DatabaseService.SaveNut(new Nut { ID = nutId });
            alice.DatabaseService.SaveWasher(new Washer { ID = washerId });
            // Three rounds of freshly added libraries, each loading from the database, must each
            // list every saved id exactly once, with no duplicates from repeated loads.
            for (int round = 0; round < 3; round++)
            {
                var sections = alice.Database.AddParametricSectionLibrary();
                var anchorBolts = alice.Database.AddAnchorBoltLibrary();
                var bolts = alice.Database.AddBoltLibrary();
                var nuts = alice.Database.AddNutLibrary();
                var washers = alice.Database.AddWasherLibrary();
                Wait(() => sections.DatabaseLoaded && anchorBolts.DatabaseLoaded && bolts.DatabaseLoaded && nuts.DatabaseLoaded && washers.DatabaseLoaded);
                Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[]
                {
                    sections.Items.Count(i => i.Overview.ID == sectionId), anchorBolts.Items.Count(i => i.Overview.ID == anchorBoltId),
                    bolts.Items.Count(i => i.Overview.ID == boltId), nuts.Items.Count(i => i.Overview.ID == nutId), washers.Items.Count(i => i.Overview.ID == washerId),
                });
            }

            var mats = alice.Database.AddMaterialLibrary();
            var id = Guid.NewGuid();
            Wait(() => mats.ProjectLoaded);
            mats.AddItem(NewMaterial(id, "S235", MaterialType.mtSteel), true, ItemLocation.Database);
            var item = mats.Items.Single(i => i.Overview.ID == id);
            // An edit to the current state is undone, then redone before saving, so the saved name
            // is "S235 JR".
            item.Model.CurrentState.Item.Definition.Name.Default = "S235 JR";
            item.Model.Undo();
            Assert.Equal("S235", item.Model.CurrentState.Item.Data.Name.Default);
            item.Model.Redo();
            mats.SaveItem(item);
            // The first save gives version 1, and the database holds the renamed material.
            Assert.Equal(1, mats.Items.Single(i => i.Overview.ID == id).Overview.Version);
            Assert.Equal("S235 JR", alice.DatabaseService.GetMaterial(id).Name.Default);

            var bobMats = bob.Database.AddMaterialLibrary();
            // Bob's library sees alice's saved material. His save then raises alice's copy to
            // version 2 through a notification, with no reload on her side.
            Wait(() => bobMats.Items.Any(i => i.Overview.ID == id));
            var bobItem = bobMats.Items.Single(i => i.Overview.ID == id);
            bobItem.Model.CurrentState.Item.Definition.Name.Default = "S235 JR+";
            bobMats.SaveItem(bobItem);
            Wait(() => mats.Items.Single(i => i.Overview.ID == id).Overview.Version == 2);
            Assert.Equal("S235 JR+", mats.Items.Single(i => i.Overview.ID == id).Overview.Name.Default);

            int count = mats.Items.Count;
            // Duplicating adds one item, possibly asynchronously, so the count is polled rather
            // than asserted at once.
            mats.DuplicateItem(mats.Items.Single(i => i.Overview.ID == id).Model.CurrentState.Item.Data);
            Wait(() => mats.Items.Count == count + 1);

            var plates = alice.Database.AddPlateSectionLibrary();
            var plateId = Guid.NewGuid();
            // Plates use the two-argument AddItem, and the edit goes through RequestItemModel on
            // the overview entry.
            plates.AddItem(new Data.PlateSectionItem { Definition = new PlateSection { ID = plateId, Name = new AliasedString { Default = "PL10" } } }, ItemLocation.Database);
            var plate = plates.Overview.Single(o => o.ID == plateId);
            plates.RequestItemModel(plate).CurrentState.Item.Definition.Name.Default = "PL 10";
            plates.SaveItem(plate);
            // After the refresh, the overview entry at version 1 must yield the edited name.
            plates.RefreshDatabaseItem(plateId);
            Assert.Equal("PL 10", plates.RequestItem(plates.Overview.Single(o => o.ID == plateId && o.Version == 1)).Name.Default);

            var set = new ItemSet { ID = Guid.NewGuid(), Name = "Plates", ItemIDs = new List<Guid> { plateId } };
            // Section sets are stored and removed by id, and GetSectionSets reflects each change.
            alice.Database.SetSectionSet(set);
            Assert.Contains(alice.Database.GetSectionSets(), s => s.ID == set.ID && s.ItemIDs.Single() == plateId);
            alice.Database.RemoveSectionSet(set.ID);
            Assert.DoesNotContain(alice.Database.GetSectionSets(), s => s.ID == set.ID);

            // A deleted plate is not listed again.
            plates.DeleteItem(plates.Overview.Single(o => o.ID == plateId && o.Version == 1));
            Assert.Equal(DatabaseStatus.Deleted, alice.DatabaseService.GetPlateSection(plateId).Status);
            // A library added after the delete must not list the plate.
            Assert.DoesNotContain(alice.Database.AddPlateSectionLibrary().Overview, o => o.ID == plateId);
        }
        finally { bob.Stop(); alice.Stop(); }
    }

    [Fact]
    public void Exchange_SendGetAndRemoveAModel()
    {
        Model alice = Started("alice"), bob = Started("bob");
        try
        {
            // Only a PendingDownloadsChanged message carrying download requests replaces the list.
            // Each message brings a new list, so the waits read the latest one.
            List<DownloadRequest> pending = null;
            bob.GatewayMessageReceived += (s, e) => { if (MessageTools.TryGetDownloadRequests(e.Message, out var r) && e.Message.Title == Message.Header.PendingDownloadsChanged) pending = r; };
            // Alice sends the bytes addressed to user bob and the PowerConnect host, with no extra
            // paragraphs.
            alice.SendModel(Encoding.UTF8.GetBytes("frame"), "bob", "PowerConnect", new List<Message.Chapter.IParagraph>());
            Wait(() => pending?.Count == 1);
            // Bob fetches the stored bytes by the transfer id from the notification and gets back
            // exactly what alice sent.
            Assert.Equal("frame", Encoding.UTF8.GetString(bob.GetModel(pending[0].TransferID)));
            bob.RemoveModel(pending[0].TransferID);
            // Removing the transfer triggers another notification, whose list is empty.
            Wait(() => pending.Count == 0);
        }
        finally { bob.Stop(); alice.Stop(); }
    }

    [Fact]
    public void Save_SkipsAnItemEqualToTheStoredOne()
    {
        var alice = Started("alice");
        try
        {
            var mats = alice.Database.AddMaterialLibrary();
            var id = Guid.NewGuid();
            var item = Saved(mats, id);
            // Changing only the location makes the item committable without changing its content.
            item.Model.CurrentState.Location = ItemLocation.Database | ItemLocation.Project;
            Assert.True(item.Model.CanCommit);
            mats.SaveItem(item);
            // The save finds the item equal to the stored one: the history keeps a single version,
            // and the item is no longer committable.
            Assert.Single(alice.DatabaseService.GetMaterialVersionInformation(id));
            Assert.False(item.Model.CanCommit);
        }
        finally { alice.Stop(); }
    }

    [Fact]
    public void Save_RefusedForPendingUpdatesLeavesTheItemUncommitted()
    {
        Model alice = Started("alice"), bob = Started("bob");
        try
        {
            var mats = alice.Database.AddMaterialLibrary();
            var id = Guid.NewGuid();
            var item = Saved(mats, id);
            item.Model.CurrentState.Item.Definition.Name.Default = "S355";
            // Bob's save differs in content from alice's pending edit, so it waits as an external update.
            var concrete = NewMaterial(id, "S235", MaterialType.mtConcrete);
            // Bob writes straight through his DatabaseService to the same id with a different
            // material type.
            bob.DatabaseService.SaveMaterial(concrete.Definition, concrete.Properties);
            // Alice's container must record the id as an external update before her save is tried.
            Wait(() => mats.ExternalDatabaseUpdates.Contains(id));
            // Both the batch save and the single save are refused. The item stays committable and
            // carries one error in the Save group.
            mats.SaveItems(new List<MaterialDataContainer.Item> { item });
            Assert.True(item.Model.CanCommit);
            mats.SaveItem(item);
            Assert.True(item.Model.CanCommit);
            Assert.Equal(ErrorGroup.Save, item.Model.Errors.Single().Group);
        }
        finally { bob.Stop(); alice.Stop(); }
    }

    [Fact]
    public void SaveItems_WithTheGatewayDownReportsTheFailureOnTheItem()
    {
        var alice = Started("alice");
        try
        {
            var mats = alice.Database.AddMaterialLibrary();
            var item = Saved(mats, Guid.NewGuid());
            item.Model.CurrentState.Item.Definition.Name.Default = "S355";
            // The shared service is stopped mid-test and always restarted on the same port,
            // because the other tests in the collection use it.
            _gateway.Service.Stop();
            try
            {
                mats.SaveItems(new List<MaterialDataContainer.Item> { item });
                // With the gateway unreachable, the item stays enabled and committable and reports
                // one Save error, rather than the call throwing.
                Assert.True(item.Model.IsEnabled && item.Model.CanCommit);
                Assert.Equal(ErrorGroup.Save, item.Model.Errors.Single().Group);
            }
            finally { _gateway.Service.Start(_gateway.Port); }
        }
        finally { alice.Stop(); }
    }

    [Fact]
    public void MaterialProgramSave_LeavesTheCentralDatabaseAlone()
    {
        var alice = Started("alice");
        try
        {
            var id = Guid.NewGuid();
            // Saving through the data provider's program path must write nothing to the central
            // database, so the material is still absent there.
            new MaterialDataProvider { Database = alice.DatabaseService }.SaveItemDataInProgram(new List<Data.MaterialItem> { NewMaterial(id, "S235", MaterialType.mtSteel) });
            Assert.Null(alice.DatabaseService.GetMaterial(id));
        }
        finally { alice.Stop(); }
    }

    [Theory]
    [InlineData(ConflictSolution.AddAsNew)]
    [InlineData(ConflictSolution.ChangeToExisting)]
    [InlineData(ConflictSolution.UpdateExisting)]
    public void ResolveConflict_FollowsTheChosenSolution(ConflictSolution solution)
    {
        var alice = Started("alice");
        try
        {
            var mats = alice.Database.AddMaterialLibrary();
            var id = Guid.NewGuid();
            // A steel material already saved in the database under the id; the project item added
            // next reuses that id with a concrete type.
            var existing = Saved(mats, id);
            MaterialDataContainer.Item replacement = null;
            // Captures the target of any ItemReplaced event; only the two solutions other than
            // AddAsNew are checked against it.
            mats.ItemReplaced += (s, e) => replacement = e.TargeMaterialOverviewItem;
            mats.AddItem(NewMaterial(id, id.ToString(), MaterialType.mtConcrete), true, ItemLocation.Project);
            Wait(() => mats.UnresolvedConflicts.Count == 1);
            mats.ResolveConflict(mats.UnresolvedConflicts[0], solution);
            Assert.Empty(mats.UnresolvedConflicts);
            // AddAsNew leaves the existing item and adds one under a different id in the New
            // state.
            if (solution == ConflictSolution.AddAsNew)
                Assert.Contains(mats.Items, i => i.Overview.ID != id && i.Overview.State == ItemState.New);
            else
            {
                // The other two solutions replace into the existing item and give it the Project
                // location. Only UpdateExisting takes over the added concrete type;
                // ChangeToExisting keeps steel.
                Assert.Same(existing, replacement);
                Assert.True((existing.Overview.Location & ItemLocation.Project) != 0);
                var type = existing.Model.CurrentState.Item.Data.Definition.MaterialType;
                Assert.Equal(solution == ConflictSolution.UpdateExisting ? MaterialType.mtConcrete : MaterialType.mtSteel, type);
            }
        }
        finally { alice.Stop(); }
    }

    [Fact]
    public void Delete_KeepsTheItemMarkedAndUnlisted()
    {
        var alice = Started("alice");
        try
        {
            var id = Guid.NewGuid();
            var mats = alice.Database.AddMaterialLibrary();
            var item = Saved(mats, id);
            mats.DeleteItem(item);
            // Deleting a material leaves it stored as Deprecated and adds a second version to its
            // history.
            Assert.Equal(DatabaseStatus.Deprecated, alice.DatabaseService.GetMaterial(id).Status);
            Assert.Equal(2, alice.DatabaseService.GetMaterialVersionInformation(id).Count);
            var reopened = alice.Database.AddMaterialLibrary();
            // A library opened after the delete must not list the material once its database load
            // is done.
            Wait(() => reopened.DatabaseLoaded);
            Assert.DoesNotContain(reopened.Items, i => i.Overview.ID == id);
        }
        finally { alice.Stop(); }
    }

    [Fact]
    public void PossibleDuplicate_KeepsEveryCandidateNoEarlierOneBeats()
    {
        var alice = Started("alice");
        try
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            var name = new AliasedString { Default = a.ToString() };
            alice.DatabaseService.SaveAnchorBolt(new AnchorBolt { ID = a, Name = name });
            // Saving a second time under the same id gives a its version 2; b shares the same name
            // under its own id.
            alice.DatabaseService.SaveAnchorBolt(new AnchorBolt { ID = a, Name = name });
            alice.DatabaseService.SaveAnchorBolt(new AnchorBolt { ID = b, Name = name });
            var bolts = alice.Database.AddAnchorBoltLibrary();
            Wait(() => bolts.ProjectLoaded);
            // The added bolt has a new id but the same name, so it clashes by name with the stored
            // ones.
            bolts.AddItem(new Data.AnchorBoltItem { Definition = new AnchorBolt { ID = Guid.NewGuid(), Name = name } }, true, ItemLocation.Project);
            // a's versions 1 and 2 stay; b's version 1 is beaten by a's version 2.
            Assert.Equal(new[] { 1, 2 }, bolts.UnresolvedConflicts.Single().Candidates.Select(c => c.Version));
        }
        finally { alice.Stop(); }
    }

    [Fact]
    public void LocalItems_KeepTheirLocationAndAreSavedInABatch()
    {
        var alice = Started("alice");
        try
        {
            var bolts = alice.Database.AddBoltLibrary();
            var washers = alice.Database.AddWasherLibrary();
            Wait(() => bolts.ProjectLoaded && washers.ProjectLoaded);
            Guid boltId = Guid.NewGuid(), washerId = Guid.NewGuid();
            bolts.AddItem(new Data.BoltItem { Definition = new Bolt { ID = boltId, Name = new AliasedString { Default = boltId.ToString() } } }, true, ItemLocation.Project);
            // The cast to object selects the AddItem overload that takes an item as object plus a
            // location. Its item appears later, hence the wait before the lookup.
            washers.AddItem((object)new Data.WasherItem { Definition = new Washer { ID = washerId, Name = new AliasedString { Default = washerId.ToString() } } }, ItemLocation.Project);
            Wait(() => washers.Items.Any(i => i.Overview.ID == washerId));
            BoltDataContainer.Item bolt = bolts.Items.Single(i => i.Overview.ID == boltId);
            WasherDataContainer.Item washer = washers.Items.Single(i => i.Overview.ID == washerId);
            Assert.Equal(ItemLocation.Project, washer.Overview.Location);
            // Saving items that live only in the project leaves them enabled and not committable.
            bolts.SaveItems(new List<BoltDataContainer.Item> { bolt });
            washers.SaveItems(new List<WasherDataContainer.Item> { washer });
            Assert.True(bolt.Model.IsEnabled && washer.Model.IsEnabled);
            Assert.False(bolt.Model.CanCommit || washer.Model.CanCommit);
        }
        finally { alice.Stop(); }
    }

    [Fact]
    public void ServiceDown_ReachesErrorReceived()
    {
        var alice = Started("alice");
        var errors = new List<Exception>();
        alice.GatewayErrorReceived += (s, e) => errors.Add(e.Exception);
        // Stopping the service makes the next database call fail, and the client is expected to
        // report this only through GatewayErrorReceived.
        _gateway.Service.Stop();
        try
        {
            Assert.Null(alice.DatabaseService.GetAllMaterials());
            // GetAllMaterials returns null, and exactly one error is raised, either a
            // CommunicationException or a TimeoutException.
            Assert.True(errors.Single() is CommunicationException || errors.Single() is TimeoutException);
        }
        finally
        {
            _gateway.Service.Start(_gateway.Port);
            alice.Stop();
        }
    }

    [Fact]
    public void RefreshDatabaseItem_KeepsOneEntryForAnUnchangedPlate()
    {
        var alice = Started("alice");
        try
        {
            var id = Guid.NewGuid();
            alice.DatabaseService.SavePlateSection(new PlateSection { ID = id });
            var plates = alice.Database.AddPlateSectionLibrary();
            // Refreshing an unchanged plate must not add a second overview entry for its id.
            plates.RefreshDatabaseItem(id);
            Assert.Single(plates.Overview, o => o.ID == id);
        }
        finally { alice.Stop(); }
    }

    [Fact]
    public void Login_ASignInFromTheAuthenticatedHandlerIsApplied()
    {
        var alice = new Model(HostType.Diamonds, "alice");
        // Once alice is authenticated under any name but bob, the handler switches the user name
        // and logs in again. The check on "bob" stops it from looping after the second login.
        alice.PropertyChanged += (s, e) =>
        {
            if (e.PropertyName == nameof(Model.IsAuthenticated) && alice.IsAuthenticated && alice.LoginService.UserName != "bob")
            {
                alice.LoginService.UserName = "bob";
                alice.LoginService.RequestLogin();
            }
        };
        alice.Start();
        // The sign-in requested from inside the handler must take effect, so CurrentUser ends up
        // as bob.
        try { Wait(() => alice.CurrentUser?.UserName == "bob"); }
        finally { alice.Stop(); }
    }

    [Fact]
    public void DatabaseChange_ListsTheSavedSection()
    {
        Model alice = Started("alice"), bob = Started("bob");
        try
        {
            List<Guid> sections = null;
            // Keeps the id list from any database-change message; the other two outputs are
            // discarded.
            bob.GatewayMessageReceived += (s, e) => { if (MessageTools.TryGetDatabaseChanges(e.Message, out _, out _, out var ids)) sections = ids; };
            var id = Guid.NewGuid();
            alice.DatabaseService.SavePlateSection(new PlateSection { ID = id });
            Wait(() => sections != null);
            // Alice's single plate save reaches bob as a change listing exactly that id.
            Assert.Equal(id, sections.Single());
        }
        finally { bob.Stop(); alice.Stop(); }
    }

    [Fact]
    public void ServiceDown_GivesEmptyHistoriesAndClients()
    {
        var alice = Started("alice");
        _gateway.Service.Stop();
        try
        {
            // With the service down, the version history and the client list come back empty.
            Assert.Empty(alice.DatabaseService.GetMaterialVersionInformation(Guid.NewGuid()));
            Assert.Empty(alice.LoginService.GetAllClients());
        }
        finally
        {
            _gateway.Service.Start(_gateway.Port);
            alice.Stop();
        }
    }
}
