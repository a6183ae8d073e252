/*
 * Holds a byte array taken as a WAV file whose first 44 bytes are the header. SaveRaw writes the
 * array unchanged. SaveWav writes the header from the same array and then the rest, so both
 * produce the same bytes.
 */
using System.IO;

namespace ObreLor.Sound
{
    class WavHeader
    {
        private byte[] header;
        
        internal WavHeader(byte[] header)
        {
            this.header = header;                        
        }


        public void WriteHeader(BinaryWriter writer)
        {
            // Exactly 44 bytes are written, and an array shorter than that makes this write throw.
            writer.Write(header, 0, 44);
        }
    }

    class Wav
    {
        WavHeader header;

        byte[] data;
        internal Wav(byte[] sourceData)
        {
            data = sourceData;
            header = new WavHeader(sourceData);
        }

        public void SaveRaw(string target)
        {
            BinaryWriter writer = new BinaryWriter(File.Open(target, FileMode.Create));
            writer.Write(data);
            writer.Close();
        }

        public void SaveWav(string target)
        {
            BinaryWriter writer = new BinaryWriter(File.Open(target, FileMode.Create));
            header.WriteHeader(writer);
            writer.Write(data, 44, data.Length - 44);
            writer.Close();
        }
    }
}
