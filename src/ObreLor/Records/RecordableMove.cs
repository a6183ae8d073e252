/*
 * Consolidation direction flag and the callback signature for moves of recordable data.
 */
using ObreLor.GameData;

namespace ObreLor.Records
{
    public enum ConsolidateDirection
    {
        Forward = 0,
        Reverse = 1
    }

    public delegate void RecordableMove(GameSpec spec, RecordableMoveParams p);
}
