// Replacement for the Unity Socket.IO asset: the packet types that src/SocketIO's Encoder and Decoder read and write,
// the event and JSON types the handlers see, and SocketIOComponent, a Socket.IO client component over the
// WebSocketSharp-netstandard package's WebSocket.
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace SocketIO
{
    /// <summary>
    /// Engine.IO packet types, the first digit of a frame.
    /// </summary>
    public enum EnginePacketType
    {
        UNKNOWN = -1,
        OPEN = 0,
        CLOSE = 1,
        PING = 2,
        PONG = 3,
        MESSAGE = 4,
        UPGRADE = 5,
        NOOP = 6
    }

    /// <summary>
    /// Socket.IO packet types, the digit after engine type 4.
    /// </summary>
    public enum SocketPacketType
    {
        UNKNOWN = -1,
        CONNECT = 0,
        DISCONNECT = 1,
        EVENT = 2,
        ACK = 3,
        ERROR = 4,
        BINARY_EVENT = 5,
        BINARY_ACK = 6,
        CONTROL = 7
    }

    /// <summary>
    /// One frame: its types, namespace, optional id (-1 for none) and JSON.
    /// </summary>
    public class Packet
    {
        public EnginePacketType enginePacketType = EnginePacketType.UNKNOWN;
        public SocketPacketType socketPacketType = SocketPacketType.UNKNOWN;
        public int attachments;
        public string nsp = "/";
        public int id = -1;
        public JSONObject json;

        public override string ToString()
        {
            return string.Format("[Packet: enginePacketType={0}, socketPacketType={1}, attachments={2}, nsp={3}, id={4}, json={5}]",
                enginePacketType, socketPacketType, attachments, nsp, id, json);
        }
    }

    /// <summary>
    /// A JSON value read with indexers; ToString gives compact JSON text, so a string comes back quoted.
    /// </summary>
    public class JSONObject
    {
        private static readonly JsonSerializerOptions TextOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        internal readonly JsonNode node;

        public JSONObject(string json)
        {
            node = JsonNode.Parse(json);
        }

        internal JSONObject(JsonNode node)
        {
            this.node = node;
        }

        /// <summary>
        /// The field of an object, or null when there is no such field.
        /// </summary>
        public JSONObject this[string key]
        {
            get
            {
                if (node is JsonObject obj && obj.TryGetPropertyValue(key, out JsonNode value))
                {
                    return new JSONObject(value);
                }
                return null;
            }
        }

        /// <summary>
        /// The element of an array, or null when there is no such element.
        /// </summary>
        public JSONObject this[int index]
        {
            get
            {
                if (node is JsonArray array && index >= 0 && index < array.Count)
                {
                    return new JSONObject(array[index]);
                }
                return null;
            }
        }

        public override string ToString()
        {
            return node == null ? "null" : node.ToJsonString(TextOptions);
        }
    }

    /// <summary>
    /// An event as the handlers get it: its name and the data sent with it (null when none).
    /// </summary>
    public class SocketIOEvent
    {
        public string name;
        public JSONObject data;

        public SocketIOEvent(string name, JSONObject data)
        {
            this.name = name;
            this.data = data;
        }
    }

    /// <summary>
    /// Socket.IO client component. Frames arrive on the socket's thread and are queued; Update runs the handlers
    /// registered with On on the main thread, in arrival order. "connect" comes with the server's connect packet,
    /// "disconnect" when the socket closes or cannot connect.
    /// </summary>
    public class SocketIOComponent : MonoBehaviour
    {
        /// <summary>
        /// WebSocket address of the server, e.g. ws://127.0.0.1:4000/socket.io/?EIO=4&amp;transport=websocket.
        /// </summary>
        public string url;

        private WebSocketSharp.WebSocket socket;
        private readonly Encoder encoder = new Encoder();
        private readonly Decoder decoder = new Decoder();
        private readonly Queue<SocketIOEvent> received = new Queue<SocketIOEvent>();
        private readonly Dictionary<string, List<Action<SocketIOEvent>>> handlers = new Dictionary<string, List<Action<SocketIOEvent>>>();
        private volatile bool connected;
        private bool started;

        public virtual void Awake()
        {
            socket = new WebSocketSharp.WebSocket(url);
            // The library logs a failed connect with a stack trace; the "disconnect" event reports it instead.
            socket.Log.Output = (data, file) => { };
            socket.OnMessage += (s, e) => Receive(e);
            socket.OnClose += (s, e) =>
            {
                connected = false;
                Enqueue(new SocketIOEvent("disconnect", null));
            };
        }

        public virtual void Start()
        {
            started = true;
            // The package's ConnectAsync uses delegate BeginInvoke, which .NET does not support; a task does the same.
            Task.Run(() =>
            {
                socket.Connect();
                // A frame that reaches the package while it is still opening goes to BeginInvoke too and stalls the
                // socket (the server's side ends the connection), so the namespace connect (as a Socket.IO v5 client
                // sends it) goes out once both ends have opened, and the server speaks after it. Send does nothing if
                // the connect failed.
                Thread.Sleep(100);
                socket.Send(encoder.Encode(new Packet { enginePacketType = EnginePacketType.MESSAGE, socketPacketType = SocketPacketType.CONNECT }));
            });
        }

        public virtual void Update()
        {
            SocketIOEvent[] events;
            lock (received)
            {
                if (received.Count == 0)
                {
                    return;
                }
                events = received.ToArray();
                received.Clear();
            }

            // Handlers added while these events run take effect from the next frame.
            var current = new Dictionary<string, Action<SocketIOEvent>[]>();
            foreach (var pair in handlers)
            {
                current[pair.Key] = pair.Value.ToArray();
            }

            foreach (SocketIOEvent ev in events)
            {
                if (!current.TryGetValue(ev.name, out Action<SocketIOEvent>[] list))
                {
                    continue;
                }
                foreach (Action<SocketIOEvent> handler in list)
                {
                    try
                    {
                        handler(ev);
                    }
                    catch (Exception ex)
                    {
                        Debug.LogException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a handler for an event; every handler of an event runs.
        /// </summary>
        public void On(string ev, Action<SocketIOEvent> handler)
        {
            if (!handlers.TryGetValue(ev, out List<Action<SocketIOEvent>> list))
            {
                list = new List<Action<SocketIOEvent>>();
                handlers[ev] = list;
            }
            list.Add(handler);
        }

        public void Emit(string ev)
        {
            Emit(ev, null);
        }

        /// <summary>
        /// Sends 42["ev",data]; dropped while not connected.
        /// </summary>
        public void Emit(string ev, JSONObject data)
        {
            if (!connected)
            {
                return;
            }
            var array = new JsonArray(JsonValue.Create(ev));
            if (data != null)
            {
                array.Add(data.node?.DeepClone());
            }
            var packet = new Packet
            {
                enginePacketType = EnginePacketType.MESSAGE,
                socketPacketType = SocketPacketType.EVENT,
                json = new JSONObject(array)
            };
            socket.Send(encoder.Encode(packet));
        }

        protected virtual void OnDestroy()
        {
            Close();
        }

        private void Close()
        {
            if (started)
            {
                started = false;
                connected = false;
                Task.Run(() => socket.Close());
            }
        }

        // Runs on the socket's thread.
        private void Receive(WebSocketSharp.MessageEventArgs e)
        {
            if (!e.IsText)
            {
                return;
            }
            Packet packet;
            try
            {
                packet = decoder.Decode(e);
            }
            catch (SocketIOException ex)
            {
                Debug.LogException(ex);
                return;
            }

            if (packet.enginePacketType == EnginePacketType.PING)
            {
                socket.Send(encoder.Encode(new Packet { enginePacketType = EnginePacketType.PONG }));
            }
            else if (packet.enginePacketType == EnginePacketType.MESSAGE)
            {
                if (packet.socketPacketType == SocketPacketType.CONNECT)
                {
                    connected = true;
                    Enqueue(new SocketIOEvent("connect", null));
                }
                else if (packet.socketPacketType == SocketPacketType.DISCONNECT)
                {
                    connected = false;
                    Enqueue(new SocketIOEvent("disconnect", null));
                }
                else if (packet.socketPacketType == SocketPacketType.EVENT && packet.json != null
                         && packet.json.node is JsonArray array && array.Count > 0 && array[0] is JsonValue name
                         && name.TryGetValue(out string eventName))
                {
                    Enqueue(new SocketIOEvent(eventName, packet.json[1]));
                }
            }
        }

        private void Enqueue(SocketIOEvent ev)
        {
            lock (received)
            {
                received.Enqueue(ev);
            }
        }
    }
}
