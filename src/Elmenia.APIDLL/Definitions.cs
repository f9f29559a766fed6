using System.Xml;

namespace Elmenia.APIDLL
{
    public delegate void ElmeniaApiDllCompleteEventHandler(object sender, System.EventArgs e, XmlDocument rtnXML, object rtnObj, ApiError errorStatus, string errorStr);
    public delegate void ElmeniaApiDllChangedEventHandler(object sender, System.EventArgs e, int progress);
}
