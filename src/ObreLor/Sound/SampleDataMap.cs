using System;
using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.Sound
{
    /// <summary>
    /// The raw sample table: 16-byte entries of a 32-bit sample address (user space), a 32-bit
    /// length in bytes and 8 bytes of details. Address 0 marks a free entry. Each sample is a
    /// SampleBlock, observed so a move rewrites its entry.
    /// </summary>
    public class SampleDataMap
    {
        private GameSpec spec;
        private uint address;
        private MappedRecordableList recordableList;
        private SampleDataDetails[] details;

        public SampleDataMap(GameSpec spec, uint address, int count)
        {
            this.spec = spec;
            this.address = address;
            details = new SampleDataDetails[count];
            recordableList = new MappedRecordableList(spec, UpdatePointer);

            for (int i = 0; i < count; i++)
            {
                uint entry = GetEntry(i);
                uint sampleAddress = spec.Data.Get32(entry, 0);
                details[i] = new SampleDataDetails(spec.Data.GetBlock(entry + 8, 8));
                if (sampleAddress == 0)
                    recordableList.AddMap(null);
                else
                    recordableList.AddMap(SampleBlock.GetRecordable(spec, sampleAddress, (int)spec.Data.Get32(entry, 4)));
            }
        }

        private uint GetEntry(int index)
        {
            return address + (uint)(index * 16);
        }

        public SampleBlock GetSampleBlock(int index)
        {
            return (SampleBlock)recordableList.GetMap(index);
        }

        public SampleDataDetails GetSampleDetails(int index)
        {
            return details[index];
        }

        /// <summary>
        /// Stores the sample in the first free entry and returns its index.
        /// </summary>
        public int AddSampleData(GameSpec spec, byte[] data, SampleDataDetails sampleDetails)
        {
            for (int i = 0; i < recordableList.MapCount; i++)
            {
                if (recordableList.GetMap(i) == null)
                {
                    SetSampleData(spec, i, data, sampleDetails);
                    return i;
                }
            }
            throw new InvalidOperationException("No free raw sample entry");
        }

        /// <summary>
        /// Places data in new user space for entry index. Null details keep the entry's own.
        /// </summary>
        public void SetSampleData(GameSpec spec, int index, byte[] data, SampleDataDetails sampleDetails)
        {
            if (sampleDetails != null)
                details[index] = sampleDetails;

            Record newRecord = spec.RecordMaster.UserSpace.CreateRecordForNewData(data.Length);
            spec.Data.SetBlock(newRecord.Start, data);
            SampleBlock block = SampleBlock.GetRecordable(spec, newRecord.Start, data.Length);
            block.SetRecord(newRecord);

            recordableList.ReplaceMap(index, block);
        }

        /// <summary>
        /// Frees the entry; the sample's space is released once nothing else uses it.
        /// </summary>
        public void ClearBlock(int index)
        {
            recordableList.ClearMap(index, true);
        }

        private void UpdatePointer(int index)
        {
            uint entry = GetEntry(index);
            SampleBlock block = GetSampleBlock(index);
            spec.Data.Set32(entry, block == null ? 0 : block.Address);
            spec.Data.Set32(entry + 4, block == null ? 0 : (uint)block.BlockSize);
            spec.Data.SetBlock(entry + 8, details[index].Data);
        }
    }

    /// <summary>
    /// The last 8 bytes of a raw sample entry (environment, volume, playback data), kept as read.
    /// </summary>
    public class SampleDataDetails
    {
        private byte[] data;

        public byte[] Data { get { return data; } }

        public SampleDataDetails(byte[] data)
        {
            this.data = data;
        }
    }
}
