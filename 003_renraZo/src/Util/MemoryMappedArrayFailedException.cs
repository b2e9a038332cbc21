/*
 * Exception type that adds no message or data of its own.
 */
using System;

namespace renraZo.Util
{
    [Serializable()]
    public class MemoryMappedArrayFailedException : System.Exception
    {
        public MemoryMappedArrayFailedException() { }
    }
}
