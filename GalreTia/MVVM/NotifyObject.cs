using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace GalreTia.MVVM
{
	/// <summary>
	/// A change of a property of nested view-models: Origin holds the chain of senders, innermost first.
	/// </summary>
	public class PropertyChangedEventArgsWithTracking : PropertyChangedEventArgs
	{
		public class Trace
		{
			public object Sender { get; set; }
			public string PropertyName { get; set; }
		}

		public List<Trace> Origin { get; private set; }

		public PropertyChangedEventArgsWithTracking(string propertyName, List<Trace> origin) : base(propertyName)
		{
			Origin = origin;
		}
	}

	/// <summary>
	/// A view-model over the data T. Setting Data binds the child view-models: each property of this
	/// class whose type is a NotifyObject&lt;X&gt; gets (created if needed) the same-named member of
	/// the data; setting a child's Data writes it back into that member. A child's change is raised
	/// here as a PropertyChangedEventArgsWithTracking naming the child property.
	/// </summary>
	public class NotifyObject<T> : Notifier, INotifyObject
	{
		protected T _data;
		private Action<object> _writeBack;
		private bool _binding;

		public T Data
		{
			get { return _data; }
			set
			{
				_data = value;
				_writeBack?.Invoke(value);
				BindChildren();
				OnPropertyChanged(nameof(Data));
			}
		}

		object INotifyObject.Value { get { return _data; } set { Data = (T)value; } }

		void INotifyObject.SetWriteBack(Action<object> writeBack) { _writeBack = writeBack; }

		private void BindChildren()
		{
			_binding = true;
			try
			{
				foreach (var p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					if (!typeof(INotifyObject).IsAssignableFrom(p.PropertyType) || p.GetIndexParameters().Length > 0) continue;
					var member = _data == null ? null : (MemberInfo)_data.GetType().GetProperty(p.Name) ?? _data.GetType().GetField(p.Name);
					if (member == null) continue;
					var value = member is PropertyInfo pi ? pi.GetValue(_data, null) : ((FieldInfo)member).GetValue(_data);
					var child = (INotifyObject)p.GetValue(this, null);
					if (child == null)
					{
						child = (INotifyObject)Activator.CreateInstance(p.PropertyType);
						p.SetValue(this, child, null);
						string name = p.Name;
						child.PropertyChanged += (s, e) => ChildChanged(s, name, e);
					}
					child.SetWriteBack(null);
					child.Value = value;
					object owner = _data;
					child.SetWriteBack(v =>
					{
						if (member is PropertyInfo mp) { if (mp.CanWrite) mp.SetValue(owner, v, null); }
						else ((FieldInfo)member).SetValue(owner, v);
					});
				}
			}
			finally { _binding = false; }
		}

		private void ChildChanged(object child, string name, PropertyChangedEventArgs e)
		{
			if (_binding) return;
			var origin = e is PropertyChangedEventArgsWithTracking t ? new List<PropertyChangedEventArgsWithTracking.Trace>(t.Origin)
				: new List<PropertyChangedEventArgsWithTracking.Trace> { new PropertyChangedEventArgsWithTracking.Trace { Sender = child, PropertyName = e.PropertyName } };
			origin.Add(new PropertyChangedEventArgsWithTracking.Trace { Sender = this, PropertyName = name });
			OnPropertyChanged(new PropertyChangedEventArgsWithTracking(name, origin));
		}
	}

	/// <summary>The untyped side of NotifyObject&lt;T&gt;, used to bind children.</summary>
	public interface INotifyObject : INotifyPropertyChanged
	{
		object Value { get; set; }
		void SetWriteBack(Action<object> writeBack);
	}
}
