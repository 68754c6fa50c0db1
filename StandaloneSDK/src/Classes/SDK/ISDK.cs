/*
 * Calls to the vendor SDK that device wrappers make; SDKFactory supplies one instance per locator.
 * Requests and results use CommonData transfer types such as punches, employees, fingerprints and
 * events. Most calls return nothing, so GetLastError, status and query calls are the only values
 * that come back. Several operations exist in SSR_ and plain forms.
 */
using CommonData.Communications.StandaloneSDK;
using StandaloneSDK.Language;

namespace StandaloneSDK.Classes.SDK
{
    internal interface ISDK
    {
        void Connect_Net();
        void Connect_Com();
        void Disconnect();
        /// <summary>
        /// Loads the log into SDK memory; SSR_GetGeneralLogData then reads from it.
        /// </summary>
        void ReadGeneralLogData();
        void ReadAllGLogData();        
        bool IsTFTMachine();
        void RefreshData();
        void ClearWorkcode();
        void ClearGLog();
        int GetLastError();
        /// <summary>
        /// Returns one punch per call from the loaded log.
        /// </summary>
        StandaloneSDKPunch SSR_GetGeneralLogData();
        /// <summary>
        /// The field code selects which status to read; the punch download uses 6 for the record
        /// count.
        /// </summary>
        int GetDeviceStatus(int field);
        StandaloneSDKEmployee GetAllUserInfo();
        StandaloneSDKFingerprint GetUserTmpStr(int employeeId, int fingerId);
        void SetUserGroup(int employeeCode, int groupId);
        /// <summary>
        /// The device wrappers use the SSR_ forms for fingerprints, user info and work codes.
        /// </summary>
        void SSR_SetUserTmpStr(StandaloneSDKFingerprint fingerprint);
        void SetUserTmpStr(StandaloneSDKFingerprint fingerprint);
        void SetUserTmpExStr(StandaloneSDKFingerprint fingerprint);
        void SetUserTZStr(int employeeID, string tz);
        void SSR_SetUserInfo(StandaloneSDKEmployee employee);
        void SSR_SetWorkCode(StandaloneSDKEvent workCode);
        void SetWorkCode(StandaloneSDKEvent workCode);
        void SetStrCardNumber(string cardNumber);
        void SetTZInfo(int index, string timeSlots);
        void SetGroupTZStr(int index, string timeSlots);
        void SetSysOption(string option, string value);
        void DeleteWorkCode(int workCode);
        void DelUserTmp(StandaloneSDKFingerprint fingerprint);
        void DeleteEnrollData(int employeeId, int fingerId);
    }
}
