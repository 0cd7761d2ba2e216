/*
 * Wraps gateway records for section, material and fastener definitions in bindable view-model
 * items, and runs queued work on one background thread. Overview items read their ID, version,
 * save time, status and read-only flag straight through a stored data record, so replacing the
 * record or its Definition changes what they report. Their Update method copies either a whole
 * overview item of the same kind or just the Definition of the matching standard item. Standard
 * items pair a Data payload with typed Definition and Properties. RequestQueue lets callers queue
 * actions or run one at once, and never runs two actions at the same time.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using GalreTia.MVVM;
using GalreTia.MVVM.GARNONIX.Physical;
using GalreTia.Gateway.Client.Data;
using GalreTia.GARNONIX.General;

using GalreTia.MVVM.GARNONIX.Physical.Connections;
using GalreTia.GARNONIX.Physical;
using GalreTia.MVVM.GARNONIX.Analysis;
using GalreTia.GARNONIX.Physical.Connections;
using Material = GalreTia.MVVM.GARNONIX.Physical.Material;
using ParametricSection = GalreTia.MVVM.GARNONIX.Physical.ParametricSection;
using CustomSection = GalreTia.MVVM.GARNONIX.Physical.CustomSection;
using VariableSection = GalreTia.MVVM.GARNONIX.Physical.VariableSection;
using PlateSection = GalreTia.MVVM.GARNONIX.Physical.PlateSection;
using AnchorBolt = GalreTia.MVVM.GARNONIX.Physical.Connections.AnchorBolt;
using Bolt = GalreTia.MVVM.GARNONIX.Physical.Connections.Bolt;
using Nut = GalreTia.MVVM.GARNONIX.Physical.Connections.Nut;
using Washer = GalreTia.MVVM.GARNONIX.Physical.Connections.Washer;

namespace GalreTia.Gateway.Client
{
    #region Overview items

    /// <summary>
    /// List entry for a parametric section record; every metadata property reads from _data, so
    /// _data must be set through Data before any of them is read.
    /// </summary>
    public class ParametricSectionOverviewItem : ItemBase<GalreTia.Gateway.Client.Data.ParametricSectionDefinition>
    {
        /// <summary>
        /// Backing record shared by all read-only metadata properties below; it is replaced by the
        /// Data setter and changed in place by Update.
        /// </summary>
        private Data.ParametricSectionDefinition _data;
        public override Guid ID { get { return _data.ID; } }
        public override int Version { get { return _data.Version; } }
        public override DateTime LastSaved { get { return _data.LastSaved; } }
        /// <summary>
        /// Status, ReadOnly and SectionType go through the nested Definition, so they change when
        /// Update swaps that Definition, while ID, Version and LastSaved stay with the record
        /// itself.
        /// </summary>
        public override DatabaseStatus DatabaseStatus { get { return _data.Definition.Status; } }
        public override bool ReadOnly { get { return _data.Definition.ReadOnly; } }
        public ParametricSectionType SectionType { get { return _data.Definition.SectionType; } }

        public override Data.ParametricSectionDefinition Data
        {
            get { return _data; }
            // _data is stored before the notification, so listeners that re-read ID or
            // DatabaseStatus see the new record; a null value is stored and then fails at
            // value.Name.
            set
            {
                _data = value;
                Name.Data = value.Name;
                NotifyAllPropertiesChanged();
            }
        }

        public ParametricSectionOverviewItem() { }

        #region RequestItems

        /// <summary>
        /// Accepts only the exact runtime types checked below, so a subclass of either type falls
        /// through to the ArgumentException, and a null argument fails at GetType.
        /// </summary>
        public override void Update(object o)
        {
            if (o.GetType() == typeof(ParametricSectionOverviewItem))
            {
                ParametricSectionOverviewItem item = (ParametricSectionOverviewItem)o;
                // Data is assigned first because its setter writes the incoming name into the
                // current Name; the later Name assignment then swaps in the other item's Name
                // object, so both items share it afterwards.
                this.Data = item.Data;
                this.State = item.State;
                this.Location = item.Location;
                this.History = item.History;
                this.Edited = item.Edited;
                this.Name = item.Name;
            }
            else if (o.GetType() == typeof(ParametricSectionItem))
            {
                ParametricSectionItem item = (ParametricSectionItem)o;
                // Changes the existing record in place instead of going through the Data setter,
                // so no notification is raised here, ID, Version and LastSaved keep their old
                // values, and Data must already be set.
                this.Data.Definition = item.Data.Definition;
            }
            else
            {
                // The message names only the overview type, but a ParametricSectionItem is also
                // accepted above.
                throw new ArgumentException("Should be of type ParametricSectionOverviewItem");
            }
        }
        #endregion
    }

    /// <summary>
    /// List entry for a custom section record; works like the parametric overview item but has no
    /// section-type property.
    /// </summary>
    public class CustomSectionOverviewItem : ItemBase<Data.CustomSectionDefinition>
    {
        private Data.CustomSectionDefinition _data;
        public override Guid ID { get { return _data.ID; } }
        public override int Version { get { return _data.Version; } }
        public override DateTime LastSaved { get { return _data.LastSaved; } }
        public override DatabaseStatus DatabaseStatus { get { return _data.Definition.Status; } }
        public override bool ReadOnly { get { return _data.Definition.ReadOnly; } }

        public override Data.CustomSectionDefinition Data
        {
            get { return _data; }
            set
            {
                _data = value;
                Name.Data = value.Name;
                NotifyAllPropertiesChanged();
            }
        }

        public CustomSectionOverviewItem() { }

        #region RequestItems

        /// <summary>
        /// Same exact-type dispatch as the parametric item: a full copy from a
        /// CustomSectionOverviewItem, or a Definition-only update from a CustomSectionItem.
        /// </summary>
        public override void Update(object o)
        {
            if (o.GetType() == typeof(CustomSectionOverviewItem))
            {
                CustomSectionOverviewItem item = (CustomSectionOverviewItem)o;
                this.Data = item.Data;
                this.State = item.State;
                this.Location = item.Location;
                this.History = item.History;
                this.Edited = item.Edited;
                this.Name = item.Name;
            }
            else if (o.GetType() == typeof(CustomSectionItem))
            {
                CustomSectionItem item = (CustomSectionItem)o;
                // Only the Definition moves, so Status and ReadOnly follow the custom section item
                // while ID, Version and LastSaved stay as they were.
                this.Data.Definition = item.Data.Definition;
            }
            else
            {
                throw new ArgumentException("Should be of type CustomSectionOverviewItem");
            }
        }
        #endregion
    }

    /// <summary>
    /// List entry for a variable section record, with the same _data-backed metadata and update
    /// rules as the other ItemBase overview items.
    /// </summary>
    public class VariableSectionOverviewItem : ItemBase<Data.VariableSectionDefinition>
    {
        private Data.VariableSectionDefinition _data;
        public override Guid ID { get { return _data.ID; } }
        public override int Version { get { return _data.Version; } }
        public override DateTime LastSaved { get { return _data.LastSaved; } }
        public override DatabaseStatus DatabaseStatus { get { return _data.Definition.Status; } }
        public override bool ReadOnly { get { return _data.Definition.ReadOnly; } }

        public override Data.VariableSectionDefinition Data
        {
            get { return _data; }
            set
            {
                _data = value;
                Name.Data = value.Name;
                NotifyAllPropertiesChanged();
            }
        }

        public VariableSectionOverviewItem() { }

        #region RequestItems

        /// <summary>
        /// The first branch copies the whole item, including its shared Name object; the second
        /// replaces just the Definition on the existing record.
        /// </summary>
        public override void Update(object o)
        {
            if (o.GetType() == typeof(VariableSectionOverviewItem))
            {
                VariableSectionOverviewItem item = (VariableSectionOverviewItem)o;
                this.Data = item.Data;
                this.State = item.State;
                this.Location = item.Location;
                this.History = item.History;
                this.Edited = item.Edited;
                this.Name = item.Name;
            }
            else if (o.GetType() == typeof(VariableSectionItem))
            {
                VariableSectionItem item = (VariableSectionItem)o;
                this.Data.Definition = item.Data.Definition;
            }
            else
            {
                throw new ArgumentException("Should be of type VariableSectionOverviewItem");
            }
        }
        #endregion
    }

    /// <summary>
    /// Unlike its neighbours, this overview item stores its own metadata in OverviewItemBase
    /// instead of reading through a data record, so values only change when the constructor or
    /// SyncWithItem sets them.
    /// </summary>
    public class PlateSectionOverviewItem : OverviewItemBase
    {
        public PlateSectionOverviewItem() { }

        /// <summary>
        /// Builds the entry from a physical plate section, passing LastChanged as the save time to
        /// the base constructor.
        /// </summary>
        public PlateSectionOverviewItem(GalreTia.GARNONIX.Physical.PlateSection sect)
            : base(sect.ID, sect.Version, sect.Status, sect.LastChanged, sect.ReadOnly)
        {
            this.Name.Data = sect.Name;
        }

        /// <summary>
        /// The is-pattern also accepts subclasses of Data.PlateSectionItem, and every field, name
        /// included, is copied from its Definition, so that Definition must not be null.
        /// </summary>
        public override void SyncWithItem(object item)
        {
            if (item is Data.PlateSectionItem d)
            {
                this.ID = d.Definition.ID;
                this.Version = d.Definition.Version;
                this.DatabaseStatus = d.Definition.Status;
                this.LastSaved = d.Definition.LastChanged;
                this.ReadOnly = d.Definition.ReadOnly;
                this.Name.Data = d.Definition.Name;
            }
            else
            {
                throw new ArgumentException("Should be of type Data.PlateSectionItem");
            }
        }
    }

    /// <summary>
    /// List entry for an anchor bolt record; metadata is read through _data and its Definition as
    /// in the section items.
    /// </summary>
    public class AnchorBoltOverviewItem : ItemBase<Data.AnchorBoltDefinition>
    {
        private Data.AnchorBoltDefinition _data;
        public override Guid ID { get { return _data.ID; } }
        public override int Version { get { return _data.Version; } }
        public override DateTime LastSaved { get { return _data.LastSaved; } }
        public override DatabaseStatus DatabaseStatus { get { return _data.Definition.Status; } }
        public override bool ReadOnly { get { return _data.Definition.ReadOnly; } }

        public override Data.AnchorBoltDefinition Data
        {
            get { return _data; }
            set
            {
                _data = value;
                Name.Data = value.Name;
                NotifyAllPropertiesChanged();
            }
        }

        public AnchorBoltOverviewItem() { }

        #region RequestItems

        /// <summary>
        /// Full copy from an AnchorBoltOverviewItem, or a Definition swap from an AnchorBoltItem;
        /// any other exact type throws.
        /// </summary>
        public override void Update(object o)
        {
            if (o.GetType() == typeof(AnchorBoltOverviewItem))
            {
                AnchorBoltOverviewItem item = (AnchorBoltOverviewItem)o;
                this.Data = item.Data;
                this.State = item.State;
                this.Location = item.Location;
                this.History = item.History;
                this.Edited = item.Edited;
                this.Name = item.Name;
            }
            else if (o.GetType() == typeof(AnchorBoltItem))
            {
                AnchorBoltItem item = (AnchorBoltItem)o;
                this.Data.Definition = item.Data.Definition;
            }
            else
            {
                throw new ArgumentException("Should be of type AnchorBoltOverviewItem");
            }
        }
        #endregion
    }

    /// <summary>
    /// List entry for a bolt record, following the same pattern as the anchor bolt overview item.
    /// </summary>
    public class BoltOverviewItem : ItemBase<Data.BoltDefinition>
    {
        private Data.BoltDefinition _data;
        public override Guid ID { get { return _data.ID; } }
        public override int Version { get { return _data.Version; } }
        public override DateTime LastSaved { get { return _data.LastSaved; } }
        public override DatabaseStatus DatabaseStatus { get { return _data.Definition.Status; } }
        public override bool ReadOnly { get { return _data.Definition.ReadOnly; } }

        public override Data.BoltDefinition Data
        {
            get { return _data; }
            set
            {
                _data = value;
                Name.Data = value.Name;
                NotifyAllPropertiesChanged();
            }
        }

        public BoltOverviewItem() { }

        #region RequestItems

        /// <summary>
        /// With a BoltItem only the Definition moves, and no change notification is raised by this
        /// method in either branch except through the Data setter in the first.
        /// </summary>
        public override void Update(object o)
        {
            if (o.GetType() == typeof(BoltOverviewItem))
            {
                BoltOverviewItem item = (BoltOverviewItem)o;
                this.Data = item.Data;
                this.State = item.State;
                this.Location = item.Location;
                this.History = item.History;
                this.Edited = item.Edited;
                this.Name = item.Name;
            }
            else if (o.GetType() == typeof(BoltItem))
            {
                BoltItem item = (BoltItem)o;
                this.Data.Definition = item.Data.Definition;
            }
            else
            {
                throw new ArgumentException("Should be of type BoltOverviewItem");
            }
        }
        #endregion
    }

    /// <summary>
    /// List entry for a nut record, with metadata read live from _data.
    /// </summary>
    public class NutOverviewItem : ItemBase<Data.NutDefinition>
    {
        private Data.NutDefinition _data;
        public override Guid ID { get { return _data.ID; } }
        public override int Version { get { return _data.Version; } }
        public override DateTime LastSaved { get { return _data.LastSaved; } }
        public override DatabaseStatus DatabaseStatus { get { return _data.Definition.Status; } }
        public override bool ReadOnly { get { return _data.Definition.ReadOnly; } }

        public override Data.NutDefinition Data
        {
            get { return _data; }
            set
            {
                _data = value;
                Name.Data = value.Name;
                NotifyAllPropertiesChanged();
            }
        }

        public NutOverviewItem() { }

        #region RequestItems

        /// <summary>
        /// Exact-type dispatch: NutOverviewItem for a full copy, NutItem for a Definition-only
        /// update.
        /// </summary>
        public override void Update(object o)
        {
            if (o.GetType() == typeof(NutOverviewItem))
            {
                NutOverviewItem item = (NutOverviewItem)o;
                this.Data = item.Data;
                this.State = item.State;
                this.Location = item.Location;
                this.History = item.History;
                this.Edited = item.Edited;
                this.Name = item.Name;
            }
            else if (o.GetType() == typeof(NutItem))
            {
                NutItem item = (NutItem)o;
                this.Data.Definition = item.Data.Definition;
            }
            else
            {
                throw new ArgumentException("Should be of type NutOverviewItem");
            }
        }
        #endregion
    }

    /// <summary>
    /// List entry for a washer record, following the same pattern as the other fastener overview
    /// items.
    /// </summary>
    public class WasherOverviewItem : ItemBase<Data.WasherDefinition>
    {
        private Data.WasherDefinition _data;
        public override Guid ID { get { return _data.ID; } }
        public override int Version { get { return _data.Version; } }
        public override DateTime LastSaved { get { return _data.LastSaved; } }
        public override DatabaseStatus DatabaseStatus { get { return _data.Definition.Status; } }
        public override bool ReadOnly { get { return _data.Definition.ReadOnly; } }

        public override Data.WasherDefinition Data
        {
            get { return _data; }
            set
            {
                _data = value;
                Name.Data = value.Name;
                NotifyAllPropertiesChanged();
            }
        }

        public WasherOverviewItem() { }

        #region RequestItems

        /// <summary>
        /// Copies State, Location, History and Edited only in the overview-item branch; the
        /// WasherItem branch leaves them unchanged.
        /// </summary>
        public override void Update(object o)
        {
            if (o.GetType() == typeof(WasherOverviewItem))
            {
                WasherOverviewItem item = (WasherOverviewItem)o;
                this.Data = item.Data;
                this.State = item.State;
                this.Location = item.Location;
                this.History = item.History;
                this.Edited = item.Edited;
                this.Name = item.Name;
            }
            else if (o.GetType() == typeof(WasherItem))
            {
                WasherItem item = (WasherItem)o;
                this.Data.Definition = item.Data.Definition;
            }
            else
            {
                throw new ArgumentException("Should be of type WasherOverviewItem");
            }
        }
        #endregion
    }
    #endregion

    #region Standard items

    /// <summary>
    /// Bindable wrapper around a Data.MaterialItem, with a definition and its computed properties
    /// exposed through private setters.
    /// </summary>
    public class MaterialItem : NotifyObject<Data.MaterialItem>, IEquatable<MaterialItem>
    {
        public Material Definition { get; private set; }
        public MaterialProperties Properties { get; private set; }

        /// <summary>
        /// Equality is delegated to the wrapped Data objects, so two wrappers are equal when their
        /// payloads are equal under Data's own Equals; other must be non-null.
        /// </summary>
        public bool Equals(MaterialItem other)
        {
            return this.Data.Equals(other.Data);
        }

    }

    /// <summary>
    /// Wrapper for a parametric section payload, pairing the section definition with its section
    /// properties.
    /// </summary>
    public class ParametricSectionItem : NotifyObject<Data.ParametricSectionItem>, IEquatable<ParametricSectionItem>
    {
        public ParametricSection Definition { get; private set; }
        public SectionProperties Properties { get; private set; }

        /// <summary>
        /// Compares payloads only; Definition and Properties do not take part in the comparison.
        /// </summary>
        public bool Equals(ParametricSectionItem other)
        {
            return this.Data.Equals(other.Data);
        }

    }

    /// <summary>
    /// Wrapper for a custom section payload; its Definition feeds CustomSectionOverviewItem.Update.
    /// </summary>
    public class CustomSectionItem : NotifyObject<Data.CustomSectionItem>, IEquatable<CustomSectionItem>
    {
        public CustomSection Definition { get; private set; }
        public SectionProperties Properties { get; private set; }

        public bool Equals(CustomSectionItem other)
        {
            return this.Data.Equals(other.Data);
        }
    }

    /// <summary>
    /// Wrapper for a variable section payload; unlike the parametric and custom items it has no
    /// Properties.
    /// </summary>
    public class VariableSectionItem : NotifyObject<Data.VariableSectionItem>, IEquatable<VariableSectionItem>
    {
        public VariableSection Definition { get; private set; }
        public bool Equals(VariableSectionItem other)
        {
            return this.Data.Equals(other.Data);
        }

    }

    /// <summary>
    /// Wrapper for a plate section payload, compared by its Data.
    /// </summary>
    public class PlateSectionItem : NotifyObject<Data.PlateSectionItem>, IEquatable<PlateSectionItem>
    {
        public PlateSection Definition { get; private set; }
        public bool Equals(PlateSectionItem other)
        {
            return this.Data.Equals(other.Data);
        }

    }

    /// <summary>
    /// Wrapper for an anchor bolt payload; AnchorBoltOverviewItem.Update reads the Definition from
    /// its Data.
    /// </summary>
    public class AnchorBoltItem : NotifyObject<Data.AnchorBoltItem>, IEquatable<AnchorBoltItem>
    {
        public AnchorBolt Definition { get; private set; }
        public bool Equals(AnchorBoltItem other)
        {
            return this.Data.Equals(other.Data);
        }

    }

    /// <summary>
    /// Wrapper for a bolt payload, compared by its Data.
    /// </summary>
    public class BoltItem : NotifyObject<Data.BoltItem>, IEquatable<BoltItem>
    {
        public Bolt Definition { get; private set; }
        public bool Equals(BoltItem other)
        {
            return this.Data.Equals(other.Data);
        }

    }

    /// <summary>
    /// Wrapper for a nut payload, compared by its Data.
    /// </summary>
    public class NutItem : NotifyObject<Data.NutItem>, IEquatable<NutItem>
    {
        public Nut Definition { get; private set; }
        public bool Equals(NutItem other)
        {
            return this.Data.Equals(other.Data);
        }

    }

    /// <summary>
    /// Wrapper for a washer payload, compared by its Data.
    /// </summary>
    public class WasherItem : NotifyObject<Data.WasherItem>, IEquatable<WasherItem>
    {
        public Washer Definition { get; private set; }
        public bool Equals(WasherItem other)
        {
            return this.Data.Equals(other.Data);
        }

    }
    #endregion

    #region Other items
    /// <summary>
    /// Pairs an error group with a readable description.
    /// </summary>
    public class Error
    {
        public ErrorGroup Group { get; set; }
        public string Description { get; set; }
    }
    #endregion

    #region RequestQueue
    /// <summary>
    /// Runs queued actions one at a time on a background thread, in enqueue order, and lets callers
    /// run a single action at once without overlapping any queued one.
    /// </summary>
    public class RequestQueue
    {
        /// <summary>
        /// Guards _q and is the monitor used to signal the consumer.
        /// </summary>
        private readonly object _locker;
        /// <summary>
        /// Held while any action runs, either on the consumer thread or inside WaitFor, so at most
        /// one action runs at a time.
        /// </summary>
        private readonly object _executelocker;
        private System.Threading.Thread _consumer;
        private Queue<Action> _q = new Queue<Action>();
        

        public RequestQueue()
        {
            _locker = new object(); _executelocker = new object();
            // The thread is marked background so it does not keep the process alive while waiting
            // for work; it starts at once and runs for the life of the queue.
            _consumer = new System.Threading.Thread(Consume) { IsBackground = true };
            _consumer.Start();
        }

        /// <summary>
        /// Adds an action to the queue.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Enqueue(Action item)
        {
            lock (_locker)
            {
                // Null actions are dropped before they reach the queue, and Pulse wakes the
                // consumer only after the action has been added under the same lock.
                if (item != null)
                {
                    _q.Enqueue(item);
                    System.Threading.Monitor.Pulse(_locker);
                }
            }
        }

        /// <summary>
        /// Adds action and doesn't stop until the action is finished.
        /// </summary>
        /// <param name="item">The item.</param>
        public void WaitFor(Action item)
        {
            // Runs the action on the caller's thread rather than queuing it: it waits only for the
            // action that is running, not for ones still queued, and its exceptions reach the
            // caller.
            lock (_executelocker)
            {
                item.Invoke();
            }
        }

        /// <summary>
        /// Waits for work under _locker, takes one action, releases _locker and then runs the
        /// action under _executelocker, so Enqueue is not blocked while an action runs.
        /// </summary>
        private void Consume()
        {
            while (true)
            {
                Action a = null;
                lock (_locker)
                {
                    while (_q.Count == 0) System.Threading.Monitor.Wait(_locker);
                    a = _q.Dequeue();
                }
                // A null action ends the loop and so the consumer thread.
                if (a == null)
                {
                    return;
                }
                else
                {
                    lock (_executelocker)
                    {
                        // Exceptions from queued actions are caught and dropped here, so a failing
                        // action does not stop the thread and the next one still runs.
                        try { a.Invoke(); } catch (Exception) { }
                        

                    }

                }
            }
        }

        /// <summary>
        /// Runs an action and returns any exception through the out parameter instead of throwing
        /// it; exception stays null when the action succeeds.
        /// </summary>
        private static void SafeExecute(Action a, out Exception exception)
        {
            exception = null;
            try
            {
                a.Invoke();
            }
            catch (Exception ex)
            {
                exception = ex;
            }
        }
    }
    #endregion

}
