using System;
using System.Runtime.Serialization;

namespace DynamixAdmin.Kernel
{
    [Serializable]
    public class ReactionException : Exception
    {
        public int ErrorNumber { get; set; }

        public ReactionException(int errno, string message = "", Exception innerException = null)
            : base(message, innerException)
        {
            ErrorNumber = errno;
        }

        /// <summary>
        /// Reads ErrorNumber back from the serialized data that GetObjectData writes.
        /// </summary>
        protected ReactionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ErrorNumber = info.GetInt32("ErrorNumber");
        }

        /// <summary>
        /// Writes ErrorNumber into the serialized data.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        { 
            base.GetObjectData(info, context);
            info.AddValue("ErrorNumber", ErrorNumber);
        }
    }
}
