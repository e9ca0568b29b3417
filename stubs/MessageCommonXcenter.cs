// Stand-in for the hub's library.
using System.Text.Json;

namespace ZALRANEX.Service.MessageCommonXcenter.Model
{
    public enum XcenterMessageType
    {
        Request,
        Response,
        Event
    }

    public static class XcenterMessageAPI
    {
        public const string MSG_RESPONSE = "response";
        public const string MSG_EVENT = "event";
    }

    public class XcenterPackage
    {
        public string MsgTypes { get; set; }
        public string Data { get; set; }
    }

    public class XcenterNotify : XcenterPackage
    {
        public int DwData { get; set; }

        public string GetJson()
        {
            return JsonSerializer.Serialize<XcenterPackage>(this);
        }
    }
}
