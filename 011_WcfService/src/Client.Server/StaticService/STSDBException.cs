using System;

namespace Client.Service.StaticService
{
    /// <summary>
    /// A local database that cannot be read: the client clears the edition's databases.
    /// </summary>
    public class STSDBException : Exception
    {
        public STSDBException(string dataBase, Exception inner) : base("The local database cannot be read: " + dataBase, inner)
        {
        }
    }

    /// <summary>
    /// A local database that cannot be written: the client shows the message.
    /// </summary>
    public class STSDBMessageException : Exception
    {
        public STSDBMessageException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
