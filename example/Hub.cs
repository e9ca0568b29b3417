/*
 * Echoes every package the hub receives back as both a response and an event, then sends each
 * command-line argument over the hub's pipe as one line and prints the replies.
 */
#:project ../src/BaseLibXcenter.csproj
#:property PublishAot=false
using System.IO.Pipes;
using ZALRANEX.Service.BaseLibXcenter.BLL;
using ZALRANEX.Service.MessageCommonXcenter.Model;

XcenterContext.XcenterEvent += (sender, e) =>
{
    XcenterNotify notify = new XcenterNotify { Data = e.Package.Data, DwData = (int)e.MessageType };
    XcenterContext.SendMessageResponse(notify);
    XcenterContext.SendMessageEvent(notify);
};
XcenterContext.InitStub();
NamedPipeClientStream hub = new NamedPipeClientStream(XcenterContext.SERVERMESSAGENAME);
hub.Connect();
StreamReader reader = new StreamReader(hub);
StreamWriter writer = new StreamWriter(hub) { AutoFlush = true };
foreach (string line in args)
{
    writer.WriteLine(line);
    // Two reads per argument match the handler's two sends, one per message type.
    Console.WriteLine(reader.ReadLine() + "\n" + reader.ReadLine());
}
XcenterContext.TerminateStub();
