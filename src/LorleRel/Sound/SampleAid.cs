using ObreLor.GameData;

namespace LorleRel.Sound
{
    /// <summary>
    /// A data structure on the head of sample files. Contains sample rates, loop flags, and sample pointers, as well as a little metadata.
    /// </summary>
    public class SampleAid
    {
        byte[] data;
        GameSpec gameSpec;

        public byte[] Data { get { return data; } }
        /// <summary>
        /// Big-endian 16-bit value in bytes 4 and 5. For example, 0x1234 stores 0x12 in data[4] and
        /// 0x34 in data[5]. data must hold at least 6 bytes.
        /// </summary>
        public ushort RawSampleIndex { get { return (ushort)((0xff00 & (ushort)((data[4] << 8)))| (data[5] & 0xff)); }
            set
            {
                data[4] = (byte)((value & 0xff00) >> 8);
                data[5] = (byte)(value & 0xff);
            }
        }
        

        public SampleAid(GameSpec spec, byte[] data)
        {
            gameSpec = spec;
            this.data = data;
        }
    }
}
