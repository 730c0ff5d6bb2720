/*
 * An Exception subclass that can also collect warning texts: Add appends a message to a private
 * list and sets the flag read through HasWarnings.
 */
using System;
using System.Collections.Generic;

namespace Desk.Buchungsimport.Core
{
    public class ExceptionWarningMultipleMessage : Exception
    {
        private bool _hasWarnings = false;
        public bool HasWarnings { get { return _hasWarnings; } }

        List<string> Messages = new List<string>();

        public ExceptionWarningMultipleMessage()
            : base()
        {
        }

        public ExceptionWarningMultipleMessage(string message)
            : base(message)
        {
        }

        public ExceptionWarningMultipleMessage(string message, System.Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Warnung wird in Liste hinzugefügt
        /// </summary>
        /// <param name="Message"></param>
        public void Add(string Message)
        {
            Messages.Add(Message);
            // Set on the first Add and never reset, so HasWarnings means at least one message was
            // added.
            _hasWarnings = true;
        }
    }
}
