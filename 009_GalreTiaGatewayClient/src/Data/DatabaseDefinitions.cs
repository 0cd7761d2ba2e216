/*
 * Wraps each library object type from the physical and connection namespaces (material,
 * parametric, variable and custom sections, anchor bolts, bolts, nuts and washers) in a thin item
 * class that a database library can hold. Every wrapper owns one Definition object and exposes its
 * ID, Version and change time as its own properties, so writing through the wrapper changes the
 * wrapped object directly. Cloning, the three levels of comparison and the three hash codes are
 * all passed on to the wrapped object; only null checks and a type check are done here. The eight
 * classes are built the same way, so a change to one usually belongs in all of them.
 */
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.GARNONIX.Physical.Connections;
using System;

namespace GalreTia.Gateway.Client.Data
{
    /// <summary>
    /// Item wrapper for a Material; after construction Definition holds an object unless a caller
    /// assigns null or a clone cast yields null.
    /// </summary>
    public class MaterialDefinition : IDatabaseLibraryItemData<MaterialDefinition>
    {
        #region Properties

        /// <summary>
        /// Read-only on the wrapper: the name can only be changed through Definition itself, unlike
        /// ID, Version and LastSaved.
        /// </summary>
        public AliasedString Name { get { return Definition.Name; } }

        /// <summary>
        /// Reads and writes go straight to the wrapped material, so assigning a new Definition also
        /// changes what ID returns.
        /// </summary>
        public Guid ID { get { return Definition.ID; } set{ Definition.ID = value; } }

        public int Version { get { return Definition.Version; } set { Definition.Version = value; } }

        /// <summary>
        /// Maps to the wrapped object's LastChanged value; the wrapper keeps no time of its own.
        /// </summary>
        public DateTime LastSaved { get { return Definition.LastChanged; } set { Definition.LastChanged = value; } }

        /// <summary>
        /// All other members read through this object, so if it is set to null they throw a
        /// NullReferenceException.
        /// </summary>
        public Material Definition { get; set; }

        #endregion Properties

        #region Constructor

        public MaterialDefinition()
        {
            // Starts with a default material so the forwarding properties work on a new, empty
            // wrapper.
            Definition = new Material();
        }

        #endregion Constructor

        /// <summary>
        /// The constructor first builds a default material, then the initializer replaces it with a
        /// copy of this one; how deep the copy goes is decided by Material.Clone, and the as cast
        /// gives null if Clone returns another type.
        /// </summary>
        public object Clone()
        {
            MaterialDefinition clone = new MaterialDefinition()
            {
                Definition = Definition.Clone() as Material
                
            };
            return clone;
        }

        #region Equality

        public bool Equals(MaterialDefinition other)
        {
            // A null argument is never equal; otherwise the answer is whatever the wrapped
            // materials define as equal.
            if (other == null) { return false; }
            return Definition.Equals(other.Definition);
        }

        public bool HasEqualContent(MaterialDefinition other)
        {
            if (other == null) { return false; }
            // Content comparison is done by the wrapped material, not by comparing wrapper fields.
            return Definition.HasEqualContent(other.Definition);
        }

        public bool HasEqualCriticalContent(MaterialDefinition other)
        {
            if (other == null) { return false; }
            return Definition.HasEqualCriticalContent(other.Definition);
        }

        /// <summary>
        /// Dispatches on the exact runtime type: an instance of a class derived from
        /// MaterialDefinition does not match and takes the fallback branch.
        /// </summary>
        public bool HasEqualContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(MaterialDefinition))
            {
                return HasEqualContent((MaterialDefinition)other);
            }
            else
            {
                // The argument is typed object, so this resolves to object.Equals, which this
                // class does not override, and therefore compares references rather than content.
                return Equals(other);
            }
        }

        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) { return false; }
            // Same exact-type test as HasEqualContent(object); only the level of comparison
            // differs.
            if (other.GetType() == typeof(MaterialDefinition))
            {
                return HasEqualCriticalContent((MaterialDefinition)other);
            }
            else
            {
                return Equals(other);
            }
        }

        /// <summary>
        /// The three hash codes all come from the wrapped material, one for each comparison level
        /// it offers, so two wrappers hash alike when their definitions do.
        /// </summary>
        public int GetStaticHashCode()
        {
            return Definition.GetStaticHashCode();
        }

        public int GetContentHashCode()
        {
            return Definition.GetContentHashCode();
        }

        public int GetCriticalContentHashCode()
        {
            return Definition.GetCriticalContentHashCode();
        }

        #endregion Equality
    }

    /// <summary>
    /// Item wrapper for a ParametricSection, built exactly like MaterialDefinition: every property
    /// and comparison is passed on to Definition.
    /// </summary>
    public class ParametricSectionDefinition : IDatabaseLibraryItemData<ParametricSectionDefinition>
    {
        #region Properties

        /// <summary>
        /// Read-only here; only ID, Version and LastSaved can be written through the wrapper.
        /// </summary>
        public AliasedString Name { get { return Definition.Name; } }

        public Guid ID { get { return Definition.ID; } set { Definition.ID = value; } }

        public int Version { get { return Definition.Version; } set { Definition.Version = value; } }

        /// <summary>
        /// Writing LastSaved sets LastChanged on the wrapped section.
        /// </summary>
        public DateTime LastSaved { get { return Definition.LastChanged; } set { Definition.LastChanged = value; } }

        public ParametricSection Definition { get; set; }


        #endregion Properties

        #region Constructor

        public ParametricSectionDefinition()
        {
            // A fresh default section, so a new wrapper never starts with a null Definition.
            Definition = new ParametricSection();
        }

        #endregion Constructor

        /// <summary>
        /// The initializer overwrites the default section made by the constructor with a copy of
        /// this one; the as cast yields null if the copy is not a ParametricSection.
        /// </summary>
        public object Clone()
        {
            ParametricSectionDefinition clone = new ParametricSectionDefinition()
            {
                Definition = Definition.Clone() as ParametricSection

            };
            return clone;
        }

        #region Equality

        public bool Equals(ParametricSectionDefinition other)
        {
            // Null is never equal; otherwise the wrapped sections decide.
            if (other == null) { return false; }
            return Definition.Equals(other.Definition);
        }

        public bool HasEqualContent(ParametricSectionDefinition other)
        {
            if (other == null) { return false; }
            return Definition.HasEqualContent(other.Definition);
        }

        public bool HasEqualCriticalContent(ParametricSectionDefinition other)
        {
            if (other == null) { return false; }
            return Definition.HasEqualCriticalContent(other.Definition);
        }

        public bool HasEqualContent(object other)
        {
            if (other == null) { return false; }
            // GetType is compared exactly, so derived types fall through to reference comparison
            // below.
            if (other.GetType() == typeof(ParametricSectionDefinition))
            {
                return HasEqualContent((ParametricSectionDefinition)other);
            }
            else
            {
                // Resolves to object.Equals, so for a different type this compares references
                // only.
                return Equals(other);
            }
        }

        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(ParametricSectionDefinition))
            {
                return HasEqualCriticalContent((ParametricSectionDefinition)other);
            }
            else
            {
                return Equals(other);
            }
        }

        /// <summary>
        /// Hash codes are taken from the wrapped section for each comparison level.
        /// </summary>
        public int GetStaticHashCode()
        {
            return Definition.GetStaticHashCode();
        }

        public int GetContentHashCode()
        {
            return Definition.GetContentHashCode();
        }

        public int GetCriticalContentHashCode()
        {
            return Definition.GetCriticalContentHashCode();
        }

        #endregion Equality
    }

    /// <summary>
    /// Item wrapper for a VariableSection; same forwarding pattern as the other definitions in this
    /// file.
    /// </summary>
    public class VariableSectionDefinition : IDatabaseLibraryItemData<VariableSectionDefinition>
    {
        #region Properties

        public AliasedString Name { get { return Definition.Name; } }

        public Guid ID { get { return Definition.ID; } set { Definition.ID = value; } }

        /// <summary>
        /// Version lives on the wrapped section, so a new Definition brings its own version with
        /// it.
        /// </summary>
        public int Version { get { return Definition.Version; } set { Definition.Version = value; } }

        public DateTime LastSaved { get { return Definition.LastChanged; } set { Definition.LastChanged = value; } }

        public VariableSection Definition { get; set; }


        #endregion Properties

        #region Constructor

        public VariableSectionDefinition()
        {
            // Default section so the forwarding properties have an object to read from.
            Definition = new VariableSection();
        }

        #endregion Constructor

        public object Clone()
        {
            // Replaces the constructor's default section with a copy; a clone of a different type
            // would leave Definition null because of the as cast.
            VariableSectionDefinition clone = new VariableSectionDefinition()
            {
                Definition = Definition.Clone() as VariableSection

            };
            return clone;
        }

        #region Equality

        public bool Equals(VariableSectionDefinition other)
        {
            if (other == null) { return false; }
            return Definition.Equals(other.Definition);
        }

        public bool HasEqualContent(VariableSectionDefinition other)
        {
            if (other == null) { return false; }
            // Content comparison belongs to the wrapped section.
            return Definition.HasEqualContent(other.Definition);
        }

        public bool HasEqualCriticalContent(VariableSectionDefinition other)
        {
            if (other == null) { return false; }
            return Definition.HasEqualCriticalContent(other.Definition);
        }

        public bool HasEqualContent(object other)
        {
            if (other == null) { return false; }
            // Only an exact VariableSectionDefinition runs the content comparison.
            if (other.GetType() == typeof(VariableSectionDefinition))
            {
                return HasEqualContent((VariableSectionDefinition)other);
            }
            else
            {
                // Falls back to object.Equals, which compares references since this class does not
                // override it.
                return Equals(other);
            }
        }

        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(VariableSectionDefinition))
            {
                return HasEqualCriticalContent((VariableSectionDefinition)other);
            }
            else
            {
                // Same reference fallback as in HasEqualContent(object).
                return Equals(other);
            }
        }

        public int GetStaticHashCode()
        {
            return Definition.GetStaticHashCode();
        }

        public int GetContentHashCode()
        {
            return Definition.GetContentHashCode();
        }

        /// <summary>
        /// Critical-content hash from the wrapped section, matching HasEqualCriticalContent.
        /// </summary>
        public int GetCriticalContentHashCode()
        {
            return Definition.GetCriticalContentHashCode();
        }

        #endregion Equality
    }

    /// <summary>
    /// Item wrapper for a CustomSection, following the same pattern as the other seven classes.
    /// </summary>
    public class CustomSectionDefinition : IDatabaseLibraryItemData<CustomSectionDefinition>
    {
        #region Properties

        public AliasedString Name { get { return Definition.Name; } }

        /// <summary>
        /// Setting ID writes it into the wrapped section.
        /// </summary>
        public Guid ID { get { return Definition.ID; } set { Definition.ID = value; } }

        public int Version { get { return Definition.Version; } set { Definition.Version = value; } }

        public DateTime LastSaved { get { return Definition.LastChanged; } set { Definition.LastChanged = value; } }

        public CustomSection Definition { get; set; }


        #endregion Properties

        #region Constructor

        public CustomSectionDefinition()
        {
            // A default CustomSection keeps the properties usable before any data is loaded.
            Definition = new CustomSection();
        }

        #endregion Constructor

        public object Clone()
        {
            // The copy comes from CustomSection.Clone and replaces the default made by the
            // constructor.
            CustomSectionDefinition clone = new CustomSectionDefinition()
            {
                Definition = Definition.Clone() as CustomSection

            };
            return clone;
        }

        #region Equality

        public bool Equals(CustomSectionDefinition other)
        {
            if (other == null) { return false; }
            return Definition.Equals(other.Definition);
        }

        public bool HasEqualContent(CustomSectionDefinition other)
        {
            if (other == null) { return false; }
            return Definition.HasEqualContent(other.Definition);
        }

        public bool HasEqualCriticalContent(CustomSectionDefinition other)
        {
            if (other == null) { return false; }
            // Null gives false; otherwise the wrapped section's own critical-content comparison is
            // used.
            return Definition.HasEqualCriticalContent(other.Definition);
        }

        public bool HasEqualContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(CustomSectionDefinition))
            {
                return HasEqualContent((CustomSectionDefinition)other);
            }
            else
            {
                return Equals(other);
            }
        }

        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) { return false; }
            // Exact type test; other types, including derived ones, go to reference comparison.
            if (other.GetType() == typeof(CustomSectionDefinition))
            {
                return HasEqualCriticalContent((CustomSectionDefinition)other);
            }
            else
            {
                return Equals(other);
            }
        }

        public int GetStaticHashCode()
        {
            return Definition.GetStaticHashCode();
        }

        public int GetContentHashCode()
        {
            return Definition.GetContentHashCode();
        }

        public int GetCriticalContentHashCode()
        {
            return Definition.GetCriticalContentHashCode();
        }

        #endregion Equality
    }

    /// <summary>
    /// Item wrapper for an AnchorBolt from the connections namespace.
    /// </summary>
    public class AnchorBoltDefinition : IDatabaseLibraryItemData<AnchorBoltDefinition>
    {
        #region Properties

        public AliasedString Name { get { return Definition.Name; } }

        public Guid ID { get { return Definition.ID; } set { Definition.ID = value; } }

        public int Version { get { return Definition.Version; } set { Definition.Version = value; } }

        /// <summary>
        /// LastSaved and the wrapped LastChanged are the same value.
        /// </summary>
        public DateTime LastSaved { get { return Definition.LastChanged; } set { Definition.LastChanged = value; } }

        public AnchorBolt Definition { get; set; }


        #endregion Properties

        #region Constructor

        public AnchorBoltDefinition()
        {
            // Default anchor bolt so the wrapper is usable at once.
            Definition = new AnchorBolt();
        }

        #endregion Constructor

        public object Clone()
        {
            // The initializer swaps the constructor's default anchor bolt for a clone of this one.
            AnchorBoltDefinition clone = new AnchorBoltDefinition()
            {
                Definition = Definition.Clone() as AnchorBolt

            };
            return clone;
        }

        #region Equality

        public bool Equals(AnchorBoltDefinition other)
        {
            if (other == null) { return false; }
            // Equality is decided by the wrapped anchor bolts once null is ruled out.
            return Definition.Equals(other.Definition);
        }

        public bool HasEqualContent(AnchorBoltDefinition other)
        {
            if (other == null) { return false; }
            return Definition.HasEqualContent(other.Definition);
        }

        public bool HasEqualCriticalContent(AnchorBoltDefinition other)
        {
            if (other == null) { return false; }
            return Definition.HasEqualCriticalContent(other.Definition);
        }

        public bool HasEqualContent(object other)
        {
            if (other == null) { return false; }
            // Exact-type check; any other argument is compared by reference below.
            if (other.GetType() == typeof(AnchorBoltDefinition))
            {
                return HasEqualContent((AnchorBoltDefinition)other);
            }
            else
            {
                return Equals(other);
            }
        }

        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(AnchorBoltDefinition))
            {
                return HasEqualCriticalContent((AnchorBoltDefinition)other);
            }
            else
            {
                return Equals(other);
            }
        }

        public int GetStaticHashCode()
        {
            // Static hash from the wrapped anchor bolt, one of three hash levels passed on.
            return Definition.GetStaticHashCode();
        }

        public int GetContentHashCode()
        {
            return Definition.GetContentHashCode();
        }

        public int GetCriticalContentHashCode()
        {
            return Definition.GetCriticalContentHashCode();
        }

        #endregion Equality
    }

    /// <summary>
    /// Item wrapper for a Bolt from the connections namespace.
    /// </summary>
    public class BoltDefinition : IDatabaseLibraryItemData<BoltDefinition>
    {
        #region Properties

        public AliasedString Name { get { return Definition.Name; } }

        public Guid ID { get { return Definition.ID; } set { Definition.ID = value; } }

        /// <summary>
        /// Version is read from and written to the wrapped bolt.
        /// </summary>
        public int Version { get { return Definition.Version; } set { Definition.Version = value; } }

        public DateTime LastSaved { get { return Definition.LastChanged; } set { Definition.LastChanged = value; } }

        public Bolt Definition { get; set; }


        #endregion Properties

        #region Constructor

        public BoltDefinition()
        {
            Definition = new Bolt();
        }

        #endregion Constructor

        public object Clone()
        {
            // Clone replaces the constructor's default bolt; the as cast gives null if Bolt.Clone
            // returns another type.
            BoltDefinition clone = new BoltDefinition()
            {
                Definition = Definition.Clone() as Bolt

            };
            return clone;
        }

        #region Equality

        public bool Equals(BoltDefinition other)
        {
            if (other == null) { return false; }
            return Definition.Equals(other.Definition);
        }

        public bool HasEqualContent(BoltDefinition other)
        {
            if (other == null) { return false; }
            return Definition.HasEqualContent(other.Definition);
        }

        public bool HasEqualCriticalContent(BoltDefinition other)
        {
            if (other == null) { return false; }
            // Critical-content comparison belongs to the wrapped bolt.
            return Definition.HasEqualCriticalContent(other.Definition);
        }

        public bool HasEqualContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(BoltDefinition))
            {
                return HasEqualContent((BoltDefinition)other);
            }
            else
            {
                // object.Equals is used here, so only the same reference counts as equal.
                return Equals(other);
            }
        }

        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(BoltDefinition))
            {
                return HasEqualCriticalContent((BoltDefinition)other);
            }
            else
            {
                return Equals(other);
            }
        }

        public int GetStaticHashCode()
        {
            return Definition.GetStaticHashCode();
        }

        public int GetContentHashCode()
        {
            return Definition.GetContentHashCode();
        }

        public int GetCriticalContentHashCode()
        {
            return Definition.GetCriticalContentHashCode();
        }

        #endregion Equality
    }

    /// <summary>
    /// Item wrapper for a Nut from the connections namespace.
    /// </summary>
    public class NutDefinition : IDatabaseLibraryItemData<NutDefinition>
    {
        #region Properties

        public AliasedString Name { get { return Definition.Name; } }

        public Guid ID { get { return Definition.ID; } set { Definition.ID = value; } }

        public int Version { get { return Definition.Version; } set { Definition.Version = value; } }

        public DateTime LastSaved { get { return Definition.LastChanged; } set { Definition.LastChanged = value; } }

        public Nut Definition { get; set; }


        #endregion Properties

        #region Constructor

        public NutDefinition()
        {
            // Default nut so Name, ID and the other forwarding members have an object to read.
            Definition = new Nut();
        }

        #endregion Constructor

        public object Clone()
        {
            // A copy of the wrapped nut replaces the default built by the constructor.
            NutDefinition clone = new NutDefinition()
            {
                Definition = Definition.Clone() as Nut

            };
            return clone;
        }

        #region Equality

        public bool Equals(NutDefinition other)
        {
            if (other == null) { return false; }
            return Definition.Equals(other.Definition);
        }

        public bool HasEqualContent(NutDefinition other)
        {
            if (other == null) { return false; }
            return Definition.HasEqualContent(other.Definition);
        }

        public bool HasEqualCriticalContent(NutDefinition other)
        {
            if (other == null) { return false; }
            return Definition.HasEqualCriticalContent(other.Definition);
        }

        public bool HasEqualContent(object other)
        {
            if (other == null) { return false; }
            // Only an exact NutDefinition runs the content comparison; anything else is compared
            // by reference.
            if (other.GetType() == typeof(NutDefinition))
            {
                return HasEqualContent((NutDefinition)other);
            }
            else
            {
                return Equals(other);
            }
        }

        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(NutDefinition))
            {
                return HasEqualCriticalContent((NutDefinition)other);
            }
            else
            {
                return Equals(other);
            }
        }

        public int GetStaticHashCode()
        {
            return Definition.GetStaticHashCode();
        }

        public int GetContentHashCode()
        {
            // Content hash from the wrapped nut, matching HasEqualContent.
            return Definition.GetContentHashCode();
        }

        public int GetCriticalContentHashCode()
        {
            return Definition.GetCriticalContentHashCode();
        }

        #endregion Equality
    }

    /// <summary>
    /// Item wrapper for a Washer from the connections namespace.
    /// </summary>
    public class WasherDefinition : IDatabaseLibraryItemData<WasherDefinition>
    {
        #region Properties

        public AliasedString Name { get { return Definition.Name; } }

        /// <summary>
        /// ID is stored on the wrapped washer, not on the wrapper.
        /// </summary>
        public Guid ID { get { return Definition.ID; } set { Definition.ID = value; } }

        public int Version { get { return Definition.Version; } set { Definition.Version = value; } }

        public DateTime LastSaved { get { return Definition.LastChanged; } set { Definition.LastChanged = value; } }

        public Washer Definition { get; set; }


        #endregion Properties

        #region Constructor

        public WasherDefinition()
        {
            Definition = new Washer();
        }

        #endregion Constructor

        public object Clone()
        {
            // The washer copy comes from Washer.Clone and replaces the constructor's default
            // washer.
            WasherDefinition clone = new WasherDefinition()
            {
                Definition = Definition.Clone() as Washer

            };
            return clone;
        }

        #region Equality

        public bool Equals(WasherDefinition other)
        {
            if (other == null) { return false; }
            // Null is never equal; otherwise the wrapped washers decide.
            return Definition.Equals(other.Definition);
        }

        public bool HasEqualContent(WasherDefinition other)
        {
            if (other == null) { return false; }
            return Definition.HasEqualContent(other.Definition);
        }

        public bool HasEqualCriticalContent(WasherDefinition other)
        {
            if (other == null) { return false; }
            return Definition.HasEqualCriticalContent(other.Definition);
        }

        public bool HasEqualContent(object other)
        {
            if (other == null) { return false; }
            if (other.GetType() == typeof(WasherDefinition))
            {
                return HasEqualContent((WasherDefinition)other);
            }
            else
            {
                return Equals(other);
            }
        }

        public bool HasEqualCriticalContent(object other)
        {
            if (other == null) { return false; }
            // Exact-type test as in the other classes; other arguments fall back to reference
            // comparison.
            if (other.GetType() == typeof(WasherDefinition))
            {
                return HasEqualCriticalContent((WasherDefinition)other);
            }
            else
            {
                return Equals(other);
            }
        }

        public int GetStaticHashCode()
        {
            return Definition.GetStaticHashCode();
        }

        public int GetContentHashCode()
        {
            return Definition.GetContentHashCode();
        }

        public int GetCriticalContentHashCode()
        {
            // Critical-content hash from the wrapped washer.
            return Definition.GetCriticalContentHashCode();
        }

        #endregion Equality
    }
}
