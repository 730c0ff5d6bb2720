/*
 * Checks that the default logger posts each entry to the private message queue
 * Desk.SageConnect.Default as a JSON string. All queued messages are read without removing them,
 * and their bodies are decoded as XML-serialised strings. Exactly one must contain the unique
 * text, and that entry must deserialise with a warning's yellow colour.
 */
using System;
using System.Linq;
using System.Messaging;
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Models;
using Xunit;

namespace SageConnect.Tests
{
    [Collection("Messaging")]
    public class Core_LogProviderTests
    {
        [Fact]
        public void DefaultLogger_SendsEachEntryToTheDefaultQueueForTheLogConsole()
        {
            var text = "Core_LogProviderTests " + Guid.NewGuid();

            LogProvider.DefaultLogger.Warning(text);

            using (var queue = new MessageQueue(@".\Private$\Desk.SageConnect.Default"))
            {
                // GetAllMessages returns a snapshot and leaves the messages in the queue.
                var bodies = queue.GetAllMessages().Select(m =>
                {
                    // The body is an XML-serialised string holding the JSON, so the formatter is
                    // told to expect System.String.
                    m.Formatter = new XmlMessageFormatter(new[] { "System.String,mscorlib" });
                    return m.Body.ToString();
                });
                var entry = Assert.Single(bodies, b => b.Contains(text)).Deserialize<MessagingLogObject>(SerializationFormat.Json);
                Assert.Equal((PrimitivColor.Yellow, text), (entry.Color, entry.Message));
            }
        }
    }
}
