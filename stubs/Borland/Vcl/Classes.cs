// Stand-in for the Borland VCL for .NET Classes unit: TList, TStrings, TStringList and TComponentHelper, the
// helper that gives a System.ComponentModel.Component its owner, name and owned components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Borland.Vcl
{
	[Flags]
	public enum TComponentState { csLoading = 1, csReading = 2, csWriting = 4, csDestroying = 8, csDesigning = 16, csSubComponent = 32 }

	public enum TOperation { opInsert, opRemove }

	/// <summary>An action a component can execute; it knows the links of its clients.</summary>
	public class TBasicAction : Component
	{
		internal readonly List<TBasicActionLink> FClients = new List<TBasicActionLink>();
		public TBasicAction(Component AOwner) { TComponentHelper.Create(this, AOwner); }
	}

	public class TList : ArrayList
	{
		/// <summary>
		/// Free only empties the list and leaves it usable, whereas the VCL's Free destroys the
		/// object.
		/// </summary>
		public void Free() { Clear(); }
	}

	/// <summary>A list of strings; IndexOf ignores case.</summary>
	public abstract class TStrings
	{
		public abstract int Count { get; }
		public abstract string get_Strings(int Index);
		public abstract void set_Strings(int Index, string Value);
		public abstract void Insert(int Index, string S);
		public abstract void Delete(int Index);
		public abstract void Clear();

		public string this[int Index]
		{
			get { return get_Strings(Index); }
			set { set_Strings(Index, value); }
		}

		public int Add(string S)
		{
			Insert(Count, S);
			return Count - 1;
		}

		public int IndexOf(string S)
		{
			for (int I = 0; I < Count; I++)
				if (string.Compare(get_Strings(I), S, StringComparison.CurrentCultureIgnoreCase) == 0)
					return I;
			return -1;
		}
	}

	public class TStringList : TStrings
	{
		private readonly List<string> FList = new List<string>();
		public event TNotifyEvent OnChange;

		public override int Count { get { return FList.Count; } }
		public override string get_Strings(int Index) { return FList[Index]; }
		public override void set_Strings(int Index, string Value) { FList[Index] = Value; Changed(); }
		public override void Insert(int Index, string S) { FList.Insert(Index, S ?? ""); Changed(); }
		public override void Delete(int Index) { FList.RemoveAt(Index); Changed(); }
		public override void Clear() { FList.Clear(); Changed(); }
		private void Changed() { OnChange?.Invoke(this); }
	}

	/// <summary>The strings of a list control, kept in the control's own item collection.</summary>
	internal class TItemStrings : TStrings
	{
		private readonly IList FItems;
		public TItemStrings(IList Items) { FItems = Items; }
		public override int Count { get { return FItems.Count; } }
		public override string get_Strings(int Index) { return (string)FItems[Index]; }
		public override void set_Strings(int Index, string Value) { FItems[Index] = Value ?? ""; }
		public override void Insert(int Index, string S) { FItems.Insert(Index, S ?? ""); }
		public override void Delete(int Index) { FItems.RemoveAt(Index); }
		public override void Clear() { FItems.Clear(); }
	}

	public class TComponentEnumerator
	{
		private readonly Component FComponent;
		private int FIndex = -1;
		public TComponentEnumerator(Component AComponent) { FComponent = AComponent; }
		public Component Current { get { return TComponentHelper.get_Components(FComponent, FIndex); } }
		public bool MoveNext() { return ++FIndex < TComponentHelper.get_ComponentCount(FComponent); }
	}

	/// <summary>TComponent's state for any Component: owner, name, owned components, free notifications.</summary>
	public static class TComponentHelper
	{
		private class TInfo
		{
			public string Name = "";
			public Component Owner;
			public TComponentState State;
			public readonly List<Component> Components = new List<Component>();
			public readonly List<Component> FreeNotifies = new List<Component>();
		}

		private static readonly ConditionalWeakTable<Component, TInfo> Infos = new ConditionalWeakTable<Component, TInfo>();

		private static TInfo Info(Component C) { return Infos.GetValue(C, _ => new TInfo()); }

		/// <summary>Runs in the component's constructor: the owner takes it in and frees it with itself.</summary>
		public static void Create(Component Self, Component AOwner)
		{
			if (AOwner != null)
				InsertComponent(AOwner, Self);
			// Disposing a component here only marks it as destroying and takes it from its owner.
			// Unlike TComponent's destructor, it neither frees the components it owns nor sends
			// opRemove notifications to those that asked for free notification.
			Self.Disposed += (Sender, E) =>
			{
				Info(Self).State |= TComponentState.csDestroying;
				Component Owner = Info(Self).Owner;
				if (Owner != null)
					RemoveComponent(Owner, Self);
			};
		}

		public static Component get_Owner(Component Self) { return Info(Self).Owner; }
		public static string get_Name(Component Self) { return Info(Self).Name; }
		public static TComponentState get_ComponentState(Component Self) { return Info(Self).State; }
		public static int get_ComponentCount(Component Self) { return Info(Self).Components.Count; }
		public static Component get_Components(Component Self, int Index) { return Info(Self).Components[Index]; }

		public static void ChangeComponentName(Component Instance, string NewName) { Info(Instance).Name = NewName ?? ""; }

		/// <summary>
		/// There is no name check and no opInsert Notification here, unlike the VCL, which raises
		/// EComponentError on a name the owner already has and notifies the owner.
		/// </summary>
		public static void InsertComponent(Component Self, Component AComponent)
		{
			TInfo Child = Info(AComponent);
			if (Child.Owner != null)
				RemoveComponent(Child.Owner, AComponent);
			Info(Self).Components.Add(AComponent);
			Child.Owner = Self;
		}

		/// <summary>
		/// Unlike the VCL, removing a component sends no opRemove Notification.
		/// </summary>
		public static void RemoveComponent(Component Self, Component AComponent)
		{
			Info(Self).Components.Remove(AComponent);
			Info(AComponent).Owner = null;
		}

		/// <summary>Frees the owned components, last first.</summary>
		public static void DestroyComponents(Component Self)
		{
			List<Component> List = Info(Self).Components;
			while (List.Count > 0)
			{
				Component C = List[List.Count - 1];
				RemoveComponent(Self, C);
				((IDisposable)C).Dispose();
			}
		}

		/// <summary>
		/// Marks only this component, whereas the VCL's Destroying also marks every owned
		/// component.
		/// </summary>
		public static void Destroying(Component Self) { Info(Self).State |= TComponentState.csDestroying; }

		/// <summary>The owned component of that name, ignoring case; null when there is none.</summary>
		public static Component FindComponent(Component Self, string AName)
		{
			foreach (Component C in Info(Self).Components)
				if (string.Compare(Info(C).Name, AName, StringComparison.OrdinalIgnoreCase) == 0)
					return C;
			return null;
		}

		public static void FreeNotification(Component Self, Component AComponent)
		{
			if (!Info(Self).FreeNotifies.Contains(AComponent))
				Info(Self).FreeNotifies.Add(AComponent);
		}

		public static void RemoveFreeNotification(Component Self, Component AComponent) { Info(Self).FreeNotifies.Remove(AComponent); }

		public static TComponentEnumerator GetEnumerator(Component Self) { return new TComponentEnumerator(Self); }

		public static Component GetParentComponent(Component Self) { return (Self as TControl)?.Parent; }

		public static bool HasParent(Component Self) { return Self is TControl; }

		public static void SetParentComponent(Component Self, Component Value)
		{
			if (Self is TControl Control)
				Control.Parent = Value as TWinControl;
		}

		public static void SetComponentParent(Component Instance, Component Parent) { SetParentComponent(Instance, Parent); }

		public static string GetNamePath(Component Self) { return Info(Self).Name; }

		public static void SetSubComponent(Component Self, bool IsSubComponent)
		{
			if (IsSubComponent)
				Info(Self).State |= TComponentState.csSubComponent;
			else
				Info(Self).State &= ~TComponentState.csSubComponent;
		}

		/// <summary>No action of the parts targets a component, so none is handled.</summary>
		public static bool ExecuteAction(Component Self, TBasicAction Action) { return false; }

		public static bool UpdateAction(Component Self, TBasicAction Action) { return false; }

		public static bool IsImplementorOf(Component Self, object I) { return I != null && ReferenceEquals(I, Self); }

		/// <summary>Links or unlinks the free notification of the component behind an interface.</summary>
		public static bool ReferenceInterface(Component Self, object I, TOperation Operation)
		{
			Component C = I as Component;
			if (C == null)
				return false;
			if (Operation == TOperation.opInsert)
				FreeNotification(C, Self);
			else
				RemoveFreeNotification(C, Self);
			return true;
		}
	}
}
