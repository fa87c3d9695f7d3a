/*
 * Drives a multifunction printer's output-management web service over WCF. Each public method
 * builds a client from the "OutputManagementServicePort" endpoint configuration, pointed at port
 * 49629 on the given host, logs in, and passes the returned token to each call made after login.
 * The three mode methods share GlobalLoginCheck, which uses the device's first authentication
 * domain, while the two event-subscription methods log in inline with no domain. TurnOnMDSMode
 * sends environment, security and MDS settings in that order, TurnOffMDSMode only disables MDS,
 * and TurnOnLdapMode only sets the home page and trusted server list.
 */
using System;
using System.ServiceModel;
using PrintControl.ToshibaSDK4._0._1.Proxy;
using PrintControl.Common;

namespace PrintControl.Web.Common
{
    public class ToshibaSDK
    {
        /// <summary>
        /// Static logger shared by the whole class; only the two event-subscription methods write
        /// to it.
        /// </summary>
        protected static log4net.ILog log = log4net.LogManager.GetLogger("AvalonLog");
        #region Private

        /// <summary>
        /// Opens the client, then asks for authentication info without a token, since no login has
        /// happened yet. When the device reports domains the first is used, and with none the
        /// domain stays null. The login response reaches the caller through the ref parameter, and
        /// the open client is returned so the caller reuses that connection with the token. Any
        /// exception goes back to the caller.
        /// </summary>
        private static OutputManagementServicePortTypeClient GlobalLoginCheck(string MFPIpAddress, string userName, string password, ref loginResponse _loginResponse)
        {
            try
            {
                OutputManagementServicePortTypeClient outputManagementServicePortTypeClient = new OutputManagementServicePortTypeClient("OutputManagementServicePort");
                // The caller's host is placed ahead of a fixed port and path, and this address
                // replaces the one held in the named endpoint configuration.
                System.ServiceModel.EndpointAddress endpoint = new EndpointAddress(string.Format("http://{0}:49629/OutputManagementService/", MFPIpAddress));
                outputManagementServicePortTypeClient.Endpoint.Address = endpoint;
                outputManagementServicePortTypeClient.Open();

                #region 1. login to Multi-Functional Equipment (MFP) by Web Service
                userAuthenticationType _userAuthenticationType = new userAuthenticationType();
                string domainName = null;
                getAuthenticationInfoResponse authenticationResponse = outputManagementServicePortTypeClient.getAuthenticationInfo(new getAuthenticationInfo());
                string[] domainList = authenticationResponse.AuthenticationInfo.DomainName;
                if (domainList != null && domainList.Length > 0)
                {
                    domainName = domainList[0];
                }
                _userAuthenticationType.LoginName = userName;
                _userAuthenticationType.Password = password;
                _userAuthenticationType.Domain = domainName;

                login _login = new login();
                _login.Authentication = _userAuthenticationType;
                _loginResponse = outputManagementServicePortTypeClient.login(_login);
                #endregion
                return outputManagementServicePortTypeClient;
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
        #endregion

        #region TurnOnMDSMode
        /// <summary>
        /// Returns without contacting the device when mfpIpAddress is null or empty. Otherwise it
        /// logs in once and sends three settings with that token: the browser environment, then
        /// security, then MDS enabled. If one call throws, the settings after it are not sent.
        /// </summary>
        public static void TurnOnMDSMode(string mfpIpAddress, string userName, string password, string mdsMainPageURL, string mainPage)
        {
            if (!string.IsNullOrEmpty(mfpIpAddress))
            {
                loginResponse _loginResponse = new loginResponse();
                OutputManagementServicePortTypeClient outputManagementServicePortTypeClient = GlobalLoginCheck(mfpIpAddress, userName, password, ref _loginResponse);

                #region 2. Turn on master setting on MFP
                setApplicationEnvironmentSetting _setApplicationEnvironmentSetting = new setApplicationEnvironmentSetting();

                eWBEnvironmentSettingType _eWBEnvironmentSettingType = new eWBEnvironmentSettingType();
                _eWBEnvironmentSettingType.MDS = new eWBMDSSettingType();
                _eWBEnvironmentSettingType.MDS.BootUpURL = mdsMainPageURL;
                // The strings are joined with no separator, so a base ending in "/app/" plus
                // "Main.aspx" gives ".../app/Main.aspx", while a base without the trailing slash
                // would run the two together.
                _eWBEnvironmentSettingType.HomePage = mdsMainPageURL + mainPage;

                // The list sent holds exactly one entry, the base URL without mainPage.
                string[] serverList = new string[] { mdsMainPageURL };
                _eWBEnvironmentSettingType.TrustedServerList = serverList;

                _setApplicationEnvironmentSetting.ApplicationEnvironmentSetting = _eWBEnvironmentSettingType;
                outputManagementServicePortTypeClient.setApplicationEnvironmentSetting(_loginResponse.Token, _setApplicationEnvironmentSetting);

                // 3. set Authentication as local authentication
                authenticationSettingType _authenticationSettingType = new authenticationSettingType();
                // Authentication switches to the device's local user store with print jobs
                // allowed; the local-authentication object is sent with none of its fields set.
                _authenticationSettingType.UserAuthenticationMode = userAuthenticationModeNameType.localDevice;
                _authenticationSettingType.UserAuthentication = new userAuthenticationSettingType();
                _authenticationSettingType.UserAuthentication.PrintJob = printJobProcessingForUserType.allow;
                _authenticationSettingType.UserAuthentication.LocalAuthentication = new localAuthenticationSettingType();

                setSecuritySetting _setSecuritySetting = new setSecuritySetting();
                _setSecuritySetting.SecuritySetting = _authenticationSettingType;
                outputManagementServicePortTypeClient.setSecuritySetting(_loginResponse.Token, _setSecuritySetting);


                // 4. eWBSetting 
                setMDSSetting _setMDSSetting = new setMDSSetting();
                mDSSettingType _mDSSettingType = new mDSSettingType();
                _mDSSettingType.Enable = true;
                _setMDSSetting.MDSSetting = _mDSSettingType;
                outputManagementServicePortTypeClient.setMDSSetting(_loginResponse.Token, _setMDSSetting);
                #endregion
            }
        }
        #endregion

        #region TurnOffMDSMode
        /// <summary>
        /// Call the web service of the Multi-Functional Equipment (MFP) to turn off MDS mode.
        /// </summary>
        /// <param name="mfpIpAddress"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        public static void TurnOffMDSMode(string mfpIpAddress, string userName, string password)
        {
            // Does nothing for a null or empty address. Of the settings built below, only the
            // MDS-disable setting is sent to the device.
            if (!string.IsNullOrEmpty(mfpIpAddress))
            {
                loginResponse _loginResponse = new loginResponse();
                OutputManagementServicePortTypeClient outputManagementServicePortTypeClient = GlobalLoginCheck(mfpIpAddress, userName, password, ref _loginResponse);

                #region Turn off MDS setting on MFP
                setApplicationEnvironmentSetting _setApplicationEnvironmentSetting = new setApplicationEnvironmentSetting();

                eWBEnvironmentSettingType _eWBEnvironmentSettingType = new eWBEnvironmentSettingType();
                _eWBEnvironmentSettingType.MDS = new eWBMDSSettingType();
                _eWBEnvironmentSettingType.MDS.BootUpURL = string.Empty;

                // 4. eWBSetting 
                setMDSSetting _setMDSSetting = new setMDSSetting();
                mDSSettingType _mDSSettingType = new mDSSettingType();
                _mDSSettingType.Enable = false;
                _setMDSSetting.MDSSetting = _mDSSettingType;
                outputManagementServicePortTypeClient.setMDSSetting(_loginResponse.Token, _setMDSSetting);
                #endregion
            }
        }
        #endregion

        #region TurnOnLdapMode
        /// <summary>
        /// Call the web service of the Multi-Functional Equipment (MFP) to set the home page and the trusted server list.
        /// </summary>
        /// <param name="mfpIpAddress"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        public static void TurnOnLdapMode(string mfpIpAddress, string userName, string password, string appRootPath, string mainPage)
        {
            // Skips the device for a null or empty address. Unlike TurnOnMDSMode, it sends no MDS,
            // boot URL or security settings: the home page is appRootPath joined directly to
            // mainPage, and the trusted list holds only appRootPath.
            if (!string.IsNullOrEmpty(mfpIpAddress))
            {
                loginResponse _loginResponse = new loginResponse();
                OutputManagementServicePortTypeClient outputManagementServicePortTypeClient = GlobalLoginCheck(mfpIpAddress, userName, password, ref _loginResponse);

                setApplicationEnvironmentSetting _setApplicationEnvironmentSetting = new setApplicationEnvironmentSetting();

                eWBEnvironmentSettingType _eWBEnvironmentSettingType = new eWBEnvironmentSettingType();
                _eWBEnvironmentSettingType.HomePage = appRootPath + mainPage;

                string[] serverList = new string[] { appRootPath };
                _eWBEnvironmentSettingType.TrustedServerList = serverList;

                _setApplicationEnvironmentSetting.ApplicationEnvironmentSetting = _eWBEnvironmentSettingType;
                outputManagementServicePortTypeClient.setApplicationEnvironmentSetting(_loginResponse.Token, _setApplicationEnvironmentSetting);
            }

        }
        #endregion

        #region Check MFP If Awake
        /// <summary>
        /// Needs a client that is already logged in and the login response whose token it carries.
        /// It reads the power status and asks for normal power only when the status is power-save
        /// sleep. Any other status makes no further call. The client is passed by ref but never
        /// reassigned here.
        /// </summary>
        public static void CheckMFPAwake(ref OutputManagementServicePortTypeClient client,loginResponse respons)
        {

            getDeviceStatus request = new getDeviceStatus();
            getDeviceStatusResponse response = client.getDeviceStatus(respons.Token, request);
            if (response.Status.PowerStatus == powerStatusNameType.powerSaveSleep)
            {
                requestPowerControl request1 = new requestPowerControl();
                request1.PowerStatus = powerStatusType.normal;
                client.requestPowerControl(respons.Token, request1);
            }
        }
        #endregion
        #region subscribeUserEvent
        /// <summary>
        /// Register UserEvent by webService
        /// </summary>
        /// <param name="mfpIpAddress"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="serverIp"></param>
        public static void RegisterUserEvent(string mfpIpAddress, string userName, string password, string serverIp)
        {
            // Unlike the mode methods, there is no empty-address check and no explicit Open, so
            // the first call, login, opens the connection.
            OutputManagementServicePortTypeClient outputManagementServicePortTypeClient = new OutputManagementServicePortTypeClient("OutputManagementServicePort");
            System.ServiceModel.EndpointAddress endpoint = new EndpointAddress(string.Format("http://{0}:49629/OutputManagementService/", mfpIpAddress));
            outputManagementServicePortTypeClient.Endpoint.Address = endpoint;

            log.Debug("RegisterUserEvent MFP Uri:" + endpoint.Uri);

            // The domain is not queried here, so login is sent without one.
            userAuthenticationType _userAuthenticationType = new userAuthenticationType();
            _userAuthenticationType.LoginName = userName;
            _userAuthenticationType.Password = password;

            login _login = new login();
            _login.Authentication = _userAuthenticationType;

            loginResponse _loginResponse = new loginResponse();
            _loginResponse = outputManagementServicePortTypeClient.login(_login);

            subscribeUserEvent _subscribeUserEvent = new subscribeUserEvent();
            
            // The event name list is sent as an empty array rather than left null.
            _subscribeUserEvent.EventNameList = new userEventNameType[0];
            _subscribeUserEvent.SubscriptionInfo = new subscriptionInfoType();
            // The callback address points back at this server's ToshibaEventSvc on the port from
            // Utility.GetDataServerPort, and the subscription carries this single address.
            string subURI = string.Format("http://{0}:{1}/ToshibaEventSvc", serverIp,Utility.GetDataServerPort());
            _subscribeUserEvent.SubscriptionInfo.AddressList = new string[1];
            _subscribeUserEvent.SubscriptionInfo.AddressList[0] = subURI;
            log.Debug("RegisterUserEvent Server Uri:" + subURI);

            subscribeUserEventResponse _subscribeUserEventResponse = new subscribeUserEventResponse();
            // Errors from login or subscribe reach the caller unlogged, as this method has no
            // handler.
            outputManagementServicePortTypeClient.subscribeUserEvent(_loginResponse.Token, _subscribeUserEvent);
        }
        #endregion

        #region unsubscribeUserEvent
        /// <summary>
        /// Unregister UserEvent by webService
        /// </summary>
        /// <param name="mfpIpAddress"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="serverIp"></param>
        public static void UnRegisterUserEvent(string mfpIpAddress, string userName, string password, string serverIp)
        {
            // Logs in without a domain, then fetches every subscription on the device and
            // unsubscribes each one by its own address list. serverIp plays no part in choosing
            // them, so subscriptions made by any server are removed.
            try
            {
                OutputManagementServicePortTypeClient outputManagementServicePortTypeClient = new OutputManagementServicePortTypeClient("OutputManagementServicePort");
                System.ServiceModel.EndpointAddress endpoint = new EndpointAddress(string.Format("http://{0}:49629/OutputManagementService/", mfpIpAddress));
                outputManagementServicePortTypeClient.Endpoint.Address = endpoint;

                log.Debug("UnRegisterUserEvent MFP Uri:" + endpoint.Uri);
                userAuthenticationType _userAuthenticationType = new userAuthenticationType();
                _userAuthenticationType.LoginName = userName;
                _userAuthenticationType.Password = password;

                login _login = new login();
                _login.Authentication = _userAuthenticationType;
                
                loginResponse _loginResponse = outputManagementServicePortTypeClient.login(_login);
                
                getAllUserEventSubscriptionInfo _getAllUserEventSubscriptionInfo = new getAllUserEventSubscriptionInfo();
                getAllUserEventSubscriptionInfoResponse _getAllUserEventSubscriptioInfoResponse = new getAllUserEventSubscriptionInfoResponse();
                _getAllUserEventSubscriptioInfoResponse.getAllUserEventSubscriptionInfoResponse1 = outputManagementServicePortTypeClient.getAllUserEventSubscriptionInfo(_loginResponse.Token, _getAllUserEventSubscriptionInfo);

                unsubscribeUserEvent _unsubscribeUserEvent = new unsubscribeUserEvent();

                // With an empty result the loop body never runs and nothing is unsubscribed. The
                // same request object is reused, with its AddressList overwritten on each pass
                // before the call.
                for (int i = 0; i < _getAllUserEventSubscriptioInfoResponse.getAllUserEventSubscriptionInfoResponse1.Length; i++)
                {
                    _unsubscribeUserEvent.AddressList = _getAllUserEventSubscriptioInfoResponse.getAllUserEventSubscriptionInfoResponse1[i].SubscriptionInfo.AddressList;
                    outputManagementServicePortTypeClient.unsubscribeUserEvent(_loginResponse.Token, _unsubscribeUserEvent);
                    // Only the first address is logged, and only after the call has succeeded. An
                    // empty list still sends the request but logs nothing.
                    if (_unsubscribeUserEvent.AddressList.Length > 0)
                    {
                        log.Debug("UnRegisterUserEvent Server Uri:" + _unsubscribeUserEvent.AddressList[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception's Source and then the full exception, and the bare throw
                // keeps the original stack trace for the caller.
                log.Error("UnRegisterUserEvent Error:" + ex.Source);
                log.Error(ex);
                throw;
            }
        }
        #endregion
    }
}
