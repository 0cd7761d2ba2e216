using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using GalreTia.MVVM;
using GalreTia.Gateway.Client.LoginRef;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// A message holds a sender, a receiver, a header naming its purpose and an ordered body of
    /// chapters. Every setter raises a property change so that bound views update.
    /// </summary>
    public class Message : Notifier, ICloneable
    {
        private Address _from;
        public Address From
        {
            get { return _from; }
            set { _from = value; OnPropertyChanged(); }
        }

        private Address _to;
        public Address To
        {
            get { return _to; }
            set { _to = value; OnPropertyChanged(); }
        }

        private Header _hdr;
        public Header Title
        {
            get { return _hdr; }
            set { _hdr = value; OnPropertyChanged(); }
        }

        public ObservableCollection<Chapter> Body { get; private set; }

        public Message()
        {
            Body = new ObservableCollection<Chapter>();
        }

        /// <summary>
        /// Builds the client view from the service message. Chapters keep the service body order,
        /// which TryGetDownloadRequests relies on by index.
        /// </summary>
        internal Message(GalreTia.Gateway.Client.LoginRef.Message msg)
            : this()
        {
            this.From = new Address(msg.From);
            this.To = new Address(msg.To);
            this.Title = Tools.Convert(msg.Header);
            foreach (BodyElement be in msg.Body)
            {
                this.Body.Add(new Chapter(be));
            }

        }

        /// <summary>
        /// Addresses and chapters are copied so that edits to the clone leave this message alone.
        /// The header is an enum and copies by value.
        /// </summary>
        public object Clone()
        {
            Message clone = new Message()
            {
                From = this.From.Clone() as Address,
                To = this.To.Clone() as Address,
                Title = this.Title,
            };
            foreach (Chapter chapter in this.Body)
            {
                clone.Body.Add(chapter.Clone() as Chapter);
            }
            return clone;
        }

        /// <summary>
        /// <para>Class describes who is sending/receiving the message.</para>
        /// <para>If the Address is the From Address, the UserName and ClientID are
        /// those of the sender.</para>
        /// <para>If the Address is the To Address, the ClientID is the destination
        /// address of the message. The UserName can be used in two ways:
        /// <list type="bullet">
        /// <item>Non-empty and not "@Me": The UserName is the NAME of the receiver.</item>
        /// <item>Empty or "@Me": The UserName is again the name of the CURRENTLY
        ///        LOGGED ON user that initiated the message, and the ClientID ignored.
        /// </item>
        /// </list>
        /// </para>
        /// </summary>
        public class Address : Notifier, ICloneable
        {
            private string _usr;
            public string UserName
            {
                get { return _usr; }
                set { _usr = value; OnPropertyChanged(); }
            }

            private Guid _id;
            public Guid ClientID
            {
                get { return _id; }
                set { _id = value; OnPropertyChanged(); }
            }

            private HostType _ht;
            public HostType HostType
            {
                get { return _ht; }
                set { _ht = value; OnPropertyChanged(); }
            }

            public Address()
            {

            }

            /// <summary>
            /// The service platform value is mapped to HostType through Tools.Convert.
            /// </summary>
            internal Address(LoginRef.Address a)
                : this()
            {
                this.UserName = a.UserName;
                this.ClientID = a.ClientID;
                this.HostType = Tools.Convert(a.SoftwarePlatform);
            }

            public object Clone()
            {
                return new Address()
                {
                    UserName = this.UserName,
                    ClientID = this.ClientID,
                    HostType = this.HostType,
                };
            }
        }

        /// <summary>
        /// <para>Describes the Action the message is asking of the Gateway or
        /// client, or the response type of the message.</para>
        /// <para>The client subscribes to the Gateway's Message Created Event to
        /// be notified of messages. Inspect the Message Title to determine if it
        /// should take action and how it should respond.</para>
        /// </summary>
        public enum Header
        {
            NotifyDatabaseChanged,
            /// <summary>
            /// TryGetDatabasePercentageLoaded only reads messages with this header.
            /// </summary>
            NotifyDatabaseIsChanging,
            /// <summary>
            /// TryGetDatabaseStatus only reads messages with this header.
            /// </summary>
            NotifyDatabaseStatusChanged,
            NotifyUserChanged,
            ExchangeRequest,
            ClientsChanged,
            ActiveDownloadsChanged,
            PendingDownloadsChanged,
            GatewaySettingsChanged,
            ConnectionStatusChanged,
        }

        /// <summary>
        /// A Message has a Body, which contains Chapters, which describe what action to take
        /// or extra information for actions the sender is requesting.
        /// </summary>
        public class Chapter : Notifier, ICloneable
        {
            private Category _cat;
            public Category Title
            {
                get { return _cat; }
                set { _cat = value; OnPropertyChanged(); }
            }
            
            /// <summary>
            /// Paragraph order is kept, because TryGetDownloadRequests pairs paragraphs across
            /// chapters by position.
            /// </summary>
            public ObservableCollection<IParagraph> Paragraphs { get; private set; }

            public Chapter()
            {
                Paragraphs = new ObservableCollection<IParagraph>();
            }

            /// <summary>
            /// Each key-value pair of the service element becomes one paragraph, in order.
            /// </summary>
            internal Chapter(BodyElement be)
                : this()
            {
                this.Title = Tools.Convert(be.Key);
                foreach (KeyValuePair kvp in be.Content)
                {
                    this.Paragraphs.Add(Tools.Convert(kvp));
                }
            }
            
            /// <summary>
            /// Paragraphs are cloned one by one through their own Clone, so how deep the copy goes
            /// depends on each paragraph's content type.
            /// </summary>
            public object Clone()
            {
                Chapter clone = new Chapter()
                {
                    Title = this.Title
                };
                foreach (IParagraph paragraph in this.Paragraphs)
                {
                    clone.Paragraphs.Add(paragraph.Clone() as IParagraph);
                }
                return clone;
            }

            /// <summary>
            /// Describes the action to take on reception of this message.
            /// </summary>
            public enum Category
            {
                ImportAction,
                ExportAction,
                ModelInformation,
                DatabaseChange,
                DatabaseIsChanging,
                DatabaseRestore,
                Other,
            }

            /// <summary>
            /// Untyped access to a paragraph, so one chapter can hold paragraphs of mixed content
            /// types.
            /// </summary>
            public interface IParagraph : INotifyPropertyChanged, ICloneable
            {
                ParagraphKey Key { get; set; }
                string OtherKey { get; set; }
                object Value { get; set; }
            }

            /// <summary>
            /// A keyed paragraph with content of type T. OtherKey names the entry when Key is
            /// Other.
            /// </summary>
            public class Paragraph<T> : Notifier, IParagraph
            {
                private ParagraphKey _key;
                public ParagraphKey Key
                {
                    get { return _key; }
                    set { _key = value; OnPropertyChanged(); }
                }

                private string _otherkey;
                public string OtherKey
                {
                    get { return _otherkey; }
                    set { _otherkey = value; OnPropertyChanged(); }
                }

                private T _c;
                public T Content
                {
                    get { return _c; }
                    set { _c = value; OnPropertyChanged(); }
                }

                /// <summary>
                /// The setter casts to T. A value of another type throws InvalidCastException, and
                /// null throws when T is a value type.
                /// </summary>
                object IParagraph.Value
                {
                    get { return this.Content; }
                    set { this.Content = (T)value; }
                }

                public object Clone()
                {
                    Paragraph<T> clone = new Paragraph<T>()
                    {
                        Key = this.Key,
                        OtherKey = this.OtherKey,
                    };
                    // Content of a type implementing ICloneable is cloned. Other content is copied
                    // as is, so reference-typed content ends up shared by both paragraphs.
                    if (GalreTia.MVVM.Tools.Types.ImplementsInterface(typeof(T), typeof(ICloneable)))
                    {
                        clone.Content = (T)(this.Content as ICloneable).Clone();
                    }
                    else if (GalreTia.MVVM.Tools.Types.IsGenericList(typeof(T)))
                    {
                        // Paragraphs holding a generic list can't be cloned, so cloning a message
                        // that contains one throws.
                        throw new NotImplementedException("Can't handle generic lists for paragraph content");
                    }
                    else
                    {
                        clone.Content = this.Content;
                    }
                    return clone;
                }
            }

            /// <summary>
            /// Key describes the type of the item the Value contains.
            /// </summary>
            public enum ParagraphKey
            {
                /// <summary>
                /// A unique ID of the Package being referred to
                /// </summary>
                PackageID,
                /// <summary>
                /// Who exported the object. Must be found in this gateway's servers
                /// </summary>
                UserID,
                /// <summary>
                /// unique ID for extracting a package in gateway
                /// </summary>
                TransferID,
                /// <summary>
                /// Holds a Guid. SetExportPlugin and SetImportPlugin overwrite the first one found
                /// in their chapter rather than adding another.
                /// </summary>
                PluginID,
                /// <summary>
                /// when True, import a downloaded file immediately.
                /// </summary>
                AutoStart,
                /// <summary>
                /// MaterialID and SectionID values are read back through ToString and parsed as a
                /// Guid, so their content must print as a Guid.
                /// </summary>
                MaterialID,
                SectionID,

                DatabaseStatus,
                /// <summary>
                /// Additional parameters for your plugins. 
                /// </summary>
                Other,
                /// <summary>
                /// Set by SetModelSourcePath, which removes any earlier ones before adding a single
                /// new one.
                /// </summary>
                SourcePath,
                
            }
        }
    }
}
