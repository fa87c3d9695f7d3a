/*
 * Declares the WCF contract of the device's output management service, a client that hands every
 * call to its channel, and the request and response classes those calls exchange. Because of
 * [XmlSerializerFormat], XmlSerializer writes each message, so property names and enum member
 * names become the element names and text the device sees; renaming one changes the wire format
 * and breaks the exchange. A session is expected to run getAuthenticationInfo to learn a domain,
 * then login for a Token, then the Token-carrying calls, and finally logout.
 */
using System.ServiceModel;

// The WCF client of the MFP's OutputManagementService (port 49629), which Common/ToshibaSDK.cs
// and Printer/PrinterProp.aspx.cs call. The service reference was not in the tree: the contract
// and its message types are written from those calls, with only the members they use. The
// endpoint named "OutputManagementServicePort" comes from web.config.
namespace PrintControl.ToshibaSDK4._0._1.Proxy
{
    /// <summary>
    /// The operations of the device's output management service. Every call after login
    /// carries the Token that login returned.
    /// </summary>
    [ServiceContract(ConfigurationName = "PrintControl.ToshibaSDK4._0._1.Proxy.OutputManagementServicePortType")]
    [XmlSerializerFormat]
    public interface OutputManagementServicePortType
    {
        /// <summary>
        /// Takes no Token: it is called before login, to learn the domain that login is given.
        /// </summary>
        [OperationContract]
        getAuthenticationInfoResponse getAuthenticationInfo(getAuthenticationInfo request);

        /// <summary>
        /// Returns the Token that the later operations need; the credentials travel in
        /// request.Authentication.
        /// </summary>
        [OperationContract]
        loginResponse login(login request);

        /// <summary>
        /// Ends the session the Token names; the request object itself carries nothing.
        /// </summary>
        [OperationContract]
        void logout(string Token, logout request);

        [OperationContract]
        getBasicDeviceInfoResponse getBasicDeviceInfo(string Token, getBasicDeviceInfo request);

        [OperationContract]
        void setApplicationEnvironmentSetting(string Token, setApplicationEnvironmentSetting request);

        [OperationContract]
        void setSecuritySetting(string Token, setSecuritySetting request);

        [OperationContract]
        void setMDSSetting(string Token, setMDSSetting request);

        [OperationContract]
        getDeviceStatusResponse getDeviceStatus(string Token, getDeviceStatus request);

        /// <summary>
        /// The request can only ask for powerStatusType.normal, the one member that enum has.
        /// </summary>
        [OperationContract]
        void requestPowerControl(string Token, requestPowerControl request);

        /// <summary>
        /// Registers the addresses in SubscriptionInfo.AddressList to receive the events named in
        /// EventNameList.
        /// </summary>
        [OperationContract]
        subscribeUserEventResponse subscribeUserEvent(string Token, subscribeUserEvent request);

        /// <summary>
        /// Returns the subscriptions as a plain array, each with its own SubscriptionInfo address
        /// list.
        /// </summary>
        [OperationContract]
        userEventSubscriptionType[] getAllUserEventSubscriptionInfo(string Token, getAllUserEventSubscriptionInfo request);

        /// <summary>
        /// Removes the subscriptions of the addresses in request.AddressList.
        /// </summary>
        [OperationContract]
        void unsubscribeUserEvent(string Token, unsubscribeUserEvent request);
    }

    /// <summary>
    /// The client proxy: the binding comes from the named endpoint in the configuration, the
    /// callers replace the address with the device's.
    /// </summary>
    public class OutputManagementServicePortTypeClient : ClientBase<OutputManagementServicePortType>, OutputManagementServicePortType
    {
        /// <summary>
        /// Uses the one endpoint in the configuration whose contract matches the ConfigurationName
        /// above; WCF throws if there is none or more than one.
        /// </summary>
        public OutputManagementServicePortTypeClient()
        {
        }

        /// <summary>
        /// Picks the endpoint by its configuration name. A new address has to be put on Endpoint
        /// before the first call, because that call builds the channel from the endpoint.
        /// </summary>
        public OutputManagementServicePortTypeClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        /// <summary>
        /// Each method below forwards to Channel, which is created and opened on first use. A fault
        /// from the device surfaces as an exception, and a faulted channel fails every later call,
        /// so the caller owns the client and must close or abort it.
        /// </summary>
        public getAuthenticationInfoResponse getAuthenticationInfo(getAuthenticationInfo request)
        {
            return Channel.getAuthenticationInfo(request);
        }

        public loginResponse login(login request)
        {
            return Channel.login(request);
        }

        public void logout(string Token, logout request)
        {
            Channel.logout(Token, request);
        }

        public getBasicDeviceInfoResponse getBasicDeviceInfo(string Token, getBasicDeviceInfo request)
        {
            return Channel.getBasicDeviceInfo(Token, request);
        }

        public void setApplicationEnvironmentSetting(string Token, setApplicationEnvironmentSetting request)
        {
            Channel.setApplicationEnvironmentSetting(Token, request);
        }

        public void setSecuritySetting(string Token, setSecuritySetting request)
        {
            Channel.setSecuritySetting(Token, request);
        }

        public void setMDSSetting(string Token, setMDSSetting request)
        {
            Channel.setMDSSetting(Token, request);
        }

        public getDeviceStatusResponse getDeviceStatus(string Token, getDeviceStatus request)
        {
            return Channel.getDeviceStatus(Token, request);
        }

        public void requestPowerControl(string Token, requestPowerControl request)
        {
            Channel.requestPowerControl(Token, request);
        }

        public subscribeUserEventResponse subscribeUserEvent(string Token, subscribeUserEvent request)
        {
            return Channel.subscribeUserEvent(Token, request);
        }

        public userEventSubscriptionType[] getAllUserEventSubscriptionInfo(string Token, getAllUserEventSubscriptionInfo request)
        {
            return Channel.getAllUserEventSubscriptionInfo(Token, request);
        }

        public void unsubscribeUserEvent(string Token, unsubscribeUserEvent request)
        {
            Channel.unsubscribeUserEvent(Token, request);
        }
    }

    #region Log-in
    /// <summary>
    /// Empty: the operation needs no input.
    /// </summary>
    public class getAuthenticationInfo
    {
    }

    public class getAuthenticationInfoResponse
    {
        /// <summary>
        /// Null when the response lacks the element, since XmlSerializer then leaves the property
        /// unset.
        /// </summary>
        public authenticationInfoType AuthenticationInfo { get; set; }
    }

    public class authenticationInfoType
    {
        /// <summary>
        /// The domains the device knows; the callers log in with the first.
        /// </summary>
        public string[] DomainName { get; set; }
    }

    /// <summary>
    /// Credentials for login; a null member is left out of the XML rather than sent empty.
    /// </summary>
    public class userAuthenticationType
    {
        public string LoginName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
    }

    public class login
    {
        public userAuthenticationType Authentication { get; set; }
    }

    public class loginResponse
    {
        /// <summary>
        /// The session token every later call passes.
        /// </summary>
        public string Token { get; set; }
    }

    /// <summary>
    /// Empty: the Token argument alone names the session.
    /// </summary>
    public class logout
    {
    }
    #endregion

    #region Device information and power
    /// <summary>
    /// Empty: the Token alone is enough.
    /// </summary>
    public class getBasicDeviceInfo
    {
    }

    public class getBasicDeviceInfoResponse
    {
        public basicDeviceInfoType BasicInfo { get; set; }
    }

    public class basicDeviceInfoType
    {
        /// <summary>
        /// The device's serial number, as text.
        /// </summary>
        public string MFPSerialNumber { get; set; }
    }

    /// <summary>
    /// Empty: the Token alone is enough.
    /// </summary>
    public class getDeviceStatus
    {
    }

    public class getDeviceStatusResponse
    {
        public deviceStatusType Status { get; set; }
    }

    public class deviceStatusType
    {
        public powerStatusNameType PowerStatus { get; set; }
    }

    /// <summary>
    /// Read by member name; a value outside these two names makes XmlSerializer throw while reading
    /// the response.
    /// </summary>
    public enum powerStatusNameType
    {
        normal,
        powerSaveSleep
    }

    public class requestPowerControl
    {
        /// <summary>
        /// A value type, so it is always written; a new request sends normal, the default.
        /// </summary>
        public powerStatusType PowerStatus { get; set; }
    }

    public enum powerStatusType
    {
        normal
    }
    #endregion

    #region Settings
    public class setApplicationEnvironmentSetting
    {
        public eWBEnvironmentSettingType ApplicationEnvironmentSetting { get; set; }
    }

    /// <summary>
    /// The device's embedded web browser: its MDS boot page, home page and trusted servers.
    /// </summary>
    public class eWBEnvironmentSettingType
    {
        public eWBMDSSettingType MDS { get; set; }
        public string HomePage { get; set; }
        /// <summary>
        /// As an unattributed array, it is written as a TrustedServerList element with one string
        /// child per server; a null list is left out.
        /// </summary>
        public string[] TrustedServerList { get; set; }
    }

    public class eWBMDSSettingType
    {
        public string BootUpURL { get; set; }
    }

    public class setSecuritySetting
    {
        public authenticationSettingType SecuritySetting { get; set; }
    }

    public class authenticationSettingType
    {
        /// <summary>
        /// Value-type members are always written: with nothing set, this goes out as localDevice,
        /// its only member and default.
        /// </summary>
        public userAuthenticationModeNameType UserAuthenticationMode { get; set; }
        public userAuthenticationSettingType UserAuthentication { get; set; }
    }

    public enum userAuthenticationModeNameType
    {
        localDevice
    }

    public class userAuthenticationSettingType
    {
        /// <summary>
        /// Always written as well; a new object sends allow, the enum's only member.
        /// </summary>
        public printJobProcessingForUserType PrintJob { get; set; }
        public localAuthenticationSettingType LocalAuthentication { get; set; }
    }

    public enum printJobProcessingForUserType
    {
        allow
    }

    /// <summary>
    /// Empty: when set it adds an empty LocalAuthentication element, and none when left null.
    /// </summary>
    public class localAuthenticationSettingType
    {
    }

    public class setMDSSetting
    {
        public mDSSettingType MDSSetting { get; set; }
    }

    public class mDSSettingType
    {
        /// <summary>
        /// Written as true or false; a new object sends false, so the caller must set it to turn
        /// MDS on.
        /// </summary>
        public bool Enable { get; set; }
    }
    #endregion

    #region User events
    public enum userEventNameType
    {
    }

    /// <summary>
    /// Where the device posts its user events.
    /// </summary>
    public class subscriptionInfoType
    {
        public string[] AddressList { get; set; }
    }

    public class subscribeUserEvent
    {
        /// <summary>
        /// Element type of the list of events to subscribe to.
        /// </summary>
        public userEventNameType[] EventNameList { get; set; }
        public subscriptionInfoType SubscriptionInfo { get; set; }
    }

    public class subscribeUserEventResponse
    {
    }

    public class getAllUserEventSubscriptionInfo
    {
    }

    public class getAllUserEventSubscriptionInfoResponse
    {
        public userEventSubscriptionType[] getAllUserEventSubscriptionInfoResponse1 { get; set; }
    }

    public class userEventSubscriptionType
    {
        public subscriptionInfoType SubscriptionInfo { get; set; }
    }

    public class unsubscribeUserEvent
    {
        /// <summary>
        /// The subscription addresses to remove.
        /// </summary>
        public string[] AddressList { get; set; }
    }
    #endregion
}
