/*
 * Wraps an exception raised by a gateway service call and sorts it into a GatewayExceptionType,
 * keeping the original as InnerException and reusing its message. The check compares exact runtime
 * types, so a subclass of a listed type falls through to Other. Authentication faults from the
 * LoginRef, XRef and DBRef service references map their problem value the same way, and each
 * reference's data-source fault maps to DatabaseError. The FaultException overload runs this
 * classification first and then copies the text of the fault detail into Details.
 */
using System;

using System.ServiceModel;
using System.Xml.Linq;
using System.ServiceModel.Channels;
using GalreTia.Gateway.Client.LoginRef;

namespace GalreTia.Gateway.Client
{
    public class GatewayException : Exception
    {

        /// <summary>
        /// Set only by the constructor. Every branch of the type check assigns a value, with Other
        /// as the fallback.
        /// </summary>
        public GatewayExceptionType Type { get; private set; }
        /// <summary>
        /// Filled only by the FaultException constructor, and only when the fault carries a detail;
        /// otherwise it stays null.
        /// </summary>
        public string Details { get; private set; }

        /// <summary>
        /// ex must not be null, since ex.Message is read by the base call before this body runs.
        /// </summary>
        public GatewayException(Exception ex) : base(ex.Message, ex)
        {
            Type t = ex.GetType();
            if (t == typeof(EndpointNotFoundException))
            {
                Type = GatewayExceptionType.GatewayEndpointNotFound;
            }
            else if(t == typeof(FaultException<AuthenticationFault>))
            { 
                FaultException<AuthenticationFault> fex = ex as FaultException<AuthenticationFault>;
                // InvalidCredentials, ExistingSession and ServerOffline map one to one. Any other
                // problem value is reported as RestrictedAccess.
                switch (fex.Detail.Problem)
                {
                    case AuthenticationProblemType.InvalidCredentials:
                        Type = GatewayExceptionType.InvalidCredentials;
                        break;
                    case AuthenticationProblemType.ExistingSession:
                        Type = GatewayExceptionType.ExistingSession;
                        break;
                    case AuthenticationProblemType.ServerOffline:
                        Type = GatewayExceptionType.GatewayServerOffline;
                        break;
                    default:
                        Type = GatewayExceptionType.RestrictedAccess;
                        break;
                }
            }
            else if (t == typeof(FaultException<XRef.AuthenticationFault>))
            {
                FaultException<XRef.AuthenticationFault> fex = ex as FaultException<XRef.AuthenticationFault>;
                // Same mapping as for the LoginRef fault, applied to the XRef contract's own
                // problem enum.
                switch (fex.Detail.Problem)
                {
                    case XRef.AuthenticationProblemType.InvalidCredentials:
                        Type = GatewayExceptionType.InvalidCredentials;
                        break;
                    case XRef.AuthenticationProblemType.ExistingSession:
                        Type = GatewayExceptionType.ExistingSession;
                        break;
                    case XRef.AuthenticationProblemType.ServerOffline:
                        Type = GatewayExceptionType.GatewayServerOffline;
                        break;
                    default:
                        Type = GatewayExceptionType.RestrictedAccess;
                        break;
                }
            }
            else if (t == typeof(FaultException<DBRef.AuthenticationFault>))
            {
                FaultException<DBRef.AuthenticationFault> fex = ex as FaultException<DBRef.AuthenticationFault>;
                // Same mapping again, for the DBRef contract's problem enum.
                switch (fex.Detail.Problem)
                {
                    case DBRef.AuthenticationProblemType.InvalidCredentials:
                        Type = GatewayExceptionType.InvalidCredentials;
                        break;
                    case DBRef.AuthenticationProblemType.ExistingSession:
                        Type = GatewayExceptionType.ExistingSession;
                        break;

                    case DBRef.AuthenticationProblemType.ServerOffline:
                        Type = GatewayExceptionType.GatewayServerOffline;
                        break;

                    default:
                        Type = GatewayExceptionType.RestrictedAccess;
                        break;
                }
            }
            else if (t == typeof(FaultException<LoginRef.DataSourceFault>))
            {
                // Data-source faults are not split any further: the variant from each of the three
                // references becomes DatabaseError.
                Type = GatewayExceptionType.DatabaseError;
            }
            else if (t == typeof(FaultException<XRef.DataSourceFault>))
            {
                Type = GatewayExceptionType.DatabaseError;
            }
            else if (t == typeof(FaultException<DBRef.DataSourceFault>))
            {
                Type = GatewayExceptionType.DatabaseError;
            }
            else
            {
                Type = GatewayExceptionType.Other;
            }
        }

        /// <summary>
        /// The compiler picks this overload over the Exception one whenever the argument's static
        /// type is FaultException or a FaultException&lt;T&gt;, so Type is set the same way and
        /// Details is added on top. An argument typed only as Exception goes to the other
        /// constructor and leaves Details null.
        /// </summary>
        public GatewayException(FaultException ex) : this(ex as Exception)
        {
            MessageFault fault = ex.CreateMessageFault();
            if (fault.HasDetail)
            {
                // The detail is read as an XElement, and Details keeps its Value: the concatenated
                // text of the element and its descendants, without the markup.
                XElement x = fault.GetDetail<XElement>();
                Details = x.Value;
            }



        }

    }
}
