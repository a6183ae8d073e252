/*
 * Sprite definition contracts that write data, expose a lookup address and observer, react to data
 * block moves and report raw data size.
 */
using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.Sprites
{
    public interface ISpriteDef
    {
        bool PreventPending { get; }
        RecordableObserver LookupObserver { get; set; }
        void WriteData();
        uint RealLookupAddress { get; }
        void OnDataBlockMove(GameSpec spec, RecordableMoveParams p);
        int GetRawDataSize();
    }

    public interface IUsesLookup
    {
        uint LookupAddress { get; set; }
    }
}
