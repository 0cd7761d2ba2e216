using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GalreTia.MVVM
{
	/// <summary>
	/// An observable list of view-models TItem over a List&lt;TData&gt;: setting Data builds one item per
	/// element; adding, removing or clearing items changes the list in step. As a child of a
	/// NotifyObject it is bound to the same-named list of the parent's data.
	/// </summary>
	public class ObservableNotifyCollection<TItem, TData> : ObservableCollection<TItem>, INotifyObject
		where TItem : NotifyObject<TData>, new()
	{
		private List<TData> _data = new List<TData>();
		private Action<object> _writeBack;
		private bool _loading;

		public List<TData> Data
		{
			get { return _data; }
			set
			{
				_data = value ?? new List<TData>();
				_writeBack?.Invoke(_data);
				_loading = true;
				try
				{
					base.ClearItems();
					foreach (var d in _data) base.InsertItem(Count, new TItem { Data = d });
				}
				finally { _loading = false; }
			}
		}

		object INotifyObject.Value { get { return _data; } set { Data = (List<TData>)value; } }

		void INotifyObject.SetWriteBack(Action<object> writeBack) { _writeBack = writeBack; }

		protected override void InsertItem(int index, TItem item)
		{
			if (!_loading) _data.Insert(index, item.Data);
			base.InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			if (!_loading) _data.RemoveAt(index);
			base.RemoveItem(index);
		}

		protected override void SetItem(int index, TItem item)
		{
			if (!_loading) _data[index] = item.Data;
			base.SetItem(index, item);
		}

		protected override void ClearItems()
		{
			if (!_loading) _data.Clear();
			base.ClearItems();
		}
	}
}
