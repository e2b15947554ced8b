using System.Linq;
using System.Reflection;
using NeverRageServer.Utility;
using SocketIO;
using Xunit;

// The engine stand-in and the game's singletons are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class ProtocolTests
    {
        // A text frame as the socket hands it to Decoder (the package keeps the constructor internal).
        static WebSocketSharp.MessageEventArgs Message(string text)
        {
            ConstructorInfo ctor = typeof(WebSocketSharp.MessageEventArgs).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(c => c.GetParameters().Length == 2 && c.GetParameters()[0].ParameterType.IsEnum);
            object textOpcode = System.Enum.ToObject(ctor.GetParameters()[0].ParameterType, 1);
            return (WebSocketSharp.MessageEventArgs)ctor.Invoke(new object[] { textOpcode, System.Text.Encoding.UTF8.GetBytes(text) });
        }

        [Fact]
        public void P1_EventFrameRoundTripsThroughEncoderAndDecoder()
        {
            var packet = new Packet
            {
                enginePacketType = EnginePacketType.MESSAGE,
                socketPacketType = SocketPacketType.EVENT,
                nsp = "/world",
                id = 12,
                json = new JSONObject("[\"MoveGameObject_Command\",{\"position\":{\"ReceiverID\":\"u1\",\"x\":1.5}}]")
            };

            string frame = new Encoder().Encode(packet);
            Assert.Equal("42/world,12[\"MoveGameObject_Command\",{\"position\":{\"ReceiverID\":\"u1\",\"x\":1.5}}]", frame);

            Packet read = new Decoder().Decode(Message(frame));
            Assert.Equal(EnginePacketType.MESSAGE, read.enginePacketType);
            Assert.Equal(SocketPacketType.EVENT, read.socketPacketType);
            Assert.Equal("/world", read.nsp);
            Assert.Equal(12, read.id);
            Assert.Equal("\"u1\"", read.json[1]["position"]["ReceiverID"].ToString());
            Assert.Equal("u1", read.json[1]["position"]["ReceiverID"].ToString().RemoveQuotes());
            Assert.Equal(1.5f, float.Parse(read.json[1]["position"]["x"].ToString().RemoveQuotes()));

            // Short frames carry only their type digits; a frame that is not a packet fails as a SocketIOException.
            Assert.Equal(SocketPacketType.CONNECT, new Decoder().Decode(Message("40")).socketPacketType);
            // A namespace connect with nothing after the namespace.
            Assert.Equal("/chat", new Decoder().Decode(Message("40/chat")).nsp);
            Assert.Throws<SocketIOException>(() => new Decoder().Decode(Message("4x[]")));
        }
    }
}
