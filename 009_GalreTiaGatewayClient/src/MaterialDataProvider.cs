/*
 * Lists, reads, saves and soft-deletes materials held in an optional Database. Each material
 * appears either as an overview item for display or as an item data object that pairs the material
 * definition with its MaterialProperties. Without a database, reads give empty lists or null and
 * writes are skipped. Single-item reads share GetDatabaseItemData(id, out result), whose
 * UpdateInProgress result the other overloads turn into an exception. Deleting saves the material
 * again as Deprecated, which hides it from both overview reads.
 */
using System;
using System.Collections.Generic;

using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Services;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.Physical;

namespace GalreTia.Gateway.Client
{
    public class MaterialDataProvider : IDataProvider<MaterialOverviewItem, Data.MaterialItem>
    {
        /// <summary>
        /// May be left null; every method checks it first and then returns empty results or skips
        /// the write instead of throwing.
        /// </summary>
        public Database Database { get; set; }

        /// <summary>
        /// Two passes over the database. The first keeps every material whose Status is not
        /// Deprecated; the second adds that material's version history. Five live materials mean
        /// one GetAllMaterials call plus five version lookups.
        /// </summary>
        public List<MaterialOverviewItem> GetDatabaseItems()
        {
            List<MaterialOverviewItem> itms = new List<MaterialOverviewItem>();

            if (Database != null)
            {
                List<Material> dbitms = Database.GetAllMaterials();

                // A null list is handled the same way as an empty one.
                if (dbitms == null)
                {
                    return itms;
                }

                MaterialOverviewItem itm;
                foreach (Material def in dbitms)
                {
                    if (def.Status != DatabaseStatus.Deprecated)
                    {
                        itm = new MaterialOverviewItem()
                        {
                            Location = ItemLocation.Database,
                            State = ItemState.Existing,
                            Data = new MaterialDefinition() { Definition = def },
                        };

                        itms.Add(itm);
                    }
                }

                // Update HISTORY

                List<VersionInformation> vis;
                foreach (MaterialOverviewItem itm1 in itms)
                {
                    // Deprecated materials were dropped in the first loop, so no history is
                    // fetched for them.
                    vis = Database.GetMaterialVersionInformation(itm1.ID);

                    foreach (VersionInformation vi in vis)
                    {
                        itm1.History.Add(vi);
                    }
                }
            }

            return itms;
        }

        /// <summary>
        /// A deprecated material yields null, just as a missing one does. If the database is still
        /// updating, GetDatabaseItemData throws before this method gets that far.
        /// </summary>
        public MaterialOverviewItem GetDatabaseItem(Guid ID)
        {
            Data.MaterialItem itmdata = GetDatabaseItemData(ID);

            if (itmdata != null)
            {
                if (itmdata.Definition.Status != DatabaseStatus.Deprecated)
                {
                    MaterialOverviewItem itm = new MaterialOverviewItem()
                        {
                            Location = ItemLocation.Database,
                            State = ItemState.Existing,
                            Data = new MaterialDefinition() { Definition = itmdata.Definition },
                        };

                    // Safe to use Database without a null check, because itmdata is only non-null
                    // when a database is set.
                    List<VersionInformation> vis = Database.GetMaterialVersionInformation(itm.ID);
                    foreach (VersionInformation vi in vis)
                    {
                        itm.History.Add(vi);
                    }

                    return itm;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Hands back a new empty list each time, as does the project variant below.
        /// </summary>
        public List<Data.MaterialItem> GetProgramItemDatas()
        {
            return new List<Data.MaterialItem>();
        }

        public List<Data.MaterialItem> GetProjectItemDatas()
        {
            return new List<Data.MaterialItem>();
        }

        /// <summary>
        /// Only UpdateInProgress becomes an exception; NotFound and NoDatabase return null, so
        /// callers must check for null.
        /// </summary>
        public Data.MaterialItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult dbresult;
            Data.MaterialItem origindata = GetDatabaseItemData(id, out dbresult);
            if (dbresult == DatabaseResult.UpdateInProgress)
            {
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            }

            return origindata;
        }

        /// <summary>
        /// Version lookup with its own completeness rule: it throws when nothing came back and the
        /// database reports itself incomplete, and otherwise returns whatever it got, including
        /// null.
        /// </summary>
        public Data.MaterialItem GetDatabaseItemData(Guid id, int version)
        {
            Data.MaterialItem origindata = null;
            if (Database != null)
            {
                origindata = Database.GetMaterialItem(id, version);
            }

            if (origindata == null && Database != null && !Database.IsDatabaseComplete())
            {
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            }

            return origindata;
        }

        /// <summary>
        /// Falls back to a new empty list when no database is set, so callers can always enumerate
        /// the result.
        /// </summary>
        public IEnumerable<VersionInformation> GetDatabaseItemHistory(Guid id)
        {
            if (Database != null)
            {
                return Database.GetMaterialVersionInformation(id);
            }
            else
            {
                return new List<VersionInformation>();
            }
        }

        /// <summary>
        /// The overview item receives a clone of the definition, not the instance inside data, and
        /// none of the material properties. If Clone returns another type, the as-cast leaves
        /// Definition null.
        /// </summary>
        public MaterialOverviewItem CreateItem(Data.MaterialItem data, ItemLocation loc, ItemState itmstate)
        {
            MaterialOverviewItem itm = new MaterialOverviewItem()
            {
                Data = new MaterialDefinition() { Definition = data.Definition.Clone() as Material },
                Location = loc,
                State = itmstate
            };

            return itm;
        }

        /// <summary>
        /// Starts a new material from a default Material and default MaterialProperties.
        /// </summary>
        public Data.MaterialItem CreateNewData()
        {
            return new Data.MaterialItem()
            {
                Definition = new Material(),
                Properties = new MaterialProperties(),
            };
        }

        public bool TryResolveContentClash(Data.MaterialItem referencedata, Data.MaterialItem newdata, out Data.MaterialItem proposedresolution)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes definition and properties together. Properties may be null if none were stored
        /// when the item was read.
        /// </summary>
        public void SaveItemDataInDatabase(Data.MaterialItem itm)
        {
            if (Database != null)
            {
                Database.SaveMaterial(itm.Definition, itm.Properties);
            }
        }

        public void SaveItemDataInProgram(Data.MaterialItem itm)
        {
        }

        public void SaveItemDataInProject(Data.MaterialItem itm)
        {
        }

        /// <summary>
        /// Soft delete: Status is set to Deprecated on the passed definition itself, and the record
        /// is saved again instead of removed. GetDatabaseItems and GetDatabaseItem then leave it
        /// out. With no database, the item is left untouched.
        /// </summary>
        public void DeleteItemDataInDatabase(Data.MaterialItem itm)
        {
            if (Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Deprecated;
                Database.SaveMaterial(itm.Definition, itm.Properties);
            }
        }

        public void DeleteItemDataInProgram(Data.MaterialItem itm)
        {
        }

        public void DeleteItemDataInProject(Data.MaterialItem itm)
        {
        }

        /// <summary>
        /// Shared lookup for the single-item reads. result defaults to NotFound. It becomes Success
        /// when the material exists, UpdateInProgress when the material is missing while
        /// IsDatabaseComplete is false, and NoDatabase when Database is null. For example, an
        /// unknown id in a complete database returns null with NotFound.
        /// </summary>
        public Data.MaterialItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            result = DatabaseResult.NotFound;
            Data.MaterialItem itmdata = null;
            if (Database != null)
            {
                Material def = Database.GetMaterial(id);
                if (def != null)
                {
                    // Properties are fetched by the same id. Their absence does not change the
                    // Success result; it only leaves Properties null.
                    MaterialProperties props = Database.GetMaterialProperties(id);
                    itmdata = new Data.MaterialItem() 
                    { 
                        Definition = def, 
                        Properties = props == null ? null : props 
                    };

                    result = DatabaseResult.Success;
                }
                else
                {
                    if (!Database.IsDatabaseComplete())
                    {
                        result = DatabaseResult.UpdateInProgress;
                    }
                }
            }
            else
            {
                result = DatabaseResult.NoDatabase;
            }
            
            return itmdata;
        }

        /// <summary>
        /// Builds parallel definition and property lists, where index i in one matches index i in
        /// the other, and hands them to SaveMaterials in one call. An empty itmList sends two empty
        /// lists.
        /// </summary>
        public void SaveItemDataInDatabase(List<Data.MaterialItem> itmList)
        {
            if (Database != null)
            {
                List<Material> definitions = new List<Material>();
                List<MaterialProperties> properties = new List<MaterialProperties>();

                foreach(Data.MaterialItem item in itmList)
                {
                    definitions.Add(item.Definition);
                    properties.Add(item.Properties);
                }

                Database.SaveMaterials(definitions, properties);
            }
        }

        /// <summary>
        /// Hands each item to the single-item overload, in list order.
        /// </summary>
        public void SaveItemDataInProgram(List<Data.MaterialItem> itm)
        {
            foreach (Data.MaterialItem item in itm)
            {
                SaveItemDataInProgram(item);
            }
        }

        public void SaveItemDataInProject(List<Data.MaterialItem> itm)
        {
            throw new NotImplementedException();
        }
    }
}
