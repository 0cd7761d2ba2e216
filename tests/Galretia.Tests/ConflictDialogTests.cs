/*
 * Tests the conflict-resolution dialog and the material adapter behind it. The first test starts a
 * gateway from Gateway.xml on ports that FreePorts picks, plus two client models. One model saves
 * steel materials and the other adds stainless-steel items with the same IDs to its project, which
 * creates the conflicts. The test then drives the modal dialog from a WinForms timer that clicks
 * its buttons. The remaining tests work without a gateway: they feed the frame a posted message or
 * RConflict rows directly, or build a MaterialDataContainer by hand and read it back through
 * TImportMaterialItems.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GalreTia;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using Xunit;

// Mono's WinForms wants one thread at a time: the test classes that make controls run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ConflictDialogTests
{
	/// <summary>
	/// Polls the condition every 50 ms for up to 20 seconds, then asserts it once more, so a
	/// timeout fails the test instead of letting it go on with unloaded data.
	/// </summary>
	static void Wait(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!done() && DateTime.Now < end) Thread.Sleep(50);
		Assert.True(done());
	}

	/// <summary>
	/// Both callers build items with the same id and differ only in MaterialType, so the database
	/// and project versions of one id clash on content; the default name is just the id's text.
	/// </summary>
	static GalreTia.Gateway.Client.Data.MaterialItem NewMaterial(Guid id, MaterialType type)
	{
		return new GalreTia.Gateway.Client.Data.MaterialItem
		{
			Definition = new Material { ID = id, Name = new AliasedString { Default = id.ToString() }, MaterialType = type },
			Properties = new MaterialProperties { ID = 1, MaterialID = id },
		};
	}

	/// <summary>Where the named control of the dialog shows on the screen: its bounds clipped by the controls it lies in.</summary>
	static Rectangle Shown(Form dialog, string name)
	{
		// Searches all nested controls; if the name is missing, indexing the empty result throws
		// and the test fails there.
		Control control = dialog.Controls.Find(name, true)[0];
		Rectangle bounds = control.RectangleToScreen(control.ClientRectangle);
		// Each ancestor clips the rectangle to its own client area, so a row scrolled or pushed
		// out of its panel ends up as Rectangle.Empty with Height 0, which the row assertion
		// rejects.
		for (Control parent = control.Parent; parent != null; parent = parent.Parent)
			bounds.Intersect(parent.RectangleToScreen(parent.ClientRectangle));
		return bounds;
	}

	[Fact]
	public void AClickedSolutionReachesTheContainer()
	{
		// Mono's WCF hands duplex callbacks to the opening thread's synchronization context.
		SynchronizationContext.SetSynchronizationContext(null);
		var gateway = new GatewayStub.GatewayService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Gateway.xml"));
		// PointEndpoints moves every client endpoint in App.config to a free port, and the gateway
		// listens on the port given to "netPipeServer", so both clients reach this gateway
		// instance.
		gateway.Start(FreePorts.PointEndpoints()["netPipeServer"]);
		var alice = new GalreTia.Gateway.Client.Model(GalreTia.Gateway.Client.HostType.Diamonds, "alice");
		var bob = new GalreTia.Gateway.Client.Model(GalreTia.Gateway.Client.HostType.Diamonds, "bob");
		try
		{
			// alice saves two steels; bob's project holds them as stainless steel: two conflicts in bob's library.
			alice.Start();
			bob.Start();
			// Items are only added once the library reports both its database and project loaded.
			var shared = alice.Database.AddMaterialLibrary();
			Wait(() => shared.DatabaseLoaded && shared.ProjectLoaded);
			Guid[] ids = { Guid.NewGuid(), Guid.NewGuid() };
			foreach (Guid id in ids)
			{
				shared.AddItem(NewMaterial(id, MaterialType.mtSteel), true, GalreTia.Gateway.Client.ItemLocation.Database);
				// The item is looked up by ID again after AddItem so that SaveItem gets the
				// library's own entry.
				shared.SaveItem(shared.Items.First(i => i.Overview.ID == id));
			}
			var mats = bob.Database.AddMaterialLibrary();
			// Waits until both of alice's saved IDs have reached bob's library, so the project
			// items added next meet their database versions.
			Wait(() => mats.DatabaseLoaded && mats.ProjectLoaded && ids.All(id => mats.Items.Any(i => i.Overview.ID == id)));
			foreach (Guid id in ids)
				mats.AddItem(NewMaterial(id, MaterialType.mtStainlessSteel), true, GalreTia.Gateway.Client.ItemLocation.Project);
			// Exactly two unresolved conflicts are expected, one per id.
			Wait(() => mats.UnresolvedConflicts.Count == 2);

			// In the modal dialog: the rows show one below the other; "Keep existing version" of the first, then OK.
			Rectangle[] rows = null;
			// ResolveConflicts below does not return until the modal dialog closes, so the only
			// way to act on the dialog is a WinForms timer, whose Tick runs on the message loop
			// that the dialog pumps.
			var timer = new System.Windows.Forms.Timer { Interval = 500 };
			timer.Tick += (s, e) =>
			{
				// Stopping first keeps a second tick from re-entering while the dialog is still
				// open or closing.
				timer.Stop();
				Form dialog = Application.OpenForms["ConflictResolutionForm"];
				try
				{
					// Both rows are measured before any click, while the dialog still lays them
					// out.
					rows = new[] { Shown(dialog, "KeepExistingVersion0"), Shown(dialog, "KeepExistingVersion1") };
					((Button)dialog.Controls.Find("KeepExistingVersion0", true)[0]).PerformClick();
					((Button)dialog.Controls.Find("Button1", true)[0]).PerformClick();
				}
				finally
				{
					// If any step above threw, DialogResult is still None; setting Cancel closes
					// the modal dialog so that ResolveConflicts returns and the test fails on its
					// assertions instead of hanging.
					if (dialog.DialogResult == DialogResult.None) dialog.DialogResult = DialogResult.Cancel;
				}
			};
			timer.Start();
			Assert.True(Dlg_ConflictResolution.Units.Dlg_ConflictResolution.ResolveConflicts(new TImportMaterialItems(new GalreTia.Gateway.Client.Delphi.Model(mats, null, null, null))));
			// Bottom at or above the next Top means the first row does not overlap the second.
			Assert.True(rows[0].Height > 0 && rows[0].Bottom <= rows[1].Top, "rows at " + rows[0] + " and " + rows[1]);
			Assert.Empty(mats.UnresolvedConflicts);
			// The first id kept the existing database version, so it is steel; the second was left
			// at its default and keeps bob's stainless steel.
			Assert.Equal(new[] { MaterialType.mtSteel, MaterialType.mtStainlessSteel },
				ids.Select(id => mats.Items.First(i => i.Overview.ID == id).Model.CurrentState.Item.Data.Definition.MaterialType).ToArray());
		}
		finally
		{
			// The clients stop before the gateway they are connected to.
			bob.Stop();
			alice.Stop();
			gateway.Stop();
		}
	}

	/// <summary>
	/// Builds count conflict records with an empty description, each defaulting to
	/// UseProposedVersion, in the ArrayList form that the frame's Add takes.
	/// </summary>
	static ArrayList Rows(int count)
	{
		ArrayList rows = new ArrayList();
		for (int i = 0; i < count; i++)
			rows.Add(new Galretia.RConflict { description = new Borland.Vcl.TStringList(), solution = ConflictSolution.UseProposedVersion });
		return rows;
	}

	[Fact]
	public void AConflictSentByMessageShowsWithTheSolutionOfItsPressedButton()
	{
		// The form gets a null owner and is never shown; only its frame is used.
		var frame = new Dlg_ConflictResolution.TConflictResolutionForm(null).ConflictResolutionFrame1;
		// TMessageWrapper.Post carries the empty description list in the first parameter and the
		// "conflict" text in the second.
		frame.Perform(1025, TMessageWrapper.Post(new Borland.Vcl.TStringList()), (IntPtr)TMessageWrapper.Post("conflict"));
		// Its page shows, and no button stands for ProposeNewName: the pressed first one is "Use proposed version".
		Assert.True(((Borland.Vcl.TControl)frame.TabControl1.Tabs.get_Objects(0)).Visible);
		Assert.Equal(ConflictSolution.UseProposedVersion, ((Galretia.RConflict)Assert.Single(frame.GetSolutions())).solution);
	}

	[Fact]
	public void AClearedFrameTakesNewConflictsOnOnePage()
	{
		var frame = new Dlg_ConflictResolution.TConflictResolutionForm(null).ConflictResolutionFrame1;
		// Adds an empty batch, then two rows, then clears the frame. Afterwards only the last
		// single row may remain: one solution, one tab, and one row control.
		frame.Add(new ArrayList());
		frame.Add(Rows(2));
		frame.Clear();
		frame.Add(Rows(1));
		Assert.Single(frame.GetSolutions());
		Assert.Equal(1, frame.TabControl1.Tabs.Count);
		// The first tab's object is a scroll box, and its first child holds one control per
		// conflict row.
		Assert.Equal(1, (((Borland.Vcl.TScrollBox)frame.TabControl1.Tabs.get_Objects(0)).get_Controls(0) as Borland.Vcl.TWinControl).ControlCount);
	}

	[Fact]
	public void MaterialAdapterReadsTheGatewayConflicts()
	{
		var container = new GalreTia.Gateway.Client.MaterialDataContainer(new GalreTia.Gateway.Client.MaterialDataProvider());
		var existing = Overview("S235", 1);
		// The candidate wraps the version-1 existing item.
		var candidate = new GalreTia.Gateway.Client.MaterialDataContainer.ContainerConflict.Candidate(
			new GalreTia.Gateway.Client.MaterialDataContainer.Item(existing, null), true, 1);
		// The conflicting overview has the same name as the existing item but version 2.
		container.UnresolvedConflicts.Add(new GalreTia.Gateway.Client.MaterialDataContainer.ContainerConflict(
			GalreTia.Gateway.Client.ConflictType.ContentClash, Overview("S235", 2), null, new List<GalreTia.Gateway.Client.MaterialDataContainer.ContainerConflict.Candidate> { candidate }));
		var items = new TImportMaterialItems(new GalreTia.Gateway.Client.Delphi.Model(container, null, null, null));
		ArrayList conflicts = items.GetAllConflicts();
		// Clearing the returned list must not empty the adapter: the next GetAllConflicts call
		// still finds the conflict.
		conflicts.Clear();
		object conflict = Assert.Single(items.GetAllConflicts());
		Assert.Equal(1, items.GetVersion(items.GetExistingItem(conflict)));
		Assert.Equal(2, items.GetVersion(items.GetConflictingItem(conflict)));
		Assert.Equal("S235", items.GetName(items.GetExistingItem(conflict)));
		Assert.Equal(GalreTia.Gateway.Client.ConflictType.ContentClash, items.GetConflictType(conflict));
		// The adapter's default solution matches the default shown by the frame test above.
		Assert.Equal(ConflictSolution.UseProposedVersion, items.DefaultSolution());
	}

	/// <summary>
	/// Sets the name and version on the nested Definition of a new MaterialDefinition; this works
	/// only because the constructor creates Definition and its Name, otherwise these lines would
	/// throw.
	/// </summary>
	static GalreTia.Gateway.Client.MaterialOverviewItem Overview(string name, int version)
	{
		var definition = new GalreTia.Gateway.Client.Data.MaterialDefinition();
		definition.Definition.Name.Default = name;
		definition.Definition.Version = version;
		return new GalreTia.Gateway.Client.MaterialOverviewItem { Data = definition };
	}
}
