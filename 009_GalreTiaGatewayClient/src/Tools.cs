/*
 * Translates values between the client's own types (Team.MemberRole, HostType, Message with its
 * chapters and paragraphs) and two other type families, LoginRef and XRef, as extension methods.
 * Each enum mapping is a switch that pairs members case by case and throws NotImplementedException
 * for any value it has no case for. Inbound methods turn LoginRef values into client types, and
 * outbound methods turn client types into LoginRef.Platform or XRef types. The XRef Message
 * conversion works downward through the others: it converts the two addresses and the header, then
 * each chapter, and each chapter converts its own paragraphs, so one call flattens a whole Message
 * into XRef arrays.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// The class is public, but every converter is internal, so only code in the same assembly can
    /// call these extensions.
    /// </summary>
    public static class Tools
    {

        #region Internal Converters: LoginRef.XXX -> XXX

        /// <summary>
        /// Maps the three member roles by matching name; any other value, such as an integer cast
        /// to the enum, falls to the default case.
        /// </summary>
        internal static Team.MemberRole Convert(this LoginRef.MemberRole r) 
        {
            switch (r)
            {
                case LoginRef.MemberRole.Administrator: return Team.MemberRole.Administrator;
                case LoginRef.MemberRole.Contributor: return Team.MemberRole.Contributor;
                case LoginRef.MemberRole.Subscriber: return Team.MemberRole.Subscriber;
                // Throwing here turns an unmapped role into an immediate failure instead of a
                // guessed role.
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Covers nine platform values, and every name except one is kept on the HostType side.
        /// </summary>
        internal static HostType Convert(this LoginRef.Platform p) 
        {
            switch (p)
            {
                // Agent is the only platform whose name changes; ConvertLoginRef maps BIMExpert
                // back to Agent, so these nine values round-trip.
                case LoginRef.Platform.Agent: return HostType.BIMExpert;
                case LoginRef.Platform.Diamonds: return HostType.Diamonds;
                case LoginRef.Platform.PowerConnect: return HostType.PowerConnect;
                case LoginRef.Platform.SectionUtility: return HostType.SectionUtility;
                case LoginRef.Platform.GatewayServer: return HostType.GatewayServer;
                case LoginRef.Platform.RemotePlugin: return HostType.RemotePlugin;
                case LoginRef.Platform.Gateway: return HostType.Gateway;
                case LoginRef.Platform.All: return HostType.All;
                case LoginRef.Platform.Unknown: return HostType.Unknown;
                default: throw new NotImplementedException();
            }
        }

        #endregion

        #region Internal Converters: XXX -> LoginRef.XXX

        /// <summary>
        /// Inverse of the LoginRef.Platform conversion, with the same nine cases.
        /// </summary>
        internal static LoginRef.Platform ConvertLoginRef(this HostType ht)
        {
            switch (ht)
            {
                case HostType.Unknown: return LoginRef.Platform.Unknown;
                case HostType.BIMExpert: return LoginRef.Platform.Agent;
                case HostType.Diamonds: return LoginRef.Platform.Diamonds;
                case HostType.PowerConnect: return LoginRef.Platform.PowerConnect;
                case HostType.SectionUtility: return LoginRef.Platform.SectionUtility;
                case HostType.Gateway: return LoginRef.Platform.Gateway;
                case HostType.GatewayServer: return LoginRef.Platform.GatewayServer;
                case HostType.RemotePlugin: return LoginRef.Platform.RemotePlugin;
                case HostType.All: return LoginRef.Platform.All;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Same nine-way mapping as ConvertLoginRef, but into XRef.Platform; the Address conversion
        /// below uses it for the sender and recipient host types.
        /// </summary>
        internal static XRef.Platform ConvertXRef(this HostType ht)
        {
            switch (ht)
            {
                case HostType.Unknown: return XRef.Platform.Unknown;
                case HostType.BIMExpert: return XRef.Platform.Agent;
                case HostType.Diamonds: return XRef.Platform.Diamonds;
                case HostType.PowerConnect: return XRef.Platform.PowerConnect;
                case HostType.SectionUtility: return XRef.Platform.SectionUtility;
                case HostType.Gateway: return XRef.Platform.Gateway;
                case HostType.GatewayServer: return XRef.Platform.GatewayServer;
                case HostType.RemotePlugin: return XRef.Platform.RemotePlugin;
                case HostType.All: return XRef.Platform.All;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Inbound header mapping with ten cases, each to the client header of the same name.
        /// </summary>
        internal static Message.Header Convert(this LoginRef.MessageHeader hr)
        {
            switch (hr)
            {
                case LoginRef.MessageHeader.NotifyDatabaseChanged: return Message.Header.NotifyDatabaseChanged;
                case LoginRef.MessageHeader.NotifyDatabaseIsChanging: return Message.Header.NotifyDatabaseIsChanging;
                case LoginRef.MessageHeader.NotifyUserChanged: return Message.Header.NotifyUserChanged;
                case LoginRef.MessageHeader.NotifyDatabaseStatusChanged: return Message.Header.NotifyDatabaseStatusChanged;
                case LoginRef.MessageHeader.ExchangeRequest: return Message.Header.ExchangeRequest;
                case LoginRef.MessageHeader.ClientsChanged: return Message.Header.ClientsChanged;
                case LoginRef.MessageHeader.ActiveDownloadsChanged: return Message.Header.ActiveDownloadsChanged;
                case LoginRef.MessageHeader.PendingDownloadsChanged: return Message.Header.PendingDownloadsChanged;
                case LoginRef.MessageHeader.GatewaySettingsChanged: return Message.Header.GatewaySettingsChanged;
                case LoginRef.MessageHeader.ConnectionStatusChanged: return Message.Header.ConnectionStatusChanged;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Has eight cases; NotifyDatabaseIsChanging and NotifyDatabaseStatusChanged have none here
        /// and reach the default, so a Message titled with either throws when converted to XRef.
        /// </summary>
        internal static XRef.MessageHeader ConvertXRef(this Message.Header hr)
        {
            switch (hr)
            {
                case Message.Header.NotifyDatabaseChanged: return XRef.MessageHeader.NotifyDatabaseChanged;
                case Message.Header.NotifyUserChanged: return XRef.MessageHeader.NotifyUserChanged;
                case Message.Header.ExchangeRequest: return XRef.MessageHeader.ExchangeRequest;
                case Message.Header.ClientsChanged: return XRef.MessageHeader.ClientsChanged;
                case Message.Header.ActiveDownloadsChanged: return XRef.MessageHeader.ActiveDownloadsChanged;
                case Message.Header.PendingDownloadsChanged: return XRef.MessageHeader.PendingDownloadsChanged;
                case Message.Header.GatewaySettingsChanged: return XRef.MessageHeader.GatewaySettingsChanged;
                case Message.Header.ConnectionStatusChanged: return XRef.MessageHeader.ConnectionStatusChanged;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Inbound category mapping with seven cases, each to the chapter category of the same
        /// name.
        /// </summary>
        internal static Message.Chapter.Category Convert(this LoginRef.Category c)
        {
            switch (c)
            {
                case LoginRef.Category.ImportAction: return Message.Chapter.Category.ImportAction;
                case LoginRef.Category.ExportAction: return Message.Chapter.Category.ExportAction;
                case LoginRef.Category.ModelInformation: return Message.Chapter.Category.ModelInformation;
                case LoginRef.Category.DatabaseChange: return Message.Chapter.Category.DatabaseChange;
                case LoginRef.Category.DatabaseIsChanging: return Message.Chapter.Category.DatabaseIsChanging;
                case LoginRef.Category.DatabaseRestore: return Message.Chapter.Category.DatabaseRestore;
                case LoginRef.Category.Other: return Message.Chapter.Category.Other;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Has six cases; DatabaseIsChanging has none here, so a chapter with that title throws
        /// during the chapter conversion.
        /// </summary>
        internal static XRef.Category ConvertXRef(this Message.Chapter.Category c)
        {
            switch (c)
            {
                case Message.Chapter.Category.ImportAction: return XRef.Category.ImportAction;
                case Message.Chapter.Category.ExportAction: return XRef.Category.ExportAction;
                case Message.Chapter.Category.ModelInformation: return XRef.Category.ModelInformation;
                case Message.Chapter.Category.DatabaseChange: return XRef.Category.DatabaseChange;
                case Message.Chapter.Category.DatabaseRestore: return XRef.Category.DatabaseRestore;
                case Message.Chapter.Category.Other: return XRef.Category.Other;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Inbound key mapping with ten cases, each to the paragraph key of the same name.
        /// </summary>
        internal static Message.Chapter.ParagraphKey Convert(this LoginRef.ElementKey k)
        {
            switch (k)
            {
                case LoginRef.ElementKey.PackageID: return Message.Chapter.ParagraphKey.PackageID;
                case LoginRef.ElementKey.UserID: return Message.Chapter.ParagraphKey.UserID;
                case LoginRef.ElementKey.TransferID: return Message.Chapter.ParagraphKey.TransferID;
                case LoginRef.ElementKey.PluginID: return Message.Chapter.ParagraphKey.PluginID;
                case LoginRef.ElementKey.AutoStart: return Message.Chapter.ParagraphKey.AutoStart;
                case LoginRef.ElementKey.MaterialID: return Message.Chapter.ParagraphKey.MaterialID;
                case LoginRef.ElementKey.SectionID: return Message.Chapter.ParagraphKey.SectionID;
                case LoginRef.ElementKey.DatabaseStatus: return Message.Chapter.ParagraphKey.DatabaseStatus;
                case LoginRef.ElementKey.Other: return Message.Chapter.ParagraphKey.Other;
                case LoginRef.ElementKey.SourcePath: return Message.Chapter.ParagraphKey.SourcePath;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Has nine cases; DatabaseStatus has none here, so a paragraph with that key throws when
        /// its chapter is converted.
        /// </summary>
        internal static XRef.ElementKey ConvertXRef(this Message.Chapter.ParagraphKey k)
        {
            switch (k)
            {
                case Message.Chapter.ParagraphKey.PackageID: return XRef.ElementKey.PackageID;
                case Message.Chapter.ParagraphKey.UserID: return XRef.ElementKey.UserID;
                case Message.Chapter.ParagraphKey.TransferID: return XRef.ElementKey.TransferID;
                case Message.Chapter.ParagraphKey.PluginID: return XRef.ElementKey.PluginID;
                case Message.Chapter.ParagraphKey.AutoStart: return XRef.ElementKey.AutoStart;
                case Message.Chapter.ParagraphKey.MaterialID: return XRef.ElementKey.MaterialID;
                case Message.Chapter.ParagraphKey.SectionID: return XRef.ElementKey.SectionID;
                case Message.Chapter.ParagraphKey.Other: return XRef.ElementKey.Other;
                case Message.Chapter.ParagraphKey.SourcePath: return XRef.ElementKey.SourcePath;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Builds a Paragraph&lt;T&gt; whose T is the runtime type of the incoming value; for
        /// example, a boxed int gives Paragraph&lt;int&gt;. A null Value fails at GetType before
        /// any paragraph is created.
        /// </summary>
        internal static Message.Chapter.IParagraph Convert(this LoginRef.KeyValuePair kvp)
        {
            // use reflection to create the paragraph for the value's runtime type
            Type genericParagraph = typeof(Message.Chapter.Paragraph<>);
            Type p1 = genericParagraph.MakeGenericType(new Type[] { kvp.Value.GetType() });
            // Activator.CreateInstance needs an accessible parameterless constructor on the closed
            // generic type, and the cast needs Paragraph<T> to implement IParagraph.
            Message.Chapter.IParagraph paragraph = (Message.Chapter.IParagraph)Activator.CreateInstance(p1);

            // p stays null only when the created instance is null, so the caller gets either a
            // filled paragraph or null.
            Message.Chapter.IParagraph p = null;
            if (paragraph != null)
            {
                // This resolves to the ElementKey overload above, so an unmapped key throws here
                // after the paragraph object has been made.
                paragraph.Key = Convert(kvp.Key);
                paragraph.OtherKey = kvp.AlternativeKey;
                // The value is set through the interface; because T was taken from this same
                // value, its runtime type matches the paragraph's type argument.
                paragraph.Value = kvp.Value;
                p = paragraph;
            }
            return p;
        }

        #endregion

        #region Internal Converters: XXX -> XRef.XXX

        /// <summary>
        /// Copies the client ID and user name as they are and converts only the host type; a null
        /// address throws on the first member access.
        /// </summary>
        internal static XRef.Address ConvertXRef(this Message.Address a)
        {
            XRef.Address addr = new XRef.Address();
            addr.ClientID = a.ClientID;
            addr.SoftwarePlatform = a.HostType.ConvertXRef();
            addr.UserName = a.UserName;
            return addr;
        }

        /// <summary>
        /// Only the key is converted, and it can throw for keys without an XRef case; the
        /// alternative key and the value pass through unchanged.
        /// </summary>
        internal static XRef.KeyValuePair ConvertXRef(this Message.Chapter.IParagraph p)
        {
            XRef.KeyValuePair kvp = new XRef.KeyValuePair();
            kvp.Key = p.Key.ConvertXRef();
            kvp.AlternativeKey = p.OtherKey;
            kvp.Value = p.Value;
            return kvp;
        }

        /// <summary>
        /// The chapter title, which is a category, becomes the element key, and the paragraphs
        /// become the element content.
        /// </summary>
        internal static XRef.BodyElement ConvertXRef(this Message.Chapter ch)
        {
            XRef.BodyElement bodyElem = new XRef.BodyElement();
            bodyElem.Key = ch.Title.ConvertXRef();
            // The array is sized to the paragraph count, so count and order are kept; for example,
            // three paragraphs give Content[0] to Content[2] from Paragraphs[0] to Paragraphs[2],
            // and an empty chapter gives an empty array, not null.
            bodyElem.Content = new XRef.KeyValuePair[ch.Paragraphs.Count];
            for (int i = 0; i < ch.Paragraphs.Count; i++)
            {
                bodyElem.Content[i] = ch.Paragraphs[i].ConvertXRef();
            }
            return bodyElem;
        }

        /// <summary>
        /// Converts From, To, Header and then Body; an exception at any step ends the call, so no
        /// partly built XRef message is returned.
        /// </summary>
        internal static XRef.Message ConvertXRef(this Message msg)
        {
            XRef.Message xmsg = new XRef.Message();
            xmsg.From = msg.From.ConvertXRef();
            xmsg.To = msg.To.ConvertXRef();
            xmsg.Header = msg.Title.ConvertXRef();
            // Body has one element per chapter in the same order, and a message with no chapters
            // gets an empty array.
            xmsg.Body = new XRef.BodyElement[msg.Body.Count];
            for (int i = 0; i < msg.Body.Count; i++)
            {
                xmsg.Body[i] = msg.Body[i].ConvertXRef();
            }
            return xmsg;
        }
        #endregion
    }
}
