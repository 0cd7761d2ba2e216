/*
 * Typed client proxy through which the configuration tool calls a remote database service over a
 * WCF channel provided by ClientBase. Every public method passes its arguments unchanged to the
 * matching operation on base.Channel and returns that call's result or Task, with no checks,
 * caching or retries in between. The operations come in blocking and Task-returning pairs, grouped
 * by kind of catalogue item: a count, a paged list, a read by Guid, a read of a stated version, a
 * single write and a list write, each carrying user, password and fixedsaltpw strings. One pair
 * reads and writes gateway Settings without those strings, and one reads database changes from a
 * given id. All calls on an instance share its single channel, so a communication fault there
 * affects every later call until a new client is created.
 */
namespace GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef
{
    /// <summary>
    /// The class is both a ClientBase and an IDatabaseService, so code written against the
    /// interface can take this proxy or any other implementation. DebuggerStepThrough makes the
    /// debugger step over these one-line forwarders; to stop in one, set a breakpoint inside it.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DatabaseServiceClient : System.ServiceModel.ClientBase<IDatabaseService>, IDatabaseService
    {

        /// <summary>
        /// Takes binding and address from the application configuration. ClientBase looks for the
        /// endpoint configured for the IDatabaseService contract and throws
        /// InvalidOperationException when there is none, or more than one without a name to choose
        /// between them.
        /// </summary>
        public DatabaseServiceClient()
        {
        }

        /// <summary>
        /// Chooses the configured endpoint whose name matches endpointConfigurationName, which
        /// avoids the ambiguity the parameterless form hits when several endpoints for this
        /// contract are configured.
        /// </summary>
        public DatabaseServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        /// <summary>
        /// Binding settings still come from the named configuration entry, while remoteAddress
        /// replaces its address; the string is turned into an EndpointAddress, so it must be a
        /// well-formed absolute URI or construction fails.
        /// </summary>
        public DatabaseServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Same as the string form, but takes a ready EndpointAddress, which can also carry an
        /// identity or headers that a plain URI string cannot.
        /// </summary>
        public DatabaseServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Needs no configuration file at all: the caller supplies both the binding and the
        /// address, which suits tests or addresses picked at run time.
        /// </summary>
        public DatabaseServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Unlike every other operation here, this pair and its Set counterpart take no user,
        /// password or fixedsaltpw arguments.
        /// </summary>
        public Settings GetGatewayServerSettings()
        {
            // The first read of Channel creates and opens the channel; the call then blocks until
            // the reply arrives, and a reply that takes longer than the binding's send timeout
            // surfaces as a TimeoutException.
            return base.Channel.GetGatewayServerSettings();
        }

        public System.Threading.Tasks.Task<Settings> GetGatewayServerSettingsAsync()
        {
            // The Task completes when the reply arrives; a fault or communication error is raised
            // when the Task is awaited, not when this method returns, so an un-awaited Task hides
            // the failure.
            return base.Channel.GetGatewayServerSettingsAsync();
        }

        /// <summary>
        /// The Settings object is serialized into the request at the moment of the call, so changes
        /// made to it locally afterwards reach the service only through another call.
        /// </summary>
        public void SetGatewayServerSettings(Settings sett)
        {
            base.Channel.SetGatewayServerSettings(sett);
        }

        public System.Threading.Tasks.Task SetGatewayServerSettingsAsync(Settings sett)
        {
            return base.Channel.SetGatewayServerSettingsAsync(sett);
        }

        /// <summary>
        /// lastSyncedId is passed as given; how it limits the returned changes is decided by the
        /// service. A caller that syncs repeatedly has to keep the id it resumes from itself, since
        /// the proxy holds no sync state between calls.
        /// </summary>
        public System.Collections.Generic.List<DatabaseChange> GetDatabaseChanges(string lastSyncedId, string user, string password, string fixedSaltPassword)
        {
            return base.Channel.GetDatabaseChanges(lastSyncedId, user, password, fixedSaltPassword);
        }

        /// <summary>
        /// Same request as GetDatabaseChanges; the list is available only once the Task finishes,
        /// and errors surface when it is awaited.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<DatabaseChange>> GetDatabaseChangesAsync(string lastSyncedId, string user, string password, string fixedSaltPassword)
        {
            return base.Channel.GetDatabaseChangesAsync(lastSyncedId, user, password, fixedSaltPassword);
        }

        /// <summary>
        /// Each catalogue kind has this count-then-page pattern: the count lets a caller work out
        /// how many pages to ask for. For example, 45 materials with pagesize 20 need three pages
        /// holding 20, 20 and 5 items.
        /// </summary>
        public int GetNumberOfMaterials(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfMaterials(user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<int> GetNumberOfMaterialsAsync(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfMaterialsAsync(user, password, fixedsaltpw);
        }

        /// <summary>
        /// pagenumber and pagesize are not checked here; zero, negative or out-of-range values
        /// reach the service unchanged, and whether the first page is numbered zero or one is fixed
        /// by the service, not by this client.
        /// </summary>
        public System.Collections.Generic.List<Material> GetMaterials(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetMaterials(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Paging through the Task form still sends one request per page; awaiting each in turn
        /// keeps pages in order, while starting several at once shares the same channel.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Material>> GetMaterialsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetMaterialsAsync(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads one material by its Guid; what comes back for an id the service does not know is
        /// decided by the service, as this method adds no handling of its own.
        /// </summary>
        public Material GetMaterial(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetMaterial(id, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<Material> GetMaterialAsync(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetMaterialAsync(id, user, password, fixedsaltpw);
        }

        /// <summary>
        /// The version number is forwarded unchanged alongside the id, so the same Guid can be read
        /// at several versions through separate calls.
        /// </summary>
        public Material GetOldMaterial(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldMaterial(id, version, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<Material> GetOldMaterialAsync(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldMaterialAsync(id, version, user, password, fixedsaltpw);
        }

        /// <summary>
        /// A single write; with the blocking form the caller waits until the operation completes or
        /// fails, and a FaultException sent by the service reaches the caller here.
        /// </summary>
        public void SetMaterial(Material mat, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetMaterial(mat, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetMaterialAsync(Material mat, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetMaterialAsync(mat, user, password, fixedsaltpw);
        }

        /// <summary>
        /// The whole list goes in one request message, so the practical size limit is set by the
        /// message-size quotas of the bindings at both ends, not by anything in this method.
        /// </summary>
        public void SetMaterials(System.Collections.Generic.List<Material> materials, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetMaterials(materials, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Same list write as SetMaterials; the list should not be changed by the caller until the
        /// returned Task has finished, because it is read while the request is being built.
        /// </summary>
        public System.Threading.Tasks.Task SetMaterialsAsync(System.Collections.Generic.List<Material> materials, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetMaterialsAsync(materials, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Material sets use the same ItemSet type as section sets, so the method called, not the
        /// object, decides which group of sets is read.
        /// </summary>
        public System.Collections.Generic.List<ItemSet> GetMaterialSets(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetMaterialSets(user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ItemSet>> GetMaterialSetsAsync(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetMaterialSetsAsync(user, password, fixedsaltpw);
        }

        /// <summary>
        /// Passing an ItemSet here writes it as a material set; the identical object passed to
        /// SetSectionSet would go to the section sets, since nothing in ItemSet itself is checked
        /// by the proxy.
        /// </summary>
        public void SetMaterialSet(ItemSet set, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetMaterialSet(set, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetMaterialSetAsync(ItemSet set, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetMaterialSetAsync(set, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Parametric sections follow the same six-operation pattern as materials, each operation
        /// in blocking and Task form, with the credentials passed on every call.
        /// </summary>
        public int GetNumberOfParametricSections(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfParametricSections(user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<int> GetNumberOfParametricSectionsAsync(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfParametricSectionsAsync(user, password, fixedsaltpw);
        }

        /// <summary>
        /// Pages are requested independently; items added or removed between page requests can
        /// shift later pages, because the proxy holds no snapshot across calls.
        /// </summary>
        public System.Collections.Generic.List<ParametricSection> GetParametricSections(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetParametricSections(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ParametricSection>> GetParametricSectionsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetParametricSectionsAsync(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Single read by Guid for a parametric section; the result is a fresh deserialized object,
        /// so editing it changes nothing remotely until it is written back with
        /// SetParametricSection.
        /// </summary>
        public ParametricSection GetParametricSection(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetParametricSection(id, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<ParametricSection> GetParametricSectionAsync(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetParametricSectionAsync(id, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads a parametric section at a given version; id and version go out together as
        /// separate arguments of one request.
        /// </summary>
        public ParametricSection GetOldParametricSection(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldParametricSection(id, version, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<ParametricSection> GetOldParametricSectionAsync(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldParametricSectionAsync(id, version, user, password, fixedsaltpw);
        }

        /// <summary>
        /// The three credential strings are ordinary operation arguments, so they are part of each
        /// request message rather than being set once on the client's credentials.
        /// </summary>
        public void SetParametricSection(ParametricSection section, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetParametricSection(section, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetParametricSectionAsync(ParametricSection section, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetParametricSectionAsync(section, user, password, fixedsaltpw);
        }

        /// <summary>
        /// List form of SetParametricSection, sending every section in a single request instead of
        /// one request per section.
        /// </summary>
        public void SetParametricSections(System.Collections.Generic.List<ParametricSection> sections, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetParametricSections(sections, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetParametricSectionsAsync(System.Collections.Generic.List<ParametricSection> sections, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetParametricSectionsAsync(sections, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Custom sections repeat the count, page, read, versioned read and write operations seen
        /// for the other kinds, all routed through the same channel.
        /// </summary>
        public int GetNumberOfCustomSections(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfCustomSections(user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<int> GetNumberOfCustomSectionsAsync(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfCustomSectionsAsync(user, password, fixedsaltpw);
        }

        /// <summary>
        /// Same paging contract as the other Get list methods: arguments pass through unchanged and
        /// the page size is whatever the service applies to pagesize.
        /// </summary>
        public System.Collections.Generic.List<CustomSection> GetCustomSections(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetCustomSections(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<CustomSection>> GetCustomSectionsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetCustomSectionsAsync(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads the current custom section for the Guid; GetOldCustomSection is the variant that
        /// names a version.
        /// </summary>
        public CustomSection GetCustomSection(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetCustomSection(id, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<CustomSection> GetCustomSectionAsync(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetCustomSectionAsync(id, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Versioned read for custom sections; the version number is not validated on the client
        /// side.
        /// </summary>
        public CustomSection GetOldCustomSection(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldCustomSection(id, version, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<CustomSection> GetOldCustomSectionAsync(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldCustomSectionAsync(id, version, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Writes one custom section; a communication error here, as opposed to a service fault,
        /// leaves the shared channel faulted, and every later call on this instance then fails
        /// until it is replaced.
        /// </summary>
        public void SetCustomSection(CustomSection section, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetCustomSection(section, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetCustomSectionAsync(CustomSection section, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetCustomSectionAsync(section, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Sends all custom sections in one message; the blocking form waits for the whole batch.
        /// </summary>
        public void SetCustomSections(System.Collections.Generic.List<CustomSection> sections, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetCustomSections(sections, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetCustomSectionsAsync(System.Collections.Generic.List<CustomSection> sections, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetCustomSectionsAsync(sections, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Variable sections use the same pattern of operations; the count returned is an int
        /// computed by the service.
        /// </summary>
        public int GetNumberOfVariableSections(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfVariableSections(user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<int> GetNumberOfVariableSectionsAsync(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfVariableSectionsAsync(user, password, fixedsaltpw);
        }

        /// <summary>
        /// Returns one page of variable sections as a List built from the reply.
        /// </summary>
        public System.Collections.Generic.List<VariableSection> GetVariableSections(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetVariableSections(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<VariableSection>> GetVariableSectionsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetVariableSectionsAsync(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Read by Guid for a variable section, forwarded with the credentials.
        /// </summary>
        public VariableSection GetVariableSection(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetVariableSection(id, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<VariableSection> GetVariableSectionAsync(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetVariableSectionAsync(id, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads a variable section at the stated version, passing id, version and credentials as
        /// given.
        /// </summary>
        public VariableSection GetOldVariableSection(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldVariableSection(id, version, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<VariableSection> GetOldVariableSectionAsync(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldVariableSectionAsync(id, version, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Single variable section write; the section is serialized at call time.
        /// </summary>
        public void SetVariableSection(VariableSection section, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetVariableSection(section, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetVariableSectionAsync(VariableSection section, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetVariableSectionAsync(section, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Batch write of variable sections in one request message.
        /// </summary>
        public void SetVariableSections(System.Collections.Generic.List<VariableSection> sections, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetVariableSections(sections, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetVariableSectionsAsync(System.Collections.Generic.List<VariableSection> sections, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetVariableSectionsAsync(sections, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Returns section sets as ItemSet objects, the same type GetMaterialSets returns.
        /// </summary>
        public System.Collections.Generic.List<ItemSet> GetSectionSets(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetSectionSets(user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ItemSet>> GetSectionSetsAsync(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetSectionSetsAsync(user, password, fixedsaltpw);
        }

        /// <summary>
        /// Writes an ItemSet into the section sets.
        /// </summary>
        public void SetSectionSet(ItemSet set, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetSectionSet(set, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetSectionSetAsync(ItemSet set, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetSectionSetAsync(set, user, password, fixedsaltpw);
        }

        /// <summary>
        /// DeleteSectionSet is the only delete operation in this client; every other kind of item
        /// here can only be read or written.
        /// </summary>
        public void DeleteSectionSet(System.Guid id, string user, string password, string fixedsaltpw)
        {
            base.Channel.DeleteSectionSet(id, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Task form of the delete; a failure is seen only when the Task is awaited.
        /// </summary>
        public System.Threading.Tasks.Task DeleteSectionSetAsync(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.DeleteSectionSetAsync(id, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Plate sections follow the same count-then-page pattern; with 7 plates and pagesize 3, a
        /// caller needs three pages of 3, 3 and 1.
        /// </summary>
        public int GetNumberOfPlateSections(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfPlateSections(user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<int> GetNumberOfPlateSectionsAsync(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfPlateSectionsAsync(user, password, fixedsaltpw);
        }

        /// <summary>
        /// One page of plate sections per call, with page arguments forwarded unchanged.
        /// </summary>
        public System.Collections.Generic.List<PlateSection> GetPlateSections(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetPlateSections(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<PlateSection>> GetPlateSectionsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetPlateSectionsAsync(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads one plate section by Guid.
        /// </summary>
        public PlateSection GetPlateSection(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetPlateSection(id, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<PlateSection> GetPlateSectionAsync(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetPlateSectionAsync(id, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads a plate section at a given version.
        /// </summary>
        public PlateSection GetOldPlateSection(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldPlateSection(id, version, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<PlateSection> GetOldPlateSectionAsync(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldPlateSectionAsync(id, version, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Writes one plate section.
        /// </summary>
        public void SetPlateSection(PlateSection section, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetPlateSection(section, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetPlateSectionAsync(PlateSection section, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetPlateSectionAsync(section, user, password, fixedsaltpw);
        }

        /// <summary>
        /// The list parameter holds all plate sections to write and is sent in one request.
        /// </summary>
        public void SetPlateSections(System.Collections.Generic.List<PlateSection> section, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetPlateSections(section, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetPlateSectionsAsync(System.Collections.Generic.List<PlateSection> section, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetPlateSectionsAsync(section, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Anchor bolts have their own count, separate from ordinary bolts counted by
        /// GetNumberOfBolts.
        /// </summary>
        public int GetNumberOfAnchorBolts(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfAnchorBolts(user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<int> GetNumberOfAnchorBoltsAsync(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfAnchorBoltsAsync(user, password, fixedsaltpw);
        }

        /// <summary>
        /// Pages of anchor bolts; pagenumber and pagesize are not checked before sending.
        /// </summary>
        public System.Collections.Generic.List<AnchorBolt> GetAnchorBolts(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetAnchorBolts(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<AnchorBolt>> GetAnchorBoltsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetAnchorBoltsAsync(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads one anchor bolt by Guid.
        /// </summary>
        public AnchorBolt GetAnchorBolt(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetAnchorBolt(id, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<AnchorBolt> GetAnchorBoltAsync(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetAnchorBoltAsync(id, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Versioned read of an anchor bolt.
        /// </summary>
        public AnchorBolt GetOldAnchorBolt(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldAnchorBolt(id, version, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<AnchorBolt> GetOldAnchorBoltAsync(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldAnchorBoltAsync(id, version, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Writes one anchor bolt.
        /// </summary>
        public void SetAnchorBolt(AnchorBolt bolt, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetAnchorBolt(bolt, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetAnchorBoltAsync(AnchorBolt bolt, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetAnchorBoltAsync(bolt, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Sends a list of anchor bolts in one request.
        /// </summary>
        public void SetAnchorBolts(System.Collections.Generic.List<AnchorBolt> bolts, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetAnchorBolts(bolts, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetAnchorBoltsAsync(System.Collections.Generic.List<AnchorBolt> bolts, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetAnchorBoltsAsync(bolts, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Count of ordinary bolts, used the same way as the other counts to plan paging.
        /// </summary>
        public int GetNumberOfBolts(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfBolts(user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<int> GetNumberOfBoltsAsync(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfBoltsAsync(user, password, fixedsaltpw);
        }

        /// <summary>
        /// One page of bolts per request.
        /// </summary>
        public System.Collections.Generic.List<Bolt> GetBolts(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetBolts(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Bolt>> GetBoltsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetBoltsAsync(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads one bolt by Guid.
        /// </summary>
        public Bolt GetBolt(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetBolt(id, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<Bolt> GetBoltAsync(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetBoltAsync(id, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads a bolt at the stated version.
        /// </summary>
        public Bolt GetOldBolt(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldBolt(id, version, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<Bolt> GetOldBoltAsync(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldBoltAsync(id, version, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Writes one bolt; the blocking form returns once the operation finishes.
        /// </summary>
        public void SetBolt(Bolt bolt, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetBolt(bolt, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetBoltAsync(Bolt bolt, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetBoltAsync(bolt, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Batch write of bolts in a single message.
        /// </summary>
        public void SetBolts(System.Collections.Generic.List<Bolt> bolts, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetBolts(bolts, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetBoltsAsync(System.Collections.Generic.List<Bolt> bolts, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetBoltsAsync(bolts, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Count of nuts; like every count here it needs the credential strings.
        /// </summary>
        public int GetNumberOfNuts(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfNuts(user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<int> GetNumberOfNutsAsync(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfNutsAsync(user, password, fixedsaltpw);
        }

        /// <summary>
        /// One page of nuts per request.
        /// </summary>
        public System.Collections.Generic.List<Nut> GetNuts(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNuts(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Nut>> GetNutsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNutsAsync(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads one nut by Guid.
        /// </summary>
        public Nut GetNut(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNut(id, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<Nut> GetNutAsync(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNutAsync(id, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Versioned read of a nut.
        /// </summary>
        public Nut GetOldNut(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldNut(id, version, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<Nut> GetOldNutAsync(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldNutAsync(id, version, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Writes one nut.
        /// </summary>
        public void SetNut(Nut nut, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetNut(nut, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetNutAsync(Nut nut, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetNutAsync(nut, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Sends a list of nuts in one request.
        /// </summary>
        public void SetNuts(System.Collections.Generic.List<Nut> nuts, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetNuts(nuts, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetNutsAsync(System.Collections.Generic.List<Nut> nuts, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetNutsAsync(nuts, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Count of washers, for planning pages of GetWashers.
        /// </summary>
        public int GetNumberOfWashers(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfWashers(user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<int> GetNumberOfWashersAsync(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfWashersAsync(user, password, fixedsaltpw);
        }

        /// <summary>
        /// One page of washers per request.
        /// </summary>
        public System.Collections.Generic.List<Washer> GetWashers(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetWashers(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Washer>> GetWashersAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetWashersAsync(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads one washer by Guid.
        /// </summary>
        public Washer GetWasher(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetWasher(id, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<Washer> GetWasherAsync(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetWasherAsync(id, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads a washer at the stated version.
        /// </summary>
        public Washer GetOldWasher(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldWasher(id, version, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<Washer> GetOldWasherAsync(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldWasherAsync(id, version, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Writes one washer.
        /// </summary>
        public void SetWasher(Washer washer, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetWasher(washer, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetWasherAsync(Washer washer, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetWasherAsync(washer, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Batch write of washers in one message.
        /// </summary>
        public void SetWashers(System.Collections.Generic.List<Washer> washers, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetWashers(washers, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetWashersAsync(System.Collections.Generic.List<Washer> washers, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetWashersAsync(washers, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Soil profiles are the last kind of item handled here and use the same count, page, read,
        /// versioned read and write operations.
        /// </summary>
        public int GetNumberOfSoilProfiles(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfSoilProfiles(user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<int> GetNumberOfSoilProfilesAsync(string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetNumberOfSoilProfilesAsync(user, password, fixedsaltpw);
        }

        /// <summary>
        /// One page of soil profiles, with the page arguments passed through unchanged.
        /// </summary>
        public System.Collections.Generic.List<SoilProfile> GetSoilProfiles(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetSoilProfiles(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<SoilProfile>> GetSoilProfilesAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetSoilProfilesAsync(pagenumber, pagesize, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads the current soil profile for a Guid.
        /// </summary>
        public SoilProfile GetSoilProfile(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetSoilProfile(id, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<SoilProfile> GetSoilProfileAsync(System.Guid id, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetSoilProfileAsync(id, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Reads a soil profile at a given version.
        /// </summary>
        public SoilProfile GetOldSoilProfile(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldSoilProfile(id, version, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task<SoilProfile> GetOldSoilProfileAsync(System.Guid id, int version, string user, string password, string fixedsaltpw)
        {
            return base.Channel.GetOldSoilProfileAsync(id, version, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Writes one soil profile, serialized at the moment of the call.
        /// </summary>
        public void SetSoilProfile(SoilProfile profile, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetSoilProfile(profile, user, password, fixedsaltpw);
        }

        public System.Threading.Tasks.Task SetSoilProfileAsync(SoilProfile profile, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetSoilProfileAsync(profile, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Sends all soil profiles in one request; as with the other list writes, its size is
        /// bounded by the bindings' message quotas.
        /// </summary>
        public void SetSoilProfiles(System.Collections.Generic.List<SoilProfile> profiles, string user, string password, string fixedsaltpw)
        {
            base.Channel.SetSoilProfiles(profiles, user, password, fixedsaltpw);
        }

        /// <summary>
        /// Task form of the soil profile list write; like all Task methods here it shares the
        /// instance's single channel with every other call.
        /// </summary>
        public System.Threading.Tasks.Task SetSoilProfilesAsync(System.Collections.Generic.List<SoilProfile> profiles, string user, string password, string fixedsaltpw)
        {
            return base.Channel.SetSoilProfilesAsync(profiles, user, password, fixedsaltpw);
        }
    }
}
