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
        /// Writes ErrorNumber into the serialized data. Reading it back needs a constructor taking
        /// SerializationInfo and StreamingContext, and this class has none.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        { 
            base.GetObjectData(info, context);
            info.AddValue("ErrorNumber", ErrorNumber);
        }
    }
}
