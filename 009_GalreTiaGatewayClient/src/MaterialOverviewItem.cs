using System;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.MVVM;
using GalreTia.Gateway.Client.Data;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Identity, status and read-only values are all read through _data, so they fail until Data
    /// has been set.
    /// </summary>
    public class MaterialOverviewItem : ItemBase<MaterialDefinition>
    {
        private MaterialDefinition _data;

        /// <summary>
        /// Gets the ID.
        /// </summary>
        public override Guid ID
        {
            get { return _data.ID; }
        }

        /// <summary>
        /// Gets the version number.
        /// </summary>
        public override int Version
        {
            get { return _data.Version; }
        }

        /// <summary>
        /// Gets the last time the item is saved.
        /// </summary>
        public override DateTime LastSaved
        {
            get { return _data.LastSaved; }
        }

        /// <summary>
        /// Gets a value indicating the state of the material in the databases.
        /// </summary>
        public override DatabaseStatus DatabaseStatus
        {
            get { return _data.Definition.Status; }
        }

        /// <summary>
        /// Gets a value indicating whether the material is read-only.
        /// </summary>
        public override bool ReadOnly
        {
            get { return _data.Definition.ReadOnly; }
        }

        public MaterialType MaterialType
        {
            get { return _data.Definition.MaterialType; }
        }

        /// <summary>
        /// Gets the material definition.
        /// </summary>
        public override MaterialDefinition Data
        {
            get { return _data; }
            set
            {
                // The new value is not checked; a null value throws when Name is updated.
                _data = value;
                Name.Data = value.Name;
                // All properties are raised because ID, Version and the other getters depend on
                // the new data.
                NotifyAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Updates item based on MVVM.
        /// </summary>
        /// <param name="o"></param>
        public override void Update(object o)
        {
            // Only the exact type is accepted; a derived type goes to the final branch and throws.
            if (o.GetType() == typeof(MaterialOverviewItem))
            {
                var mi = (MaterialOverviewItem)o;
                // First data changed
                Data = mi.Data;
                State = mi.State;
                Location = mi.Location;
                // History and Name are taken over by reference, so both items share the same
                // collection and name from here on.
                History = mi.History;
                Edited = mi.Edited;
                Name = mi.Name;
            }
            else if (o.GetType() == typeof(MaterialItem))
            {
                var mi = (MaterialItem)o;
                // Only the definition is copied over; no change notice is raised for it here.
                Data.Definition = mi.Data.Definition;
            }
            else
            {
                throw new ArgumentException("Should be of type MaterialOverviewItem");
            }
        }
    }
}
