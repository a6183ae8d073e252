using System;

namespace ObreLor.Records
{
    /// <summary>
    /// A range of bytes [Start, End) held in a RecordSpace. Owner is the Recordable kept there, or
    /// null for raw data that no Recordable has claimed yet. Records are made by
    /// RecordGuide.CreateRecord.
    /// </summary>
    public class Record
    {
        private UInt32 start;
        private int length;

        public UInt32 Start { get { return this.start; } }
        public UInt32 End { get { return this.start + (UInt32)this.length; } }
        public int Length { get { return this.length; } }

        public RecordSpace Parent { get; internal set; }
        public Recordable Owner { get; internal set; }

        internal Record(UInt32 newStart, int newLength)
        {
            this.start = newStart;
            this.length = newLength;
        }

        internal void SetStart(UInt32 newStart)
        {
            this.start = newStart;
        }

        internal void SetLength(int newLength)
        {
            this.length = newLength;
        }
    }
}
