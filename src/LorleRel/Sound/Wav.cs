/*
 * Keeps raw sample bytes together with a WavHeader built from those same bytes. SaveRaw writes
 * only the bytes, while SaveWav writes the header first and then the bytes.
 */
using System;
using System.IO;

namespace LorleRel.Sound
{
    class InvalidSampleHeaderOffsetException : Exception
    {
        public InvalidSampleHeaderOffsetException()
        { }
    }

    class Wav
    {
        private WavHeader header;
        private byte[] data;

        public Wav(byte[] sourceData)
        {
            data = sourceData;
            header = new WavHeader(sourceData);
        }

        public void SaveRaw(String target)
        {
            // FileMode.Create overwrites any existing file at target.
            BinaryWriter writer = new BinaryWriter(File.Open(target, FileMode.Create));
            writer.Write(data);
            writer.Close();
        }

        public void SaveWav(String target)
        {
            BinaryWriter writer = new BinaryWriter(File.Open(target, FileMode.Create));
            header.WriteHeader(writer);
            writer.Write(data);
            writer.Close();
        }
    }
}
