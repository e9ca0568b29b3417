/*
 * Connects one shared server stub to application code. InitStub creates the stub once under a
 * fixed message name, initializes it and hooks its reply event. Each reply is rewrapped as
 * XcenterEventArgs and raised through the static XcenterEvent. The send methods stamp the notify's
 * message type before handing it to the stub, so InitStub must run first.
 */
using ZALRANEX.Service.BaseLibXcenter.Model;
using ZALRANEX.Service.MessageServerXcenter;
using ZALRANEX.Service.MessageCommonXcenter.Model;

namespace ZALRANEX.Service.BaseLibXcenter.BLL
{
    public static class XcenterContext
    {
        public static readonly string SERVERMESSAGENAME = "7092B574-1E3D-633C-A53D-9712E0B737EF";

        private static XcenterServerStub _stub = null;
        public static event XcenterEventHandler XcenterEvent = null;

        static void RequestReceived(object sender, XcenterEventArgs args)
        {
            // Copying to a local keeps a subscriber removed between the null check and the call
            // from causing a null invocation.
            XcenterEventHandler handler = XcenterEvent;
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        public static void InitStub()
        {
            if (_stub == null)
            {
                _stub = new XcenterServerStub(SERVERMESSAGENAME);
            }
            _stub.Initalize();
            // Removing before adding keeps repeated InitStub calls from attaching the handler
            // twice and raising each reply twice.
            _stub.XRecvedReplyEvent -= Xcenter_XRecvedReplyEvent;
            _stub.XRecvedReplyEvent += Xcenter_XRecvedReplyEvent;
        }

        public static void TerminateStub()
        {
            if (_stub != null)
            {
                _stub.XRecvedReplyEvent -= Xcenter_XRecvedReplyEvent;
                _stub.Terminate();
            }
        }

        public static void SendMessageResponse(XcenterNotify xcenterNotify)
        {
            // A response goes out as JSON plus DwData, while an event passes the whole notify
            // object.
            xcenterNotify.MsgTypes = XcenterMessageAPI.MSG_RESPONSE;
            _stub.SendInfo(xcenterNotify.GetJson(),xcenterNotify.DwData);
        }
        public static void SendMessageEvent(XcenterNotify xcenterNotify)
        {
            xcenterNotify.MsgTypes = XcenterMessageAPI.MSG_EVENT;
            _stub.SendEvent(xcenterNotify);
        }

        static void Xcenter_XRecvedReplyEvent(object sender, XRecvedReplyEventArgs args)
        {
            RequestReceived(sender, new XcenterEventArgs(args.Package, args.MessageType));
        }
    }
}
