// Stand-in for the hub's library.
using System.IO.Pipes;
using System.Text;
using System.Text.Json;
using ZALRANEX.Service.MessageCommonXcenter.Model;

namespace ZALRANEX.Service.MessageServerXcenter
{
    public class XRecvedReplyEventArgs : EventArgs
    {
        public XcenterPackage Package { get; set; }
        public XcenterMessageType MessageType { get; set; }
    }

    public class XcenterServerStub
    {
        private readonly string _name;
        private NamedPipeServerStream _pipe;

        public event EventHandler<XRecvedReplyEventArgs> XRecvedReplyEvent;

        public XcenterServerStub(string name)
        {
            _name = name;
        }

        public void Initalize()
        {
            if (_pipe == null || !_pipe.IsConnected)
            {
                _pipe = new NamedPipeServerStream(_name);
                _ = Read();
            }
        }

        private async Task Read()
        {
            StreamReader reader = new StreamReader(_pipe);
            await _pipe.WaitForConnectionAsync();
            string line;
            while ((line = await reader.ReadLineAsync()) != null)
            {
                string[] parts = line.Split(' ', 2);
                XRecvedReplyEventArgs args = new XRecvedReplyEventArgs { MessageType = (XcenterMessageType)int.Parse(parts[0]) };
                args.Package = JsonSerializer.Deserialize<XcenterPackage>(parts[1]);
                if (XRecvedReplyEvent != null)
                {
                    XRecvedReplyEvent(this, args);
                }
            }
        }

        public void Terminate()
        {
            _pipe.Dispose();
        }

        public void SendInfo(string json, int dwData)
        {
            _pipe.Write(Encoding.UTF8.GetBytes(dwData + " " + json + "\n"));
        }

        public void SendEvent(XcenterNotify notify)
        {
            SendInfo(notify.GetJson(), notify.DwData);
        }
    }
}
