using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.GARNONIX.Physical;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.Analysis.Geometry;
using GalreTia.Instrumentation;
using GalreTia.GARNONIX.Physical.Connections;

namespace GalreTia.Gateway.Client.Services
{
    /// <summary>
    /// A class used to request and save objects. 
    /// It uses Remoting to communicate with the service. All communication must go through 
    /// the runtime Proxy
    /// </summary>
    public sealed class Database
    {
        /// <summary>
        /// The identification of the client. 
        /// </summary>
        private Guid _clientid;       
        /// <summary>
        /// The logger for instrumentation
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Indicates percentage of db loaded. Internal use
        /// </summary>
        internal Int32 PercentageLoaded { get; set; }       
        /// <summary>
        /// Indicates the status of the Database
        /// </summary>
        internal DatabaseChangeStatus DatabaseStatus { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Database"/> class.
        /// 	</summary>
        /// <param name="client"> 
        /// The <see cref="GatewayClient"/> from which this instance is created. 
        /// </param>
        /// <param name="logger"> 
        /// The <see cref="ILogger"/> for instrumentation.
        /// </param>
        public Database(GatewayClient client, ILogger logger)
        {
            // The logger is used unchecked by many methods, so a null logger makes those methods
            // throw on their first trace call.
            _logger = logger ;
            // The client ID is copied once, here; a Guid is a value type, so later changes to
            // client.ID are not seen by this instance. Every remote call sends this value as its
            // first argument to identify the caller.
            _clientid = client.ID ;
        }
        
        /// <summary>
        /// Determines whether this instance is initialized. 
        /// 	</summary>
        /// <returns> 
        /// True if this instance is initialized; otherwise, false. 
        /// </returns>
        public Boolean IsDatabaseComplete()
        {
            _logger.TraceOrSkip ( "IsDatabaseComplete()");
            // Every call runs through the shared proxy on RemotingBase.Instance. The delegate gets
            // the remote service and its return value becomes the method's result. The string
            // names the operation for the proxy, and every call in this class passes true as the
            // last argument.
            return RemotingBase.Instance.Proxy.ServiceRequest<Boolean>(
                delegate(IGalreTiaService proxy)
                    {
                        // The client ID goes with the request, so the service answers for this
                        // client.
                        return proxy.IsDatabaseComplete(_clientid);
                    }
                 , "IsDatabaseComplete", true);
        }
        
        /// <summary>
        /// Gets the number of Materials present in the db
        /// </summary>
        /// <returns> The number of materials currently available on the database</returns>
        public Int32 GetNumberOfMaterials()
        {
            _logger.TraceOrSkip("GetNumberOfMaterials()");
            // The count comes from the service at call time and is not cached, so two calls may
            // differ if other clients save in between.
            return RemotingBase.Instance.Proxy.ServiceRequest<Int32>(
                delegate(IGalreTiaService proxy)
                    {
                        return proxy.GetNumberOfMaterials(_clientid);
                    }
            , "GetNumberOfMaterials", true);
        }        

        /// <summary>
        /// Gets a list that contains every material available on the db. Any further changes and additional
        /// data can be retrieved via calls to GetMaterialProperties, GetPhysMatVersionInformation, and 
        /// SaveMaterial.
        /// </summary>
        /// <returns>A list of <see cref="Material"/> objects.</returns>
        public List<Material> GetAllMaterials()
        {
            _logger.TraceOrSkip("GetAllMaterials()");
            // The full list is fetched each time this is called; callers that need it repeatedly
            // should keep their own copy.
            return RemotingBase.Instance.Proxy.ServiceRequest<List<Material>>(
                delegate(IGalreTiaService proxy)
            {
                    return proxy.GetMaterials(_clientid);
            }
            , "GetAllMaterials", true);
        }

        /// <summary>
        /// Gets the most recent version of the Material with the specified id. 
        /// </summary>
        /// <param name="id">The id of the Material to fetch</param>
        /// <returns>The most recent version of the requested <see cref="Material"/></returns>
        /// <remarks>
        /// Care should be taken as calling this method repeatedly for the same item will cause wasted resources
        /// if the value is cachable. In this case object reuse should be maintained at the client, or use 
        /// GetMaterialItem instead.
        /// </remarks>
        public Material GetMaterial(Guid id)
        {
            _logger.TraceOrSkip("GetMaterial(" + id + ")");
            // The latest version is resolved by the service, so two calls can return different
            // versions if a save happens in between.
            return RemotingBase.Instance.Proxy.ServiceRequest<Material>(
                delegate(IGalreTiaService proxy)
                {
                    return proxy.GetMaterial(_clientid, id);
                }
                , "GetMaterial", true);
        }
        
        /// <summary>
        /// Gets the specified version of the Material with the specified id. 
        /// </summary>
        /// <param name="id">The id of the Material to fetch</param>
        /// <param name="version">The version of the material to fetch</param>
        /// <returns>The Material with the requested version</returns>
        /// <remarks>
        /// Care should be taken as calling this method repeatedly for the same item will cause wasted resources
        /// if the value is cachable. In this case object reuse should be maintained at the client, or use 
        /// GetMaterialItem instead.
        /// </remarks>
        public Material GetMaterial(Guid id, Int32 version)
        {
            _logger.TraceOrSkip("GetMaterial(" + id +","+ version + ")");
            // The overload passes the same operation name, "GetMaterial", as the latest-version
            // overload, so the proxy cannot tell them apart by name.
            return RemotingBase.Instance.Proxy.ServiceRequest<Material>(
                delegate(IGalreTiaService proxy) 
                {
                    return proxy.GetOldMaterial(_clientid, id, version);
                }
                , "GetMaterial", true);
        }
        
        /// <summary>
        /// Gets the current version of a <see cref="MaterialItem"/> with the specified id. This is a more
        /// friendly API to retrieve Materials as the item contains the id and version of the requested item.
        /// Additionally object reuse is maintained at the client as the MaterialItem (as well as the component)
        /// caches its contents.
        /// </summary>
        /// <param name="id">The id to find</param>
        /// <param name="version">THe version to find</param>
        /// <returns>The versioned material item.</returns>
        public MaterialItem GetMaterialItem(Guid id, Int32 version)
        {
            _logger.TraceOrSkip("GetMaterialItem(" + id + "," + version + ")");
            // Several steps run inside one delegate, so the item is put together within a single
            // proxy request.
            return RemotingBase.Instance.Proxy.ServiceRequest<MaterialItem>(
                delegate(IGalreTiaService proxy)
                {
                    // The item is created locally and then filled in, so the method returns this
                    // local item and not a remote object.
                    MaterialItem item = new MaterialItem();
                    MaterialProperties prop = new MaterialProperties();                    
                    // The out argument replaces the locally created properties object, so prop
                    // holds only what the service hands back. The returned definition is stored on
                    // the item, and the item is what the caller gets.
                    item.Definition = proxy.GetMaterialItem(_clientid, id, version, out prop);
                    // When the service returns properties they are attached as they are. Otherwise
                    // the properties already on the item are tagged with the item's own ID, so
                    // they still point at their material.
                    if (item != null && prop != null)
                            item.Properties = prop;
                    else if (item != null)
                        item.Properties.MaterialID = item.ID;
                    return item;
                }
                , "GetMaterialItem", true);
        }

        /// <summary>
        /// Gets the material properties of the Material with the specified id
        /// </summary>
        /// <param name="id">The id of the Material to retrieve the properties</param>
        /// <returns>The <see cref="MaterialProperties"/> associated with the Material</returns>
        /// <remarks>
        /// Care should be taken as calling this method repeatedly for the same item will cause wasted resources
        /// if the value is cachable. In this case object reuse should be maintained at the client, and to request 
        /// the properties calling MaterialItem.Properties.
        /// </remarks>
        public MaterialProperties GetMaterialProperties(Guid id)
        {
            _logger.TraceOrSkip("GetMaterialProperties(" + id + ")");
            // The latest properties, looked up through the material ID.
            return RemotingBase.Instance.Proxy.ServiceRequest<MaterialProperties>(
                delegate(IGalreTiaService proxy)
                    {
                        return proxy.GetMaterialProperties( _clientid , id );
                    }
            , "GetMaterialProperties", true);
        }

        /// <summary>
        /// Gets the requested version of the material properties of the Material with the specified id
        /// </summary>
        /// <param name="id">The id of the Material to retrieve the properties</param>
        /// <param name="version">The version of material properties</param>
        /// <returns>The <see cref="MaterialProperties"/> associated with the Material</returns>
        /// <remarks>
        /// Care should be taken as calling this method repeatedly for the same item will cause wasted resources
        /// if the value is cachable. In this case object reuse should be maintained at the client, or use 
        /// GetMaterialItem to retrieve and object that maintains properties and version.
        /// </remarks>
        public MaterialProperties GetMaterialProperties(Guid id, Int32 version)
        {
            _logger.TraceOrSkip("GetMaterialProperties(" + id + "," + version + ")");
            // Both overloads use the name "GetMaterialProperties"; the older version is read
            // through GetOldMaterialProperties.
            return RemotingBase.Instance.Proxy.ServiceRequest<MaterialProperties>(
                delegate(IGalreTiaService proxy)
                {
                    return proxy.GetOldMaterialProperties(_clientid, id, version);
                }
            , "GetMaterialProperties", true);
        }
        
        /// <summary>
        /// Saves the specified material and it's properties. If the components do not exist then they are 
        /// added or moved to a new branch if one from the same initial version has already been added.
        /// If the components do exist then they are checked if they have changed.
        /// </summary>
        /// <param name="m">The <see cref="Material"/> with id</param>
        /// <param name="p">The <see cref="MaterialProperties"/> that are associated with m</param>
        /// <remarks>If the values are not set or are in the incorrect state then an exception will be thrown</remarks>
        public void SaveMaterial(Material m, MaterialProperties p)
        {
            // The trace text reads m.ID and m.Name.Default, so a null material, or one without a
            // name, throws here on the client before any remote call is made.
            _logger.TraceOrSkip("SaveMaterial(" + m.ID + "," + m.Name.Default + ")");
            // The save returns nothing; a rejected save is reported only by whatever the proxy
            // raises.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy)
                {
                    proxy.SaveMaterial(_clientid, m, p);
                }            
            , "SaveMaterial", true);
        }

        /// <summary>
        /// Saves the specified list of materials and it's properties. If the components do not exist then they are 
        /// added or moved to a new branch if one from the same initial version has already been added.
        /// If the components do exist then they are checked if they have changed.
        /// </summary>
        /// <param name="m">The <see cref="Material"/> with id</param>
        /// <param name="p">The <see cref="MaterialProperties"/> that are associated with m</param>
        /// <remarks>If the values are not set or are in the incorrect state then an exception will be thrown</remarks>
        public void SaveMaterials(List<Material> m, List<MaterialProperties> p)
        {
            // The trace reads m.Count, so a null list throws before the service is called.
            _logger.TraceOrSkip("SaveMaterials: " + m.Count);
            // Per the summary, materials and properties are sent as two separate lists for the
            // service to pair up; nothing here checks that their lengths match.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy)
                {
                    proxy.SaveMaterials(_clientid, m, p);
                }
                , "SaveMaterials", true);
        }

        /// <summary>
        /// Gets Version information of the latest and older versions of the specified material.
        /// </summary>
        /// <returns>The list of <see cref="Client.Services.VersionInformation"/></returns>
        /// <param name="id">The id of the material to retrieve</param>
        public List<VersionInformation> GetMaterialVersionInformation(Guid id)
        {            
            // Only a plain copy of the remote history: each contract VersionInformation becomes a
            // client VersionInformation, in the same order the service returned them. An empty
            // history gives an empty list. A null history, or a null Versions collection, throws
            // while iterating.
            List<VersionInformation> vers = new List<VersionInformation>();
            // Unlike the other lookups, this method writes no trace entry before calling the
            // service.
            DatabaseItemHistory hist = RemotingBase.Instance.Proxy.ServiceRequest<DatabaseItemHistory>(
                delegate(IGalreTiaService proxy)
            {
                return proxy.GetMaterialHistory( _clientid , id);
            }
            , "GetMaterialVersionInformation", true);               
                        
            // The fully qualified name is needed because the client and contract namespaces both
            // define a VersionInformation type.
            foreach (GalreTia.Gateway.Contracts.Remoting.VersionInformation v in hist.Versions)
            {
                // All five fields are passed through unchanged, so the hash values match the
                // service's own values and can be compared with them directly.
                VersionInformation d = new VersionInformation(v.Version, v.TimeStamp, v.HashCode, v.ContentHashCode, v.CriticalContentHashCode);
                vers.Add(d);
            }
            return vers;
        }

        /// <summary>
        /// Gets the number of sections present in the db
        /// </summary>
        /// <returns>Int32 - the number of sections currently available on the database</returns>
        public Int32 GetNumberOfParametricSections()
        {
            _logger.TraceOrSkip("GetNumberOfParametricSections()");
            // Counts only parametric sections; custom, variable and plate sections each have their
            // own count.
            return RemotingBase.Instance.Proxy.ServiceRequest<Int32>(
            delegate(IGalreTiaService proxy) 
            {
                 return proxy.GetNumberOfParametricSections( _clientid );
            }
            , "GetNumberOfParametricSections", true);
        }
        
        /// <summary>
        /// Gets a list that contains every section available on the db. Any further changes and additional
        /// data can be retrieved via calls to GetSectionProperties, GetParametricSectionVersionInformation, and 
        /// SaveParametricSection.
        /// </summary>
        /// <returns>A list of <see cref="ParametricSection"/> objects.</returns>
        public List<ParametricSection> GetAllParametricSections()
        {
            _logger.TraceOrSkip("GetAllParametricSections()");
            // Full list of parametric sections fetched from the service on every call.
            return RemotingBase.Instance.Proxy.ServiceRequest<List<ParametricSection>>(
                delegate(IGalreTiaService proxy) { return proxy.GetParametricSections( _clientid ); }
                , "GetAllParametricSections", true);
        }

        /// <summary>
        /// Gets the most recent version of the ParametricSection with the specified id. 
        /// </summary>
        /// <param name="id">The id of the ParametricSection to fetch</param>
        /// <returns>The most recent version of the requested <see cref="ParametricSection"/></returns>
        /// <remarks>
        /// Care should be taken as calling this method repeatedly for the same item will cause wasted resources
        /// if the value is cachable. In this case object reuse should be maintained at the client, or use 
        /// GetParametricSectionItem instead.
        /// </remarks>
        public ParametricSection GetParametricSection(Guid id)
        {
            _logger.TraceOrSkip("GetParametricSection(" + id + ")");
            // The latest version of a parametric section, resolved by the service.
            return RemotingBase.Instance.Proxy.ServiceRequest<ParametricSection>(
                delegate(IGalreTiaService proxy) { return proxy.GetParametricSection( _clientid , id ); }
                , "GetParametricSection", true);
        }
        
        /// <summary>
        /// Gets the specified version of the ParametricSection with the specified id. 
        /// </summary>
        /// <param name="id">The id of the ParametricSection to fetch</param>
        /// <param name="version">The version of the ParametricSection to fetch</param>
        /// <returns>The ParametricSection with the requested version</returns>
        /// <remarks>
        /// Care should be taken as calling this method repeatedly for the same item will cause wasted resources
        /// if the value is cachable. In this case object reuse should be maintained at the client, or use 
        /// GetParametricSectionItem instead.
        /// </remarks>
        public ParametricSection GetParametricSection(Guid id, Int32 version)
        {
            _logger.TraceOrSkip("GetParametricSection(" + id + ", " + version + ")");
            // Shares the operation name "GetParametricSection" with the latest-version overload.
            return RemotingBase.Instance.Proxy.ServiceRequest<ParametricSection>(
                delegate(IGalreTiaService proxy) { return proxy.GetOldParametricSection( _clientid , id, version ); }
                , "GetParametricSection", true);
        }
        
        /// <summary>
        /// Gets the current version of a <see cref="ParametricSectionItem"/> with the specified id. This is a more
        /// friendly API to retrieve ParametricSections as the item contains the id and version of the requested item.
        /// Additionally object reuse is maintained at the client as the ParametricSectionItem (as well as the component)
        /// caches its contents.
        /// </summary>
        /// <param name="id">The id to find</param>
        /// <param name="version">THe version to find</param>
        /// <returns>The versioned ParametricSection item.</returns>
        public ParametricSectionItem GetParametricSectionItem(Guid id, Int32 version)
        {
            _logger.TraceOrSkip("GetParametricSectionItem(" + id + "," + version + ")");
            // The item is assembled inside one proxy request, as for materials.
            return RemotingBase.Instance.Proxy.ServiceRequest<ParametricSectionItem>(
            delegate(IGalreTiaService proxy)
             {
                // A new local item is created on every call, so callers who want reuse must keep
                // the returned item.
                ParametricSectionItem item = new ParametricSectionItem();
                SectionProperties prop ;
                // The out parameter need not be initialised here because the service call must
                // assign it before returning.
                item.Definition = proxy.GetParametricSectionItem(_clientid, id, version, out prop);
                if (item != null && prop != null)
                    item.Properties = prop;
                else if (item != null && item.Properties != null)
                    item.Properties.SectionID = item.ID;
                return item;
            }
            , "GetParametricSectionItem", true);
        }
        
        /// <summary>
        /// Gets Version information of the latest and older versions of the specified ParametricSection.
        /// </summary>
        /// <returns>The list of <see cref="Client.Services.VersionInformation"/></returns>
        /// <param name="id">The id of the ParametricSection to retrieve</param>
        public List<VersionInformation> GetParametricSectionVersionInformation(Guid id)
        {
            _logger.TraceOrSkip("GetParametricSectionVersionInformation(" + id + ")");
            // Same conversion as for materials: service order is kept, and an empty history gives
            // an empty list.
            List<VersionInformation> vers = new List<VersionInformation>();
            DatabaseItemHistory hist = RemotingBase.Instance.Proxy.ServiceRequest<DatabaseItemHistory>(
                delegate(IGalreTiaService proxy) { return proxy.GetParametricSectionHistory(_clientid, id); },
                "GetParametricSectionVersionInformation", true);
            // A null history or a null Versions collection throws here rather than returning an
            // empty list.
            foreach (GalreTia.Gateway.Contracts.Remoting.VersionInformation v in hist.Versions)
            {
                VersionInformation d = new VersionInformation(v.Version, v.TimeStamp, v.HashCode, v.ContentHashCode, v.CriticalContentHashCode);
                vers.Add(d);
            }
            return vers;
        }

        #region BuiltUp sections

        /// <summary>
        /// Gets the number of sections present in the db
        /// </summary>
        /// <returns>Int32 - the number of sections currently available on the database</returns>
        public Int32 GetNumberOfCustomSections()
        {
            _logger.TraceOrSkip("GetNumberOfCustomSections()");
            // Count of built-up sections.
            return RemotingBase.Instance.Proxy.ServiceRequest<Int32>(
            delegate(IGalreTiaService proxy) { return proxy.GetNumberOfCustomSections( _clientid ); }
            , "GetNumberOfCustomSections", true);
        }
        
        /// <summary>
        /// Gets a list that contains every section available on the db. Any further changes and additional
        /// data can be retrieved via calls to GetSectionProperties, GetCustomSectionVersionInformation, and 
        /// SaveCustomSection.
        /// </summary>
        /// <returns>A list of <see cref="CustomSection"/> objects.</returns>
        public List<CustomSection> GetAllCustomSections()
        {
            _logger.TraceOrSkip("GetAllCustomSections()");
            // Full list of custom sections on each call.
            return RemotingBase.Instance.Proxy.ServiceRequest<List<CustomSection>>(
            delegate(IGalreTiaService proxy) { return proxy.GetCustomSections( _clientid ); }            
            , "GetAllCustomSections", true);
        }

        /// <summary>
        /// Gets the most recent version of the CustomSection with the specified id. 
        /// </summary>
        /// <param name="id">The id of the CustomSection to fetch</param>
        /// <returns>The most recent version of the requested <see cref="CustomSection"/></returns>
        /// <remarks>
        /// Care should be taken as calling this method repeatedly for the same item will cause wasted resources
        /// if the value is cachable. In this case object reuse should be maintained at the client, or use 
        /// GetCustomSectionItem instead.
        /// </remarks>
        public CustomSection GetCustomSection(Guid id)
        {
            _logger.TraceOrSkip("GetCustomSection(" + id + ")");
            // The latest version of a custom section.
            return RemotingBase.Instance.Proxy.ServiceRequest<CustomSection>(
                delegate(IGalreTiaService proxy) { return proxy.GetCustomSection( _clientid , id ) ; }
                , "GetCustomSection", true);
        }
        
        /// <summary>
        /// Gets the specified version of the CustomSection with the specified id. 
        /// </summary>
        /// <param name="id">The id of the CustomSection to fetch</param>
        /// <param name="version">The version of the CustomSection to fetch</param>
        /// <returns>The CustomSection with the requested version</returns>
        /// <remarks>
        /// Care should be taken as calling this method repeatedly for the same item will cause wasted resources
        /// if the value is cachable. In this case object reuse should be maintained at the client, or use 
        /// GetCustomSectionItem instead.
        /// </remarks>
        public CustomSection GetCustomSection(Guid id, Int32 version)
        {
            _logger.TraceOrSkip("GetCustomSection(" + id + "," + version + ")");            
            // Shares the operation name "GetCustomSection" with the latest-version overload.
            return RemotingBase.Instance.Proxy.ServiceRequest<CustomSection>(
                delegate(IGalreTiaService proxy) { return proxy.GetOldCustomSection( _clientid , id, version ) ; }
                , "GetCustomSection", true);
        }
        
        /// <summary>
        /// Gets the current version of a <see cref="CustomSectionItem"/> with the specified id. This is a more
        /// friendly API to retrieve CustomSections as the item contains the id and version of the requested item.
        /// Additionally object reuse is maintained at the client as the CustomSectionItem (as well as the component)
        /// caches its contents.
        /// </summary>
        /// <param name="id">The id to find</param>
        /// <param name="version">THe version to find</param>
        /// <returns>The versioned CustomSection item.</returns>
        public CustomSectionItem GetCustomSectionItem(Guid id, Int32 version)
        {
            _logger.TraceOrSkip("GetCustomSectionItem(" + id + "," + version + ")");
            // The item is assembled inside one proxy request.
            return RemotingBase.Instance.Proxy.ServiceRequest<CustomSectionItem>(
            delegate(IGalreTiaService proxy)
             {
                 // A local item is created on every call and returned to the caller.
                 CustomSectionItem item = new CustomSectionItem();
                 SectionProperties prop ;
                 // Same pattern as GetMaterialItem: returned properties are attached, or the
                 // item's own ID is written into its existing properties.
                 item.Definition = proxy.GetCustomSectionItem(_clientid, id, version, out prop);
                 if (item != null && prop != null)
                    item.Properties = prop;
                else if (item != null)
                    item.Properties.SectionID = item.ID;
                return item;
            }
            , "GetCustomSectionItem", true);
        }
        
        /// <summary>
        /// Gets Version information of the latest and older versions of the specified CustomSection.
        /// </summary>
        /// <returns>The list of <see cref="Client.Services.VersionInformation"/></returns>
        /// <param name="id">The id of the CustomSection to retrieve</param>
        public List<VersionInformation> GetCustomSectionVersionInformation(Guid id)
        {
            _logger.TraceOrSkip("GetCustomSectionVersionInformation(" + id + ")");
            // Conversion into client VersionInformation objects, in service order.
            List<VersionInformation> vers = new List<VersionInformation>();
            DatabaseItemHistory hist = RemotingBase.Instance.Proxy.ServiceRequest<DatabaseItemHistory>(
                delegate(IGalreTiaService proxy) { return proxy.GetCustomSectionHistory(_clientid, id); },
                "GetCustomSectionVersionInformation", true);

            foreach (GalreTia.Gateway.Contracts.Remoting.VersionInformation v in hist.Versions)
            {
                VersionInformation d = new VersionInformation(v.Version, v.TimeStamp, v.HashCode, v.ContentHashCode, v.CriticalContentHashCode);
                vers.Add(d);
            }
            return vers;
        }        

        #endregion

        #region Variable Sections

        /// <summary>
        /// Gets the number of sections present in the db
        /// </summary>
        /// <returns>Int32 - the number of sections currently available on the database</returns>
        public Int32 GetNumberOfVariableSections()
        {
            // Variable-section methods write no trace entries, unlike the section methods above.
            return RemotingBase.Instance.Proxy.ServiceRequest<Int32>(
            delegate(IGalreTiaService proxy) { return proxy.GetNumberOfVariableSections( _clientid ); }
            , "GetNumberOfVariableSections", true);
        }
        
        /// <summary>
        /// Gets a list that contains every section available on the db. Any further changes and additional
        /// data can be retrieved via calls to GetSectionProperties, GetVariableSectionVersionInformation, and 
        /// SaveVariableSection.
        /// </summary>
        /// <returns>A list of <see cref="VariableSection"/> objects.</returns>
        public List<VariableSection> GetAllVariableSections()
        {
            // Full list of variable sections, fetched each call.
            return RemotingBase.Instance.Proxy.ServiceRequest<List<VariableSection>>(
            delegate(IGalreTiaService proxy) { return proxy.GetVariableSections( _clientid ); }
            , "GetAllVariableSections", true);
        }

        /// <summary>
        /// Gets the most recent version of the VariableSection with the specified id. 
        /// </summary>
        /// <param name="id">The id of the VariableSection to fetch</param>
        /// <returns>The most recent version of the requested <see cref="VariableSection"/></returns>
        /// <remarks>
        /// Care should be taken as calling this method repeatedly for the same item will cause wasted resources
        /// if the value is cachable. In this case object reuse should be maintained at the client, or use 
        /// GetVariableSectionItem instead.
        /// </remarks>
        public VariableSection GetVariableSection(Guid id)
        {
            // The latest variable section, resolved by the service.
            return RemotingBase.Instance.Proxy.ServiceRequest<VariableSection>(
            delegate(IGalreTiaService proxy) { return proxy.GetVariableSection( _clientid , id ); }
            , "GetVariableSection", true);
        }
        
        /// <summary>
        /// Gets the specified version of the VariableSection with the specified id. 
        /// </summary>
        /// <param name="id">The id of the VariableSection to fetch</param>
        /// <param name="version">The version of the VariableSection to fetch</param>
        /// <returns>The VariableSection with the requested version</returns>
        /// <remarks>
        /// Care should be taken as calling this method repeatedly for the same item will cause wasted resources
        /// if the value is cachable. In this case object reuse should be maintained at the client, or use 
        /// GetVariableSectionItem instead.
        /// </remarks>
        public VariableSection GetVariableSection(Guid id, Int32 version)
        {
            // Shares the operation name "GetVariableSection" with the latest-version overload.
            return RemotingBase.Instance.Proxy.ServiceRequest<VariableSection>(
            delegate(IGalreTiaService proxy) { return proxy.GetOldVariableSection( _clientid , id, version ); }
            , "GetVariableSection", true);
        }
        
        /// <summary>
        /// Gets Version information of the latest and older versions of the specified VariableSection.
        /// </summary>
        /// <returns>The list of <see cref="Client.Services.VersionInformation"/></returns>
        /// <param name="id">The id of the VariableSection to retrieve</param>
        public List<VersionInformation> GetVariableSectionVersionInformation(Guid id)
        {
            // Conversion into client VersionInformation objects, in service order; an empty
            // history gives an empty list.
            List<VersionInformation> vers = new List<VersionInformation>();
            DatabaseItemHistory hist = RemotingBase.Instance.Proxy.ServiceRequest<DatabaseItemHistory>(
                delegate(IGalreTiaService proxy) { return proxy.GetVariableSectionHistory(_clientid, id); },
                "GetVariableSectionVersionInformation", true);
            
            foreach (GalreTia.Gateway.Contracts.Remoting.VersionInformation v in hist.Versions)
            {
                VersionInformation d = new VersionInformation(v.Version, v.TimeStamp, v.HashCode, v.ContentHashCode, v.CriticalContentHashCode);
                vers.Add(d);
            }
            return vers;
        } 
        #endregion

        #region Plate Sections

        /// <summary>
        /// Gets the number of sections present in the db
        /// </summary>
        /// <returns>Int32 - the number of sections currently available on the database</returns>
        public Int32 GetNumberOfPlateSections()
        {
            // Plate-section methods write no trace entries either.
            return RemotingBase.Instance.Proxy.ServiceRequest<Int32>(
            delegate(IGalreTiaService proxy) { return proxy.GetNumberOfPlateSections( _clientid ); }
            , "GetNumberOfPlateSections", true);
        }

        /// <summary>
        /// Gets a list that contains every section available on the db. Any further changes and additional
        /// data can be retrieved via calls to GetSectionProperties, GetPlateSectionVersionInformation, and 
        /// SavePlateSection.
        /// </summary>
        /// <returns>A list of <see cref="PlateSection"/> objects.</returns>
        public List<PlateSection> GetAllPlateSections()
        {
            // Full list of plate sections, fetched each call.
            return RemotingBase.Instance.Proxy.ServiceRequest<List<PlateSection>>(
            delegate(IGalreTiaService proxy) { return proxy.GetPlateSections( _clientid ); }
            , "GetAllPlateSections", true);
        }

        /// <summary>
        /// Gets the most recent version of the PlateSection with the specified id. 
        /// </summary>
        /// <param name="id">The id of the PlateSection to fetch</param>
        /// <returns>The most recent version of the requested <see cref="PlateSection"/></returns>
        /// <remarks>
        /// Care should be taken as calling this method repeatedly for the same item will cause wasted resources.
        /// In this case object reuse should be maintained at the client, or use 
        /// GetPlateSectionItem instead.
        /// </remarks>
        public PlateSection GetPlateSection(Guid id)
        {
            // The latest plate section, resolved by the service.
            return RemotingBase.Instance.Proxy.ServiceRequest<PlateSection>(
            delegate(IGalreTiaService proxy) { return proxy.GetPlateSection( _clientid , id ); }
            , "GetPlateSection", true);
        }
        
        /// <summary>
        /// Gets the specified version of the PlateSection with the specified id. 
        /// </summary>
        /// <param name="id">The id of the PlateSection to fetch</param>
        /// <param name="version">The version of the PlateSection to fetch</param>
        /// <returns>The PlateSection with the requested version</returns>
        /// <remarks>
        /// Care should be taken as calling this method repeatedly for the same item will cause wasted resources.
        /// In this case object reuse should be maintained at the client, or use 
        /// GetPlateSectionItem instead.
        /// </remarks>
        public PlateSection GetPlateSection(Guid id, Int32 version)
        {
            // Shares the operation name "GetPlateSection" with the latest-version overload.
            return RemotingBase.Instance.Proxy.ServiceRequest<PlateSection>(
            delegate(IGalreTiaService proxy) { return proxy.GetOldPlateSection( _clientid , id, version ); },
            "GetPlateSection", true);
        }

       
        #endregion

        /// <summary>
        /// Gets the Properties for the specified section. The latest version is retrieved
        /// </summary>
        /// <param name="id">The id of the section to retrieve</param>
        /// <returns>The <see cref="SectionProperties"/> for the specified section</returns>        
        public SectionProperties GetSectionProperties(Guid id)
        {
            // Properties are looked up by section ID alone, so one method serves every section
            // kind above.
            return RemotingBase.Instance.Proxy.ServiceRequest<SectionProperties>(
            delegate(IGalreTiaService proxy) { return proxy.GetSectionProperties( _clientid , id ); }
            , "GetSectionProperties", true);
        }

        /// <summary>
        /// Gets the Properties for the specified section at the requested version
        /// </summary>
        /// <param name="id">The id of the section to retrieve</param>
        /// <param name="version">The version of the section to retrieve</param>
        /// <returns>The <see cref="SectionProperties"/> for the specified section</returns>
        public SectionProperties GetSectionProperties(Guid id, Int32 version)
        {
            // The versioned properties use GetOldSectionProperties, following the same naming
            // pattern as the other versioned reads.
            return RemotingBase.Instance.Proxy.ServiceRequest<SectionProperties>(
            delegate(IGalreTiaService proxy) { return proxy.GetOldSectionProperties( _clientid , id, version ); }
            , "GetSectionProperties", true);
        }

        /// <summary>
        /// Saves the specified section and it's properties. If the components do not exist then they are 
        /// added or moved to a new branch if one from the same initial version has already been added.
        /// If the components do exist then they are checked if they have changed.
        /// </summary>
        /// <param name="s">The section with valid id</param>
        /// <param name="p">The properties that are associated with s</param>
        /// <remarks>If the values are not set or are in the incorrect state then an exception will be thrown</remarks>
        public void SaveParametricSection(ParametricSection s, SectionProperties p)
        {
            // The trace reads s.ID and s.Name.Default, so a null section throws before the service
            // is called.
            _logger.TraceOrSkip("SaveParametricSection - " + s.ID + " - " + s.Name.Default);
            // The section and its properties go up in one request.
            RemotingBase.Instance.Proxy.ServiceRequest(
            delegate(IGalreTiaService proxy) { proxy.SaveParametricSection( _clientid , s, p ); }            
            , "SaveParametricSection", true);
        }

        /// <summary>
        /// Saves the specified list of sections and it's properties. If the components do not exist then they are 
        /// added or moved to a new branch if one from the same initial version has already been added.
        /// If the components do exist then they are checked if they have changed.
        /// </summary>
        /// <param name="s">The list of  sections with valid id</param>
        /// <param name="p">the list of properties that are associated with the section with the same index</param>
        /// <remarks>If the values are not set or are in the incorrect state then an exception will be thrown</remarks>
        public void SaveParametricSections(List<ParametricSection> s, List<SectionProperties> p)
        {
            // The trace reads s.Count, so a null list throws before the remote call. The
            // properties are matched to the sections by index.
            _logger.TraceOrSkip("SaveParametricSections - " + s.Count);
            // Both lists are passed as they are; their lengths are not compared on the client.
            RemotingBase.Instance.Proxy.ServiceRequest(
            delegate(IGalreTiaService proxy) { proxy.SaveParametricSections( _clientid , s, p ); }            
            , "SaveParametricSections", true);
        }
        
        /// <summary>
        /// Saves the specified builtup section and it's properties. If the components do not exist then they are 
        /// added or moved to a new branch if one from the same initial version has already been added.
        /// If the components do exist then they are checked if they have changed.
        /// </summary>
        /// <param name="s">The section with valid id</param>
        /// <param name="p">The properties that are associated with s</param>
        /// <remarks>If the values are not set or are in the incorrect state then an exception will be thrown</remarks>
        public void SaveCustomSection(CustomSection s, SectionProperties p)
        {
            // A null section, or a missing name, throws in the trace before any request is sent.
            _logger.TraceOrSkip("SaveCustomSection - " + s.ID + " - " + s.Name.Default);            
            // The custom section and its properties are saved in a single request.
            RemotingBase.Instance.Proxy.ServiceRequest(
            delegate(IGalreTiaService proxy) { proxy.SaveCustomSection( _clientid , s, p ); }            
            , "SaveCustomSection", true);
        }
        
        /// <summary>
        /// Saves the specified list of built up sections and it's properties. If the components do not exist then they are 
        /// added or moved to a new branch if one from the same initial version has already been added.
        /// If the components do exist then they are checked if they have changed.
        /// </summary>
        /// <param name="s">The list of  sections with valid id</param>
        /// <param name="p">the list of properties that are associated with the section with the same index</param>
        /// <remarks>If the values are not set or are in the incorrect state then an exception will be thrown</remarks>
        public void SaveCustomSections(List<CustomSection> s, List<SectionProperties> p)
        {
            // A null list throws in the trace; properties are matched by index.
            _logger.TraceOrSkip("SaveCustomSections - " + s.Count);            
            RemotingBase.Instance.Proxy.ServiceRequest(
            delegate(IGalreTiaService proxy) { proxy.SaveCustomSections( _clientid , s, p ); }            
            , "SaveCustomSections", true);
        }

        /// <summary>
        /// Saves the specified variable section. If the components do not exist then they are 
        /// added or moved to a new branch if one from the same initial version has already been added.
        /// If the components do exist then they are checked if they have changed.
        /// </summary>
        /// <param name="m">The section with valid id</param>
        /// <remarks>If the values are not set or are in the incorrect state then an exception will be thrown</remarks>
        public void SaveVariableSection(VariableSection m)
        {
            // Variable sections are saved without a separate properties argument.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveVariableSection( _clientid , m ); }             
            , "SaveVariableSection", true);
        }
        
        /// <summary>
        /// Saves the specified list of variable section. If the components do not exist then they are 
        /// added or moved to a new branch if one from the same initial version has already been added.
        /// If the components do exist then they are checked if they have changed.
        /// </summary>
        /// <param name="s">The list of  sections with valid id</param>
        /// <remarks>If the values are not set or are in the incorrect state then an exception will be thrown</remarks>
        public void SaveVariableSections(List<VariableSection> s)
        {
            // The list is passed as it is, with no count or null check.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveVariableSections( _clientid , s ); }             
            , "SaveVariableSections", true);
        }

        /// <summary>
        /// Saves the specified plate section and it's properties. If the components do not exist then they are 
        /// added or moved to a new branch if one from the same initial version has already been added.
        /// If the components do exist then they are checked if they have changed.
        /// </summary>
        /// <param name="m">The section with valid id</param>
        /// <remarks>If the values are not set or are in the incorrect state then an exception will be thrown</remarks>
        public void SavePlateSection(PlateSection m)
        {
            // Plate sections are saved without a separate properties argument.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SavePlateSection( _clientid , m ); }
            , "SavePlateSection", true);
        }

        /// <summary>
        /// Saves the specified list of plate sections and it's properties. If the components do not exist then they are 
        /// added or moved to a new branch if one from the same initial version has already been added.
        /// If the components do exist then they are checked if they have changed.
        /// </summary>
        /// <param name="s">The list of  sections with valid id</param>
        /// <remarks>If the values are not set or are in the incorrect state then an exception will be thrown</remarks>
        public void SavePlateSections(List<PlateSection> s)
        {
            // The list is passed as it is, with no count or null check.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SavePlateSections( _clientid , s ); }            
            , "SavePlateSections", true);
        }

        /// <summary>
        /// Saves the specified item set to the database. If the set already exists then it will be overwritten.
        /// </summary>
        /// <param name="set">The set to save</param>
        public void SaveSectionSet(ItemSet set)
        {
            // Per the summary, an existing set with the same identity is overwritten rather than
            // versioned.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveSectionSet( _clientid , set ); }
            , "SaveSectionSet", true);
        }

        /// <summary>
        /// Deletes an item set with the specified id.
        /// </summary>
        /// <param name="id">The id of the set to delete</param>
        public void DeleteSectionSet(Guid id)
        {
            // Deletion goes by set ID only; no set object is needed.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.DeleteSectionSet(_clientid, id); }
            , "DeleteSectionSet", true);
        }
        
        /// <summary>
        /// Gets the number of anchor bolts in the directory
        /// </summary>
        /// <returns>The number of anchor bolt directories</returns>
        public Int32 GetNumberOfAnchorBolts()
        {
            // Count of anchor bolts, fetched at call time.
            return RemotingBase.Instance.Proxy.ServiceRequest<Int32>(
                delegate(IGalreTiaService proxy) { return proxy.GetNumberOfAnchorBolts(_clientid); }
                , "GetNumberOfAnchorBolts", true);
        }
        /// <summary>
        /// Gets the all the anchor bolts in the directory as <see cref="AnchorBolt"/> objects
        /// </summary>
        /// <returns>A list of <see cref="AnchorBolt"/> objects</returns>
        public List<AnchorBolt> GetAllAnchorBolts()
        {
            // Full list of anchor bolts, fetched each call.
            return RemotingBase.Instance.Proxy.ServiceRequest<List<AnchorBolt>>(
                delegate(IGalreTiaService proxy) { return proxy.GetAnchorBolts(_clientid); }
                , "GetAllAnchorBolts", true);        
        }
        /// <summary>
        /// Gets an anchor bolt with the specified id as the latest version
        /// </summary>
        /// <param name="id">The id of the anchor bolt to retrive</param>
        /// <returns>The anchor bolt. Null of no anchor bolt with the specified id was found</returns>
        public AnchorBolt GetAnchorBolt(Guid id)
        {
            // Per the summary, null is returned when the ID is unknown.
            return RemotingBase.Instance.Proxy.ServiceRequest<AnchorBolt>(
                delegate(IGalreTiaService proxy) { return proxy.GetAnchorBolt(_clientid, id); }
                , "GetAnchorBolt", true);        
        }
        /// <summary>
        /// Gets an anchor bolt with the specified id at the specified version
        /// </summary>
        /// <param name="id">The id of the anchor bolt to retrive</param>
        /// <param name="version">The version of the anchor bolt to retrieve</param>
        /// <returns>The anchor bolt. Null of no anchor bolt with the specified id was found</returns>
        public AnchorBolt GetAnchorBolt(Guid id, Int32 version)
        {
            // Shares the operation name "GetAnchorBolt" with the latest-version overload.
            return RemotingBase.Instance.Proxy.ServiceRequest<AnchorBolt>(
                delegate(IGalreTiaService proxy) { return proxy.GetOldAnchorBolt(_clientid, id, version); }
                , "GetAnchorBolt", true);        
        }
        /// <summary>
        /// Gets the version information for an anchor bolt
        /// </summary>
        /// <param name="id">The id of the anchor bolt to get the version info for</param>
        /// <returns>One of more version info's</returns>
        public List<VersionInformation> GetAnchorBoltVersionInformation(Guid id)
        {
            // Version history for anchor bolts, mapped field by field into client objects in the
            // order received.
            List<VersionInformation> vers = new List<VersionInformation>();
            DatabaseItemHistory hist = RemotingBase.Instance.Proxy.ServiceRequest<DatabaseItemHistory>(
                delegate(IGalreTiaService proxy) 
                { 
                    // History for a single anchor bolt.
                    return proxy.GetAnchorBoltHistory(_clientid, id); 
                },
                "GetAnchorBoltVersionInformation", true);

            foreach (GalreTia.Gateway.Contracts.Remoting.VersionInformation v in hist.Versions)
            {
                VersionInformation d = new VersionInformation(v.Version, v.TimeStamp, v.HashCode, v.ContentHashCode, v.CriticalContentHashCode);
                vers.Add(d);
            }
            return vers;
        }

        /// <summary>
        /// Gets the number of bolt directories
        /// </summary>
        public Int32 GetNumberOfBolts()
        {
            // Count of bolts, fetched at call time.
            return RemotingBase.Instance.Proxy.ServiceRequest<Int32>(
                delegate(IGalreTiaService proxy) { return proxy.GetNumberOfBolts(_clientid); }
                , "GetNumberOfBolts", true);          
        }
        /// <summary>
        /// Gets all the bolts
        /// </summary>
        public List<Bolt> GetAllBolts()
        {
            // Full list of bolts, fetched each call.
            return RemotingBase.Instance.Proxy.ServiceRequest<List<Bolt>>(
                delegate(IGalreTiaService proxy) { return proxy.GetBolts(_clientid); }
                , "GetAllBolts", true);   
        }
        /// <summary>
        /// Gets the latest bolt version for the specified id
        /// </summary>
        /// <param name="id">the id of the bolt to retrieve</param>
        /// <returns>The latest bolt version</returns>
        public Bolt GetBolt(Guid id)
        {
            // The latest bolt version, resolved by the service.
            return RemotingBase.Instance.Proxy.ServiceRequest<Bolt>(
                delegate(IGalreTiaService proxy) { return proxy.GetBolt(_clientid, id); }
                , "GetBolt", true); 
        }
        /// <summary>
        /// Gets the specified bolt version for the specified id
        /// </summary>
        /// <param name="id">the id of the bolt to retrieve</param>
        /// <param name="version">The version of the bolt to retrieve</param>
        /// <returns>The bolt version</returns>
        public Bolt GetBolt(Guid id, Int32 version)
        {
            // Shares the operation name "GetBolt" with the latest-version overload.
            return RemotingBase.Instance.Proxy.ServiceRequest<Bolt>(
                delegate(IGalreTiaService proxy) { return proxy.GetOldBolt(_clientid, id, version); }
                , "GetBolt", true); 
        }

        /// <summary>
        /// Gets the version information for the bolts specified id
        /// </summary>
        /// <param name="id">The id of the bolt to retrieve versions for</param>
        /// <returns>Version info for one or more versions</returns>
        public List<VersionInformation> GetBoltVersionInformation(Guid id)
        {
            // Version history for bolts, converted in service order.
            List<VersionInformation> vers = new List<VersionInformation>();
            DatabaseItemHistory hist = RemotingBase.Instance.Proxy.ServiceRequest<DatabaseItemHistory>(
                delegate(IGalreTiaService proxy) { return proxy.GetBoltHistory(_clientid, id); }, 
                "GetBoltVersionInformation", true);
            foreach (GalreTia.Gateway.Contracts.Remoting.VersionInformation v in hist.Versions)
            {
                VersionInformation d = new VersionInformation(v.Version, v.TimeStamp, v.HashCode, v.ContentHashCode, v.CriticalContentHashCode);
                vers.Add(d);
            }
            return vers;
        }

        /// <summary>
        /// Gets the number of nut directories
        /// </summary>
        public Int32 GetNumberOfNuts()
        {
            // Count of nuts, fetched at call time.
            return RemotingBase.Instance.Proxy.ServiceRequest<Int32>(
                delegate(IGalreTiaService proxy) { return proxy.GetNumberOfNuts(_clientid); }
                , "GetNumberOfNuts", true); 
        }

        /// <summary>
        /// Gets all the nuts
        /// </summary>
        public List<Nut> GetAllNuts()
        {
            // Full list of nuts, fetched each call.
            return RemotingBase.Instance.Proxy.ServiceRequest<List<Nut>>(
                delegate(IGalreTiaService proxy) { return proxy.GetNuts(_clientid); },
                "GetAllNuts", true);
        }

        /// <summary>
        /// Gets the latest nut version for the specified id
        /// </summary>
        /// <param name="id">the id of the nut to retrieve</param>
        /// <returns>The latest nut version</returns>
        public Nut GetNut(Guid id)
        {
            // The latest nut version.
            return RemotingBase.Instance.Proxy.ServiceRequest<Nut>(
                delegate(IGalreTiaService proxy) { return proxy.GetNut(_clientid, id); },
                "GetNut", true);
        }

        /// <summary>
        /// Gets the specified nut version for the specified id
        /// </summary>
        /// <param name="id">the id of the nut to retrieve</param>
        /// <param name="version">The version of the nut to retrieve</param>
        /// <returns>The nut version</returns>
        public Nut GetNut(Guid id, Int32 version)
        {
            // Shares the operation name "GetNut" with the latest-version overload.
            return RemotingBase.Instance.Proxy.ServiceRequest<Nut>(
                delegate(IGalreTiaService proxy) { return proxy.GetOldNut(_clientid, id, version); },
                "GetNut", true);
        }

        /// <summary>
        /// Gets the version information for the nuts specified id
        /// </summary>
        /// <param name="id">The id of the nut to retrieve versions for</param>
        /// <returns>Version info for one or more versions</returns>
        public List<VersionInformation> GetNutVersionInformation(Guid id)
        {
            // Version history for nuts, converted in service order.
            List<VersionInformation> vers = new List<VersionInformation>();
            DatabaseItemHistory hist = RemotingBase.Instance.Proxy.ServiceRequest<DatabaseItemHistory>(
                delegate(IGalreTiaService proxy) { return proxy.GetNutHistory(_clientid, id); },
                "GetNutVersionInformation", true);
            foreach (GalreTia.Gateway.Contracts.Remoting.VersionInformation v in hist.Versions)
            {
                VersionInformation d = new VersionInformation(v.Version, v.TimeStamp, v.HashCode, v.ContentHashCode, v.CriticalContentHashCode);
                vers.Add(d);
            }
            return vers;
        }

        /// <summary>
        /// Gets the number of washer directories
        /// </summary>
        public Int32 GetNumberOfWashers()
        {
            // Count of washers, fetched at call time.
            return RemotingBase.Instance.Proxy.ServiceRequest<Int32>(
                delegate(IGalreTiaService proxy) { return proxy.GetNumberOfWashers(_clientid); }
                , "GetNumberOfWashers", true); 
        }

        /// <summary>
        /// Gets all the washers
        /// </summary>
        public List<Washer> GetAllWashers()
        {
            // Full list of washers, fetched each call.
            return RemotingBase.Instance.Proxy.ServiceRequest<List<Washer>>(
                delegate(IGalreTiaService proxy) { return proxy.GetWashers(_clientid); },
                "GetAllWashers", true);
        }

        /// <summary>
        /// Gets the latest washer version for the specified id
        /// </summary>
        /// <param name="id">the id of the washer to retrieve</param>
        /// <returns>The latest washer version</returns>
        public Washer GetWasher(Guid id)
        {
            // The latest washer version.
            return RemotingBase.Instance.Proxy.ServiceRequest<Washer>(
                delegate(IGalreTiaService proxy) { return proxy.GetWasher(_clientid, id); },
                "GetWasher", true);
        }

        /// <summary>
        /// Gets the specified washer version for the specified id
        /// </summary>
        /// <param name="id">the id of the washer to retrieve</param>
        /// <param name="version">The version of the washer to retrieve</param>
        /// <returns>The washer version</returns>
        public Washer GetWasher(Guid id, Int32 version)
        {
            // Shares the operation name "GetWasher" with the latest-version overload.
            return RemotingBase.Instance.Proxy.ServiceRequest<Washer>(
                delegate(IGalreTiaService proxy) { return proxy.GetOldWasher(_clientid, id, version); },
                "GetWasher", true);
        }

        /// <summary>
        /// Gets the version information for the washers specified id
        /// </summary>
        /// <param name="id">The id of the washer to retrieve versions for</param>
        /// <returns>Version info for one or more versions</returns>
        public List<VersionInformation> GetWasherVersionInformation(Guid id)
        {
            // Version history for washers, converted in service order.
            List<VersionInformation> vers = new List<VersionInformation>();
            DatabaseItemHistory hist = RemotingBase.Instance.Proxy.ServiceRequest<DatabaseItemHistory>(
                delegate(IGalreTiaService proxy) { return proxy.GetWasherHistory(_clientid, id); }
                , "GetWasherVersionInformation", true);
            foreach (GalreTia.Gateway.Contracts.Remoting.VersionInformation v in hist.Versions)
            {
                VersionInformation d = new VersionInformation(v.Version, v.TimeStamp, v.HashCode, v.ContentHashCode, v.CriticalContentHashCode);
                vers.Add(d);
            }
            return vers;
        }

        /// <summary>
        /// Gets the number of SoilProfile directories
        /// </summary>
        public Int32 GetNumberOfSoilProfiles()
        {
            // Count of soil profiles, fetched at call time.
            return RemotingBase.Instance.Proxy.ServiceRequest<Int32>(
                delegate(IGalreTiaService proxy) { return proxy.GetNumberOfSoilProfiles(_clientid); }
                , "GetNumberOfSoilProfiles", true); 
        }
        /// <summary>
        /// Saves a new or existing anchor bolt
        /// </summary>
        /// <param name="b">The anchor bolt to save</param>
        public void SaveAnchorBolt(AnchorBolt b)
        {
            // Per the summary, the same call both adds a new anchor bolt and updates an existing
            // one.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveAnchorBolt(_clientid, b); }
                , "SaveAnchorBolt", true);             
        }
        /// <summary>
        /// Saves a list of new or existing anchor bolts
        /// </summary>
        /// <param name="b">The anchor bolts to save</param>
        public void SaveAnchorBolts(List<AnchorBolt> b)
        {
            // The whole list is sent in one request.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveAnchorBolts(_clientid, b); }
                , "SaveAnchorBolts", true);                       
        }
        /// <summary>
        /// Saves a new or existing bolt
        /// </summary>
        /// <param name="b">The bolt to save</param>
        public void SaveBolt(Bolt b)
        {
            // The same call adds a new bolt or updates an existing one.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveBolt(_clientid, b); }
                , "SaveBolt", true);               
        }
        /// <summary>
        /// Saves a list of new or existing bolts
        /// </summary>
        /// <param name="b">The bolts to save</param>
        public void SaveBolts(List<Bolt> b)
        {
            // The whole list is sent in one request.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveBolts(_clientid, b); }
                , "SaveBolts", true);                               
        }
        /// <summary>
        /// Saves a new or existing nut
        /// </summary>
        /// <param name="n">The nut to save</param>
        public void SaveNut(Nut n)
        {
            // The same call adds a new nut or updates an existing one.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveNut(_clientid, n); }
                , "SaveNut", true);                       
        }
        /// <summary>
        /// Saves a list of new or existing nuts
        /// </summary>
        /// <param name="n">The nuts to save</param>
        public void SaveNuts(List<Nut> n)
        {
            // The whole list is sent in one request.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveNuts(_clientid, n); }
                , "SaveNuts", true);                       
        }
        /// <summary>
        /// Saves a new or existing washer
        /// </summary>
        /// <param name="w">The washer to save</param>
        public void SaveWasher(Washer w)
        {
            // The same call adds a new washer or updates an existing one.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveWasher(_clientid, w); }
                , "SaveWasher", true);   
                    
        }
        /// <summary>
        /// Saves a list of new or existing washers
        /// </summary>
        /// <param name="w">The washers to save</param>
        public void SaveWashers(List<Washer> w)
        {
            // The whole list is sent in one request.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveWashers(_clientid, w); }
                , "SaveWashers", true);   
                    
        }
        /// <summary>
        /// Gets all the soil profiles
        /// </summary>
        public List<SoilProfile> GetAllSoilProfiles()
        {
            // Full list of soil profiles, fetched each call.
            return RemotingBase.Instance.Proxy.ServiceRequest<List<SoilProfile>>(
                delegate(IGalreTiaService proxy) { return proxy.GetSoilProfiles(_clientid); },
                "GetAllSoilProfiles", true);
        }
        /// <summary>
        /// Gets the latest  version for the specified id
        /// </summary>
        /// <param name="id">the id of the soil profile to retrieve</param>
        /// <returns>The latest soil profile version</returns>
        public SoilProfile GetSoilProfile(Guid id)
        {
            // The latest soil profile version.
            return RemotingBase.Instance.Proxy.ServiceRequest<SoilProfile>(
                delegate(IGalreTiaService proxy) { return proxy.GetSoilProfile(_clientid, id); },
                "GetSoilProfile", true);
        }
        /// <summary>
        /// Gets the specified soil profile version for the specified id
        /// </summary>
        /// <param name="id">the id of the soil profile to retrieve</param>
        /// <param name="version">The version of the soil profile to retrieve</param>
        /// <returns>The soil profile version</returns>
        public SoilProfile GetSoilProfile(Guid id, Int32 version)
        {
            // Shares the operation name "GetSoilProfile" with the latest-version overload.
            return RemotingBase.Instance.Proxy.ServiceRequest<SoilProfile>(
                delegate(IGalreTiaService proxy) { return proxy.GetOldSoilProfile(_clientid, id, version); },
                "GetSoilProfile", true);
        }
        /// <summary>
        /// Saves a new or existing soil profile
        /// </summary>
        /// <param name="s">The soil profile to save</param>
        public void SaveSoilProfile(SoilProfile s)
        {
            // The same call adds a new soil profile or updates an existing one.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveSoilProfile(_clientid, s); }
                , "SaveSoilProfile", true);   
        }
        /// <summary>
        /// Saves a list of new or existing saoil profiles
        /// </summary>
        /// <param name="s">The soil profiles to save</param>
        public void SaveSoilProfiles(List<SoilProfile> s)
        {
            // The whole list is sent in one request.
            RemotingBase.Instance.Proxy.ServiceRequest(
                delegate(IGalreTiaService proxy) { proxy.SaveSoilProfiles(_clientid, s); }
                , "SaveSoilProfiles", true);   
        }

        /// <summary>
        /// Gets the stored item sets from the database
        /// </summary>
        public List<ItemSet> GetSectionSets()
        {
            // Item sets are returned as stored; saving one replaces it instead of adding a
            // version.
            return RemotingBase.Instance.Proxy.ServiceRequest<List<ItemSet>>(
                delegate(IGalreTiaService proxy) { return proxy.GetSectionSets(_clientid); },
                "GetSectionSets", true);  
        }
    }
}
