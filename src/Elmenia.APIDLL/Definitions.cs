/*
 * Shared enums and delegate types for the API library: sort direction, line and parking states,
 * CRM filter, API error codes, contact sources, and the completion and progress callback
 * signatures.
 */
using System.Xml;

namespace Elmenia.APIDLL
{
    public enum ApiDataDirection
    {
        DESC,
        ASC
    }

    public enum BLFLineStatus
    {
        None,
        Idle,
        InUse,
        Busy,
        Ringing,
        OnHold,
        Offline
    }

    public enum BLFLParkingStatus
    {
        None,
        Waiting,
        Empty
    }

    public enum CrmFilter
    { None, OnlyTagged, OnlyUntagged}

    public enum ApiError
    {
        NONE,
        UNKNOWN_ERROR,
        SYNTAX_ERROR,
        API_SEND_ERROR,
        API_RECEIVE_ERROR,
        XML_READ_ERROR,
        NO_RESULTS
    }

    public enum ContactSouces
    {
        ELMENIA, OUTLOOK, WINDOWS_MAIL, GMAIL, EXCEL, LDAP, EXTENSION, SALESFORCE
    }

    /// <summary>
    /// A completion callback gets both the raw reply XML and a parsed object, along with an
    /// ApiError value and error text.
    /// </summary>
    public delegate void ElmeniaApiDllCompleteEventHandler(object sender, System.EventArgs e, XmlDocument rtnXML, object rtnObj, ApiError errorStatus, string errorStr);
    public delegate void ElmeniaApiDllChangedEventHandler(object sender, System.EventArgs e, int progress);
}
