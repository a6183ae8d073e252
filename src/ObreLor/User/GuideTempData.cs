/*
 * Copies the game spec's TempData buffer to and from a file as one length-prefixed block of bytes.
 * The saved length spans from the first temporary space's Start to the last one's End. Loading
 * copies into the start of the existing buffer and never resizes it.
 */
using System;
using System.IO;
using System.Linq;

using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.User {
    public class GuideTempData : UserMap {
        public override int GuideIndex {
            get {
                return 8;
            }
        }

        public override string GuideKey {
            get {
                return "GuideTempData";
            }
        }

        public override string PathName {
            get {
                return "data";
            }
        }

        public override string Filename {
            get {
                return "temporary.dat";
            }
        }

        public GuideTempData(GameSpec spec)
            : base(spec) {

        }

        public override void LoadBaseData() {

        }

        public override void Clear() {

        }

        public override void LoadData(BinaryReader r) {
            uint length = r.ReadUInt32();

            // If the stream ends early, ReadBytes returns fewer than length bytes and BlockCopy
            // throws ArgumentException.
            Buffer.BlockCopy(r.ReadBytes((int)length), 0, gameSpec.TempData, 0, (int)length);
        }

        public override void SaveData(BinaryWriter w) {
            // With a first Start of 0x10 and a last End of 0x90 this gives 0x80 bytes, taken from
            // offset 0 of TempData rather than from 0x10. An empty SpaceList makes First and Last
            // throw.
            int dataCounter = (int)(gameSpec.RecordMaster.TemporarySpace.SpaceList.Last().End -
                gameSpec.RecordMaster.TemporarySpace.SpaceList.First().Start);

            w.Write((uint)dataCounter);
            w.Write(gameSpec.TempData, 0, dataCounter);
        }
    }
}
