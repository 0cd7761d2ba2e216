// Stand-in for the Borland VCL for .NET ActnList unit and the action links of the Classes and Controls units:
// an action hands each change of Checked, GroupIndex and ImageIndex to the links of its clients before it
// takes the new value, so a link can compare the client with the action's old value.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
	public class TBasicActionLink
	{
		private TBasicAction FAction;

		public TBasicActionLink(object AClient) { AssignClient(AClient); }

		protected internal virtual void AssignClient(object AClient) { }

		/// <summary>The linked action; setting it moves the link to the new action's clients.</summary>
		public TBasicAction Action
		{
			get { return FAction; }
			set
			{
				if (FAction == value)
					return;
				FAction?.FClients.Remove(this);
				FAction = value;
				FAction?.FClients.Add(this);
			}
		}
	}

	/// <summary>By default a link follows every property of its action.</summary>
	public class TActionLink : TBasicActionLink
	{
		public TActionLink(object AClient) : base(AClient) { }
		protected internal virtual bool IsCheckedLinked() { return true; }
		protected internal virtual bool IsGroupIndexLinked() { return true; }
		protected internal virtual bool IsImageIndexLinked() { return true; }
		protected internal virtual void SetChecked(bool Value) { }
		protected internal virtual void SetGroupIndex(int Value) { }
		protected internal virtual void SetImageIndex(int Value) { }
	}

	public class TControlActionLink : TActionLink
	{
		protected internal TControl FClient;

		public TControlActionLink(object AClient) : base(AClient) { }

		protected internal override void AssignClient(object AClient) { FClient = (TControl)AClient; }

		/// <summary>Class reference of TControlActionLink: makes a link for a client.</summary>
		public class __n4f31168109e193225ace31bf : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static readonly __n4f31168109e193225ace31bf __nb235c1e93c71e7796b98d39c = new __n4f31168109e193225ace31bf(typeof(TControlActionLink));
			public __n4f31168109e193225ace31bf() { }
			protected __n4f31168109e193225ace31bf(Type InstanceType) { FInstanceTypeHandle = InstanceType.TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(object AClient) { return new TControlActionLink(AClient); }
		}
	}

	/// <summary>The link of a bitmap button; it follows the action as a control's link does.</summary>
	public class TBitBtnActionLink : TControlActionLink
	{
		public TBitBtnActionLink(object AClient) : base(AClient) { }

		public class __nd1923cd830c74bab402b3918 : TControlActionLink.__n4f31168109e193225ace31bf
		{
			public static new readonly __nd1923cd830c74bab402b3918 __nb235c1e93c71e7796b98d39c = new __nd1923cd830c74bab402b3918();
			public __nd1923cd830c74bab402b3918() : base(typeof(TBitBtnActionLink)) { FClassParent = TControlActionLink.__n4f31168109e193225ace31bf.__nb235c1e93c71e7796b98d39c; }
			public override object __n44d8890f883820620ec58307(object AClient) { return new TBitBtnActionLink(AClient); }
		}
	}

	public class TCustomActionList : Component
	{
		public TCustomImageList Images;
		public TCustomActionList(Component AOwner) { TComponentHelper.Create(this, AOwner); }
	}

	public class TCustomAction : TBasicAction
	{
		private bool FChecked;
		private int FGroupIndex;
		private int FImageIndex = -1;
		public TCustomActionList ActionList;

		public TCustomAction(Component AOwner) : base(AOwner) { }

		public bool Checked
		{
			get { return FChecked; }
			set { if (value != FChecked) { foreach (TActionLink L in Links()) L.SetChecked(value); FChecked = value; } }
		}

		public int GroupIndex
		{
			get { return FGroupIndex; }
			set { if (value != FGroupIndex) { foreach (TActionLink L in Links()) L.SetGroupIndex(value); FGroupIndex = value; } }
		}

		public int ImageIndex
		{
			get { return FImageIndex; }
			set { if (value != FImageIndex) { foreach (TActionLink L in Links()) L.SetImageIndex(value); FImageIndex = value; } }
		}

		private List<TActionLink> Links() { return FClients.FindAll(L => L is TActionLink).ConvertAll(L => (TActionLink)L); }
	}

	public class TAction : TCustomAction
	{
		public TAction(Component AOwner) : base(AOwner) { }
	}
}
