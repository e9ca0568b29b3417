/*
 * Declares the callback signature that XcenterEvent subscribers must match.
 */
namespace ZALRANEX.Service.BaseLibXcenter.Model
{
    public delegate void XcenterEventHandler(object sender, XcenterEventArgs e);
}
