/*
 * Holds the source and destination addresses of a recordable move, plus a flag saying whether it
 * is a removal.
 */
namespace ObreLor.Records
{
    public class RecordableMoveParams
    {
        public uint FromAddress { get; set; }
        public uint ToAddress { get; set; }

        public bool Removing { get; set; }

        public RecordableMoveParams(uint newFrom, uint newTo)
        {
            
            FromAddress = newFrom;
            ToAddress = newTo;
        }
    }
}
