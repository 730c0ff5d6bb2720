namespace Desk.SageConnect.Core.Rest
{
    /// <summary>
    /// Represents a object with default Error codes for the REST Service
    /// </summary>
    public class RestDefaultError
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RestDefaultError"/> class.
        /// </summary>
        public RestDefaultError()
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RestDefaultError"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="message">The message.</param>
        public RestDefaultError(int code, string message)
        {
            // Both values are stored as given. Nothing checks the code range or rejects a null
            // message. The parameterless constructor leaves Code at 0 and Message null.
            Code = code;
            Message = message;
        }
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        public int Code { get; set; }
        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message { get; set; }
    }
}
