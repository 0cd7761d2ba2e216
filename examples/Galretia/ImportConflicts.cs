/*
 * Starts a local gateway service on the port of the first configured client endpoint and brings
 * two models online. The first model saves two steel materials into a shared material library. The
 * second model loads that library and adds the same IDs as stainless steel to its project, which
 * yields two unresolved conflicts that the conflict dialog then shows. Afterwards, each item's
 * material type tells which version was kept. Wait polls between the steps because the online and
 * loaded states change only as the gateway answers, and the finally block stops both models before
 * the gateway.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel.Configuration;
using System.Threading;
using System.Windows.Forms;
using GalreTia;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.Gateway.Client;
using Data = GalreTia.Gateway.Client.Data;

// The import conflict dialog as a host runs it: alice saves two steels in the shared material library of
// the gateway stand-in; bob's project holds the same two materials as stainless steel, so bob's library
// lists two conflicts. The dialog shows them over bob's library; OK resolves each as chosen.
static class ImportConflicts
{
	/// <summary>
	/// Polls every 100 ms for up to 20 s, then checks once more after the loop, so a condition that
	/// turns true during the last sleep still passes. Otherwise it throws TimeoutException.
	/// </summary>
	static void Wait(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!done() && DateTime.Now < end) Thread.Sleep(100);
		if (!done()) throw new TimeoutException("The gateway did not answer in time.");
	}

	/// <summary>
	/// The properties take ID 1 and the definition's id, so both halves describe the same material.
	/// </summary>
	static Data.MaterialItem NewMaterial(Guid id, string name, MaterialType type)
	{
		return new Data.MaterialItem
		{
			Definition = new Material { ID = id, Name = new AliasedString { Default = name }, MaterialType = type },
			Properties = new GalreTia.GARNONIX.Analysis.MaterialProperties { ID = 1, MaterialID = id },
		};
	}

	/// <summary>Runs the dialog; with closeAfter > 0 it clicks OK after that many seconds.</summary>
	public static void Show(int closeAfter)
	{
		// Takes the port from the first client endpoint in system.serviceModel so the gateway
		// listens where the client connects.
		int port = ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints[0].Address.Port;
		var gateway = new GatewayStub.GatewayService(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Gateway.xml"));
		gateway.Start(port);
		var alice = new Model(HostType.Diamonds, "alice");
		var bob = new Model(HostType.Diamonds, "bob");
		try
		{
			alice.Start();
			bob.Start();
			// The library calls below need both models online.
			Wait(() => alice.IsOnline && bob.IsOnline);
			var shared = alice.Database.AddMaterialLibrary("Materials");
			Wait(() => shared.DatabaseLoaded && shared.ProjectLoaded);
			var ids = new Dictionary<Guid, string> { { Guid.NewGuid(), "S235" }, { Guid.NewGuid(), "S355" } };
			foreach (var material in ids)
			{
				shared.AddItem(NewMaterial(material.Key, material.Value, MaterialType.mtSteel), true, ItemLocation.Database);
				// Each new item is found again in Items by its ID and passed to SaveItem.
				shared.SaveItem(shared.Items.First(i => i.Overview.ID == material.Key));
			}
			var mats = bob.Database.AddMaterialLibrary("Materials");
			// Waits until both saved IDs appear in the second model's library, so the project
			// items added next meet items that already exist.
			Wait(() => mats.DatabaseLoaded && mats.ProjectLoaded && ids.Keys.All(id => mats.Items.Any(i => i.Overview.ID == id)));
			foreach (var material in ids)
				mats.AddItem(NewMaterial(material.Key, material.Value, MaterialType.mtStainlessSteel), true, ItemLocation.Project);
			// One conflict per material is expected, so the wait ends at two.
			Wait(() => mats.UnresolvedConflicts.Count == ids.Count);
			Console.WriteLine("bob's material library: {0} conflicts ({1})", mats.UnresolvedConflicts.Count,
				string.Join(", ", mats.UnresolvedConflicts.Select(c => c.ProposedItem.Name.Default + ": " + c.Description)));

			if (closeAfter > 0)
			{
				// A WinForms timer ticks on the UI thread that runs the modal dialog. The last
				// open form is taken as the dialog, and setting DialogResult on a modal form
				// closes it.
				var timer = new System.Windows.Forms.Timer { Interval = 1000 * closeAfter };
				timer.Tick += (s, e) =>
				{
					timer.Stop();
					Application.OpenForms[Application.OpenForms.Count - 1].DialogResult = DialogResult.OK;
				};
				timer.Start();
			}
			bool resolved = Dlg_ConflictResolution.Units.Dlg_ConflictResolution.ResolveConflicts(new TImportMaterialItems(new GalreTia.Gateway.Client.Delphi.Model(mats, null, null, null)));
			Console.WriteLine("dialog: {0}, {1} conflicts left", resolved ? "OK" : "Cancel", mats.UnresolvedConflicts.Count);
			foreach (var material in ids)
			{
				var item = mats.Items.First(i => i.Overview.ID == material.Key);
				MaterialType type = item.Model.CurrentState.Item.Data.Definition.MaterialType;
				// mtSteel means the saved database version was kept; mtStainlessSteel means the
				// project version was taken.
				Console.WriteLine("  {0}: {1} ({2}), location {3}", material.Value, type == MaterialType.mtSteel ? "existing version kept" : "proposed version taken",
					type, item.Overview.Location);
			}
		}
		finally
		{
			// The models are stopped before the gateway they talk to.
			bob.Stop();
			alice.Stop();
			gateway.Stop();
		}
	}
}
