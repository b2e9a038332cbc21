/*
 * Serializable exception for a failed memory mapping, constructed without arguments.
 */
using System;

namespace renraZo.Util
{
    [Serializable()]
    public class MemoryMappingFailedException : System.Exception
    {
        public MemoryMappingFailedException() : base() { }
    }
}
