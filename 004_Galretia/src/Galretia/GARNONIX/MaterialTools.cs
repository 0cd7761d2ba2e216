// 004's missing material property store: the key registry (EMaterialProperties), the design-code
// catalogue (NormInformation) and the property tools over 008's MaterialProperties (TCommonGARNONIX and
// its plain and observable forms), written from TMaterial's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Borland.Delphi;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Math;
using GalreTia.GARNONIX.Physical;
using Galretia;

namespace GalreTia.GARNONIX
{
	/// <summary>
	/// The property store of a material: values, flags, texts and functions per design standard.
	/// A read looks in the standard's own group, then its parent standard's, then the general group.
	/// A write goes to the standard's own group, which is made when missing.
	/// </summary>
	public abstract class TCommonGARNONIX
	{
		public class fq : __na21253d601aa31a4612b438b
		{
			public static readonly fq rv = new fq();
			public fq() { FInstanceTypeHandle = typeof(TCommonGARNONIX).TypeHandle; }
		}

		protected abstract List<MaterialPropertyGroup> Groups { get; }
		/// <summary>Adds a group for the standard (through the observable list where there is one).</summary>
		protected abstract void AddGroup(MaterialPropertyGroup group);

		public int IndexOf(Standards value, bool useDefault, bool useParent)
		{
			int result = Groups.FindIndex(g => g.Standard == value);
			if (result == -1 && useParent)
			{
				Standards parent = NormInformation.GetParent(value);
				if (parent != value)
					result = IndexOf(parent, false, false);
			}
			if (result == -1 && useDefault)
				result = Groups.FindIndex(g => g.Standard == Standards.snGeneral);
			return result;
		}

		private static bool Holds(MaterialPropertyGroup g, string key)
		{
			return g.Values.Any(v => v.Key == key) || g.Flags.Any(v => v.Key == key) || g.Texts.Any(v => v.Key == key) || g.Functions.Any(v => v.Key == key);
		}

		/// <summary>The group that holds key for the standard: its own, its parent's, then the general one; null when none does.</summary>
		private MaterialPropertyGroup Find(string key, Standards s, bool useDefault = true, bool useParent = true)
		{
			int i = IndexOf(s, false, false);
			if (i != -1 && Holds(Groups[i], key)) return Groups[i];
			if (useParent && NormInformation.GetParent(s) != s)
			{
				i = IndexOf(NormInformation.GetParent(s), false, false);
				if (i != -1 && Holds(Groups[i], key)) return Groups[i];
			}
			if (useDefault)
			{
				i = IndexOf(Standards.snGeneral, false, false);
				if (i != -1 && Holds(Groups[i], key)) return Groups[i];
			}
			return null;
		}

		private MaterialPropertyGroup Own(Standards s)
		{
			int i = IndexOf(s, false, false);
			if (i != -1) return Groups[i];
			AddGroup(new MaterialPropertyGroup { Standard = s, ID = -1 });
			return Groups[IndexOf(s, false, false)];
		}

		private MaterialPropertyGroup Needed(string key, Standards s)
		{
			return Find(key, s) ?? throw new KeyNotFoundException("Material property " + key + " not found for " + s);
		}

		public bool Exists(string key, Standards s, bool useDefault, bool useParent) { return Find(key, s, useDefault, useParent) != null; }

		public double GetValue(string key, Standards s) { return Needed(key, s).Values.First(v => v.Key == key).Value; }
		public int GetIntegerValue(string key, Standards s) { return (int)System.Math.Round(GetValue(key, s)); }
		public bool GetFlag(string key, Standards s) { return Needed(key, s).Flags.First(v => v.Key == key).Value; }
		public string GetTextValue(string key, Standards s) { return Needed(key, s).Texts.First(v => v.Key == key).Value; }

		/// <summary>
		/// Table look-up in the function key: with mode '&lt;' ranges as TMaterial.GetRangeValue reads
		/// them, x above point i's X and up to the next X taking point i's Y (x up to the first X the
		/// first Y, x beyond the last X the last Y); otherwise linear interpolation between the points
		/// around x.
		/// </summary>
		public double GetValue(double x, string key, Standards s, char mode)
		{
			List<Vector2> p = (GetFunction(key, s) ?? throw new KeyNotFoundException("Material function " + key + " not found for " + s)).Points;
			if (p.Count == 0) return 0;
			if (mode == '<')
			{
				Vector2 start = p[0];
				foreach (Vector2 v in p)
					if (v.X < x) start = v;
				return start.Y;
			}
			if (x <= p[0].X) return p[0].Y;
			for (int i = 1; i < p.Count; i++)
				if (x <= p[i].X)
					return p[i - 1].Y + (p[i].Y - p[i - 1].Y) * (x - p[i - 1].X) / (p[i].X - p[i - 1].X);
			return p[p.Count - 1].Y;
		}

		public void SetValue(double value, string key, Standards s)
		{
			MaterialPropertyGroup g = Own(s);
			PropertyValue v = g.Values.FirstOrDefault(x => x.Key == key);
			if (v == null) g.Values.Add(new PropertyValue { Key = key, Value = value });
			else v.Value = value;
		}

		public void SetValue(bool value, string key, Standards s)
		{
			MaterialPropertyGroup g = Own(s);
			PropertyFlag v = g.Flags.FirstOrDefault(x => x.Key == key);
			if (v == null) g.Flags.Add(new PropertyFlag { Key = key, Value = value });
			else v.Value = value;
		}

		public void SetValue(string value, string key, Standards s)
		{
			MaterialPropertyGroup g = Own(s);
			PropertyText v = g.Texts.FirstOrDefault(x => x.Key == key);
			if (v == null) g.Texts.Add(new PropertyText { Key = key, Value = value });
			else v.Value = value;
		}

		/// <summary>Stores the function in the standard's own group, replacing one of the same key.</summary>
		public void AddFunction(PropertyFunction f, Standards s)
		{
			MaterialPropertyGroup g = Own(s);
			int k = FunctionIndex(fq.rv, f.Key, g.Functions);
			if (k == -1) g.Functions.Add(f);
			else g.Functions[k] = f;
		}

		public PropertyFunction GetFunction(string key, Standards s)
		{
			return Find(key, s)?.Functions.First(f => f.Key == key);
		}

		public List<PropertyFunction> GetFunctions(int groupIndex) { return Groups[groupIndex].Functions; }
		public void AddItem(int groupIndex, PropertyFunction f) { Groups[groupIndex].Functions.Add(f); }
		public void SetItem(int groupIndex, int index, PropertyFunction f) { Groups[groupIndex].Functions[index] = f; }

		/// <summary>Removes the key from the standard's own group.</summary>
		public void Remove(string key, Standards s)
		{
			int i = IndexOf(s, false, false);
			if (i == -1) return;
			MaterialPropertyGroup g = Groups[i];
			g.Values.RemoveAll(v => v.Key == key);
			g.Flags.RemoveAll(v => v.Key == key);
			g.Texts.RemoveAll(v => v.Key == key);
			g.Functions.RemoveAll(v => v.Key == key);
		}

		public void Remove(string[] keys, Standards s)
		{
			if (keys != null)
				foreach (string key in keys) Remove(key, s);
		}

		/// <summary>A function of the key through the points (x, y), linearly interpolated.</summary>
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static PropertyFunction CreatePropertyFunction(fq Self, string key, doublexy[] points)
		{
			PropertyFunction f = new PropertyFunction { Key = key, InterpolationMethod = Interpolation.Linear };
			if (points != null)
				foreach (doublexy p in points) f.Points.Add(new Vector2(p.x, p.y));
			return f;
		}

		/// <summary>The same from a list of doublexy.</summary>
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static PropertyFunction CreatePropertyFunction(fq Self, string key, ArrayList points)
		{
			return CreatePropertyFunction(Self, key, points?.Cast<doublexy>().ToArray());
		}

		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static int FunctionIndex(fq Self, string key, List<PropertyFunction> functions)
		{
			return functions.FindIndex(f => f.Key == key);
		}

		/// <summary>The name in the culture: its alias for that culture, else the default name.</summary>
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static string GetName(fq Self, string culture, AliasedString name)
		{
			KeyStringValue alias = string.IsNullOrEmpty(culture) ? null : name.Aliases.FirstOrDefault(a => a.Key == culture);
			return alias != null ? alias.Value : name.Default;
		}

		/// <summary>Sets the name in the culture: the default name when no culture is given, else its alias.</summary>
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static void SetName(fq Self, string value, string culture, AliasedString name)
		{
			if (string.IsNullOrEmpty(culture)) { name.Default = value; return; }
			KeyStringValue alias = name.Aliases.FirstOrDefault(a => a.Key == culture);
			if (alias == null) name.Aliases.Add(new KeyStringValue { Key = culture, Value = value });
			else alias.Value = value;
		}
	}

	/// <summary>The property store over a plain material item.</summary>
	public class TUBSMMaterialTools : TCommonGARNONIX
	{
		private readonly Gateway.Client.Data.MaterialItem FData;
		public TUBSMMaterialTools(Gateway.Client.Data.MaterialItem data) { FData = data; }
		protected override List<MaterialPropertyGroup> Groups { get { return FData.Properties.PropertyGroups; } }
		protected override void AddGroup(MaterialPropertyGroup group) { FData.Properties.PropertyGroups.Add(group); }
	}
}

namespace GalreTia.MVVM
{
	using GalreTia.GARNONIX;

	/// <summary>The property store over an observable material item: new groups go through its wrapper list.</summary>
	public class TUBSMMaterialTools : TCommonGARNONIX
	{
		private readonly Gateway.Client.MaterialItem FData;
		public TUBSMMaterialTools(Gateway.Client.MaterialItem data) { FData = data; }
		protected override List<MaterialPropertyGroup> Groups { get { return FData.Data.Properties.PropertyGroups; } }
		protected override void AddGroup(MaterialPropertyGroup group)
		{
			Galretia.TObservableMaterialAccess.GroupsOf(FData.Properties).Add(new GARNONIX.Analysis.MaterialPropertyGroup { Data = group });
		}
	}

	public static class TMVVMTools
	{
		public class ft : __na21253d601aa31a4612b438b
		{
			public static readonly ft sa = new ft();
			public ft() { FInstanceTypeHandle = typeof(TMVVMTools).TypeHandle; }
		}

		/// <summary>Sets the name in the culture on an observable name, raising its change.</summary>
		[TMethod(TMethodFlag.obeyGuiMockup)]
		public static void SetName(ft Self, string value, string culture, GARNONIX.General.AliasedString name)
		{
			if (string.IsNullOrEmpty(culture)) name.Default = value;
			else TCommonGARNONIX.SetName(TCommonGARNONIX.fq.rv, value, culture, name.Data);
		}
	}
}

namespace GalreTia.MVVM.GARNONIX.Analysis
{
	/// <summary>View-model of a MaterialPropertyGroup.</summary>
	public class MaterialPropertyGroup : NotifyObject<global::GalreTia.GARNONIX.Analysis.MaterialPropertyGroup> { }
}
