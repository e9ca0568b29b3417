/*
 * Carries a received package and its message type from the stub's reply event to XcenterEvent
 * subscribers. Both can be replaced after construction.
 */
using System;
using ZALRANEX.Service.MessageCommonXcenter.Model;

namespace ZALRANEX.Service.BaseLibXcenter.Model
{
    public class XcenterEventArgs : EventArgs
    {
        public XcenterPackage Package { get; set; }
        public XcenterMessageType MessageType { get; set; }

        public XcenterEventArgs(XcenterPackage xcenterPackage, XcenterMessageType xcenterMessageType)
        {
            Package = xcenterPackage;
            MessageType = xcenterMessageType;
        }
    }
}
