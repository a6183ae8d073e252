using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace LorleRel
{
    /// <summary>
    /// Represents a serializable object
    /// </summary>
    public interface IClipboardItem
    {
        /// <summary>
        /// Get the items to be serialized
        /// </summary>
        /// <returns></returns>
        object GetItems();

        /// <summary>
        /// The actual type of the SerializableData
        /// </summary>
        Type DataType { get; }
    }
}
