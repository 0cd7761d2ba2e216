using System;
using System.Collections;
using System.Collections.Generic;
using Borland.Vcl;
using Dlg_ConflictResolution;
using Dlg_ConflictResolution.Units;
using GalreTia;
using Xunit;

// Mono's WinForms wants one thread at a time: the test classes that make controls run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ConflictDialogTests
{
	/// <summary>An import adapter over a list of conflict names; it records the resolutions.</summary>
	class Items : IImportItems
	{
		public readonly ArrayList Conflicts = new ArrayList { "IPE100", "HEA200" };
		public readonly Dictionary<object, ConflictSolution> Resolved = new Dictionary<object, ConflictSolution>();
		public ArrayList GetAllConflicts() { return new ArrayList(Conflicts); }
		public string GetItemName() { return "Section"; }
		public ConflictSolution DefaultSolution() { return ConflictSolution.UseProposedVersion; }
		public object GetConflictingItem(object conflict) { return conflict + " new"; }
		public object GetExistingItem(object conflict) { return conflict; }
		public string GetName(object item) { return (string)item; }
		public Guid GetID(object item) { return Guid.Empty; }
		public bool GetIsReadOnly(object item) { return false; }
		public int GetVersion(object item) { return 1; }
		public DateTime GetDateTime(object item) { return new DateTime(2020, 1, 1); }
		public GalreTia.Gateway.Client.ConflictType GetConflictType(object conflict) { return GalreTia.Gateway.Client.ConflictType.ContentClash; }
		public void ResolveConflict(object conflict, ConflictSolution solution) { Resolved[conflict] = solution; }
	}

	[Fact]
	public void ChosenSolutionsReachTheAdapter()
	{
		Items items = new Items();
		TConflictResolutionForm form = new TConflictResolutionForm(null);
		Assert.True(Dlg_ConflictResolution.Units.Dlg_ConflictResolution.Fill(form, items));
		TSpeedButton keep = Find(form.ConflictResolutionFrame1, "KeepExistingVersion1");
		keep.Click();
		Assert.True(keep.Down);
		Dlg_ConflictResolution.Units.Dlg_ConflictResolution.Apply(form, items);
		Assert.Equal(ConflictSolution.UseProposedVersion, items.Resolved["IPE100"]);
		Assert.Equal(ConflictSolution.KeepExistingVersion, items.Resolved["HEA200"]);
		form.Dispose();
	}

	[Fact]
	public void MaterialAdapterReadsTheGatewayConflicts()
	{
		var container = new GalreTia.Gateway.Client.MaterialDataContainer(new GalreTia.Gateway.Client.MaterialDataProvider());
		var existing = Overview("S235", 1);
		var candidate = new GalreTia.Gateway.Client.MaterialDataContainer.ContainerConflict.Candidate(
			new GalreTia.Gateway.Client.MaterialDataContainer.Item(existing, null), true, 1);
		container.UnresolvedConflicts.Add(new GalreTia.Gateway.Client.MaterialDataContainer.ContainerConflict(
			GalreTia.Gateway.Client.ConflictType.ContentClash, Overview("S235", 2), null, new List<GalreTia.Gateway.Client.MaterialDataContainer.ContainerConflict.Candidate> { candidate }));
		var items = new TImportMaterialItems(new GalreTia.Gateway.Client.Delphi.Model(container, null, null, null));
		ArrayList conflicts = items.GetAllConflicts();
		conflicts.Clear();
		object conflict = Assert.Single(items.GetAllConflicts());
		Assert.Equal(1, items.GetVersion(items.GetExistingItem(conflict)));
		Assert.Equal(2, items.GetVersion(items.GetConflictingItem(conflict)));
		Assert.Equal("S235", items.GetName(items.GetExistingItem(conflict)));
		Assert.Equal(GalreTia.Gateway.Client.ConflictType.ContentClash, items.GetConflictType(conflict));
		Assert.Equal(ConflictSolution.UseProposedVersion, items.DefaultSolution());
	}

	static GalreTia.Gateway.Client.MaterialOverviewItem Overview(string name, int version)
	{
		var definition = new GalreTia.Gateway.Client.Data.MaterialDefinition();
		definition.Definition.Name.Default = name;
		definition.Definition.Version = version;
		return new GalreTia.Gateway.Client.MaterialOverviewItem { Data = definition };
	}

	static TSpeedButton Find(System.ComponentModel.Component owner, string name)
	{
		for (int i = 0; i < TComponentHelper.get_ComponentCount(owner); i++)
		{
			System.ComponentModel.Component c = TComponentHelper.get_Components(owner, i);
			if (c is TSpeedButton b && b.Name == name) return b;
			if (Find(c, name) is TSpeedButton found) return found;
		}
		return null;
	}
}
