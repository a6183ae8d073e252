using System;
using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.Data
{
    /// <summary>
    /// Represents an object that uses a mapped recordable list
    /// </summary>
    public interface IUsesMappedRecordableList
    {
        /// <summary>
        /// Gets the action that updates a reference to the recordable
        /// </summary>
        /// <param name="spec">GameSpec</param>
        /// <param name="recordable">Recordable</param>
        /// <returns>Update action</returns>
        Action<GameSpec, Recordable> GetUpdateReferenceAction(GameSpec spec, Recordable recordable);
    }
}
