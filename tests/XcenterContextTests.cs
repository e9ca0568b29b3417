/*
 * Tests run the hub end to end through a named-pipe client: lines written to the pipe must reach
 * XcenterEvent listeners, and sends through XcenterContext must come back as lines. xUnit builds a
 * fresh instance per test, so the constructor restarts the stub and reconnects each time.
 */
using System.IO.Pipes;
using Xunit;
using ZALRANEX.Service.BaseLibXcenter.BLL;
using ZALRANEX.Service.BaseLibXcenter.Model;
using ZALRANEX.Service.MessageCommonXcenter.Model;

public class XcenterContextTests
{
    private StreamReader _reader;
    private StreamWriter _writer;

    public XcenterContextTests()
    {
        XcenterContext.TerminateStub();
        XcenterContext.InitStub();
        NamedPipeClientStream hub = new NamedPipeClientStream(XcenterContext.SERVERMESSAGENAME);
        hub.Connect(5000);
        _reader = new StreamReader(hub);
        _writer = new StreamWriter(hub) { AutoFlush = true };
        // One round trip here means each test starts only after the server side is reading.
        Request("0 {}");
    }

    private XcenterEventArgs Request(string line)
    {
        TaskCompletionSource<XcenterEventArgs> received = new TaskCompletionSource<XcenterEventArgs>();
        XcenterEventHandler listener = (sender, e) => received.SetResult(e);
        XcenterContext.XcenterEvent += listener;
        _writer.WriteLine(line);
        // Wait gives false after five seconds, failing the test instead of hanging it.
        Assert.True(received.Task.Wait(5000));
        XcenterContext.XcenterEvent -= listener;
        return received.Task.Result;
    }

    [Fact]
    public void RequestReachesListener()
    {
        XcenterContext.InitStub();
        Request("0 {}");
        XcenterEventArgs args = Request("2 {\"Data\":\"a\"}");
        Assert.Equal("a", args.Package.Data);
        Assert.Equal(XcenterMessageType.Event, args.MessageType);
    }

    [Fact]
    public void SendForcesResponseOrEventType()
    {
        XcenterNotify notify = new XcenterNotify { MsgTypes = "event", Data = "a", DwData = 7 };
        XcenterContext.SendMessageResponse(notify);
        XcenterContext.SendMessageEvent(notify);
        // DwData appears only as the leading number, and each send method sets MsgTypes itself,
        // replacing the "event" set above.
        Assert.Equal("7 {\"MsgTypes\":\"response\",\"Data\":\"a\"}", _reader.ReadLine());
        Assert.Equal("7 {\"MsgTypes\":\"event\",\"Data\":\"a\"}", _reader.ReadLine());
    }

    [Fact]
    public void TerminateEndsStreamAndInitReopens()
    {
        XcenterContext.TerminateStub();
        Assert.Null(_reader.ReadLine());
        // Rerunning the constructor checks that the stub reopens after termination.
        new XcenterContextTests();
    }
}
