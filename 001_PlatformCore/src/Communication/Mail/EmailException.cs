using System;

namespace Platform.Core.Communication.Mail
{
    /// <summary>
    /// Thrown when an e-mail cannot be built or sent.
    /// </summary>
    [Serializable]
    public class EmailException : Exception
    {
        public EmailException(string message) : base(message)
        {
        }
    }
}
