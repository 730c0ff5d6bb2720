// Stands in for MSMQ's System.Messaging.MessageQueue: private queues of this machine kept as folders of message files, shared by all processes.
using System.IO;
using System.Linq;
using System.Threading;

namespace System.Messaging
{
    public enum QueueAccessMode
    {
        Receive,
        ReceiveAndAdmin
    }

    public enum MessageQueueAccessRights
    {
        ReceiveMessage,
        WriteMessage
    }

    /// <summary>
    /// A queue such as <c>.\Private$\Name</c>. Each queue is a folder under the temp path
    /// (msmq/private$/name, name in lower case: queue names ignore case), each message a file in it.
    /// A message file is written under a temporary name and renamed when complete, so readers in
    /// other processes see whole messages only; the file names keep the sending order.
    /// </summary>
    public class MessageQueue : IDisposable
    {
        private const string MessageExtension = ".msg";
        private static readonly int _processId = System.Diagnostics.Process.GetCurrentProcess().Id;
        private static long _sequence;

        public MessageQueue(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Any process of the user may send, read and purge: the access mode is not kept.
        /// </summary>
        public MessageQueue(string path, QueueAccessMode accessMode)
            : this(path)
        {
        }

        public string Path { get; }

        private string Folder => GetFolder(Path);

        private static string GetFolder(string path)
        {
            // ".\Private$\Name" or "machine\private$\name": the last part names the queue.
            var parts = path.Split('\\');
            var name = parts[parts.Length - 1].ToLowerInvariant();
            var kind = parts.Length > 2 && parts[1].Equals("private$", StringComparison.OrdinalIgnoreCase) ? "private$" : "public";
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "msmq", kind, name);
        }

        public static bool Exists(string path)
        {
            return Directory.Exists(GetFolder(path));
        }

        public static MessageQueue Create(string path)
        {
            var folder = GetFolder(path);
            if (Directory.Exists(folder))
            {
                throw new MessageQueueException(MessageQueueErrorCode.QueueExists);
            }
            Directory.CreateDirectory(folder);
            return new MessageQueue(path);
        }

        /// <summary>
        /// The folder belongs to the local user; rights are not kept.
        /// </summary>
        public void SetPermissions(string user, MessageQueueAccessRights rights)
        {
            CheckExists();
        }

        public void Send(object obj)
        {
            CheckExists();
            var message = obj as Message ?? new Message(obj);
            var body = message.GetBodyBytes();
            var expires = message.TimeToBeReceived == Message.InfiniteTimeout
                ? DateTime.MaxValue.Ticks
                : (DateTime.UtcNow + message.TimeToBeReceived).Ticks;

            var name = string.Format("{0:D19}_{1:D7}_{2:D12}",
                DateTime.UtcNow.Ticks, _processId, Interlocked.Increment(ref _sequence));
            var temp = System.IO.Path.Combine(Folder, name + ".tmp");
            using (var writer = new BinaryWriter(File.Create(temp)))
            {
                writer.Write(expires);
                writer.Write(body);
            }
            File.Move(temp, System.IO.Path.Combine(Folder, name + MessageExtension));
        }

        /// <summary>
        /// A copy of the messages in the queue, oldest first; nothing is removed. Expired messages
        /// are dropped.
        /// </summary>
        public Message[] GetAllMessages()
        {
            CheckExists();
            var result = new System.Collections.Generic.List<Message>();
            foreach (var file in Directory.GetFiles(Folder, "*" + MessageExtension).OrderBy(f => f, StringComparer.Ordinal))
            {
                byte[] content;
                try
                {
                    content = File.ReadAllBytes(file);
                }
                catch (FileNotFoundException)
                {
                    // Taken by another reader meanwhile.
                    continue;
                }

                if (BitConverter.ToInt64(content, 0) < DateTime.UtcNow.Ticks)
                {
                    Delete(file);
                    continue;
                }
                result.Add(Message.FromBodyBytes(content.Skip(sizeof(long)).ToArray()));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Removes all messages from the queue.
        /// </summary>
        public void Purge()
        {
            CheckExists();
            foreach (var file in Directory.GetFiles(Folder, "*" + MessageExtension))
            {
                Delete(file);
            }
        }

        private static void Delete(string file)
        {
            try
            {
                File.Delete(file);
            }
            catch (IOException)
            {
                // Already removed by another process.
            }
        }

        private void CheckExists()
        {
            if (!Directory.Exists(Folder))
            {
                throw new MessageQueueException(MessageQueueErrorCode.QueueNotFound);
            }
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    public enum MessageQueueErrorCode
    {
        QueueNotFound,
        QueueExists
    }

    public class MessageQueueException : Exception
    {
        public MessageQueueException(MessageQueueErrorCode code)
            : base(code == MessageQueueErrorCode.QueueNotFound
                ? "Die Warteschlange existiert nicht."
                : "Die Warteschlange existiert bereits.")
        {
            MessageQueueErrorCode = code;
        }

        public MessageQueueErrorCode MessageQueueErrorCode { get; }
    }
}
