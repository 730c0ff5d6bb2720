// Stands in for MSMQ's System.Messaging.Message and XmlMessageFormatter: a body written and read through the message's formatter.
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace System.Messaging
{
    public class Message
    {
        internal static readonly TimeSpan InfiniteTimeout = TimeSpan.FromMilliseconds(uint.MaxValue);

        private object _body;
        private byte[] _bodyBytes;

        public Message(object body)
        {
            _body = body;
        }

        private Message()
        {
        }

        public TimeSpan TimeToBeReceived { get; set; } = InfiniteTimeout;

        /// <summary>
        /// Writes the body at send time and reads it from a received message.
        /// </summary>
        public IMessageFormatter Formatter { get; set; }

        /// <summary>
        /// The body given, or for a received message the body read by the formatter.
        /// </summary>
        public object Body
        {
            get
            {
                if (_body == null && _bodyBytes != null)
                {
                    _body = (Formatter ?? throw new InvalidOperationException("Es ist kein Formatter gesetzt.")).Read(this);
                }
                return _body;
            }
        }

        internal Stream BodyStream => new MemoryStream(_bodyBytes ?? new byte[0], false);

        internal byte[] GetBodyBytes()
        {
            if (_bodyBytes == null)
            {
                (Formatter ?? new XmlMessageFormatter()).Write(this, _body);
            }
            return _bodyBytes;
        }

        internal void SetBodyBytes(byte[] bytes)
        {
            _bodyBytes = bytes;
        }

        internal static Message FromBodyBytes(byte[] bytes)
        {
            return new Message { _bodyBytes = bytes };
        }
    }

    public interface IMessageFormatter
    {
        object Read(Message message);
        void Write(Message message, object obj);
    }

    /// <summary>
    /// The body as XML of the XmlSerializer; reading picks the target type whose root element the body has.
    /// </summary>
    public class XmlMessageFormatter : IMessageFormatter
    {
        private readonly Type[] _targetTypes;

        public XmlMessageFormatter()
            : this(new Type[0])
        {
        }

        public XmlMessageFormatter(Type[] targetTypes)
        {
            _targetTypes = targetTypes;
        }

        public XmlMessageFormatter(string[] targetTypeNames)
            : this(targetTypeNames.Select(n => Type.GetType(n, true)).ToArray())
        {
        }

        public object Read(Message message)
        {
            foreach (var type in _targetTypes)
            {
                var serializer = new XmlSerializer(type);
                using (var reader = XmlReader.Create(message.BodyStream))
                {
                    if (serializer.CanDeserialize(reader))
                    {
                        return serializer.Deserialize(reader);
                    }
                }
            }
            throw new InvalidOperationException("Der Nachrichteninhalt passt zu keinem der Zieltypen.");
        }

        public void Write(Message message, object obj)
        {
            var stream = new MemoryStream();
            new XmlSerializer(obj.GetType()).Serialize(stream, obj);
            message.SetBodyBytes(stream.ToArray());
        }
    }
}
