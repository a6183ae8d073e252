/*
 * A set of manual experiments on sound data. Run converts one effect from one game spec into
 * another through SEPack and calls OperationComplete on each spec around the conversion. The
 * private helpers dump node bytes to text files, check where 0xC2 and 0xC4 commands fall,
 * overwrite samples, rebuild or empty aid groups, scramble user space, and move records while
 * checking that the bytes survive the move. Most helpers follow the same pattern: BeginModifyData,
 * change the children, ModifyDataComplete, resize the owning master if its size changed, then
 * WriteData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ObreLor.GameData;
using ObreLor.Records;

namespace ObreLor.Sound
{
    public class SoundUnitTest
    {
        private GameSpec spec;
        private GameSpec target;
        private RecordSpaceGroup spaceGroup;

        public SoundUnitTest(GameSpec spec, GameSpec target)
        {
            this.spec = spec;
            this.target = target;
            // The Move helpers take their free space from the source spec's user space.
            this.spaceGroup = spec.RecordMaster.UserSpace;
        }

        public void Run()
        {
            // Of these specs, only interme and jjba are used below.
            GameSpec ng = Globals.GameSpecNG;
            GameSpec interme2 = Globals.GameSpec2I;
            GameSpec interme = Globals.GameSpec3S;

            GameSpec jjba = Globals.GameSpecJJBA;
            
            int[] banknumbers = new int[4096];
            for(int x = 0; x < banknumbers.Length; ++x)
            {
                banknumbers[x] = x;
            }

            // OperationComplete is called on the source before it is read and on the target after
            // converting, so the conversion sits between the two.
            RecordSpaceGroup.OperationComplete(interme);

            SEPack[] packs = new SEPack[1];
            
            SoundEffect test = interme.Sound.EffectMaster.EffectGroup.GetEffectByIndex(10);

            // Effect 10 of the source becomes effect 9 of the target. Convert returns false,
            // leaving the effect table alone, when no free aid group set fits.
            packs[0] = new SEPack(interme, test);
            packs[0].Convert(jjba, 9);

            RecordSpaceGroup.OperationComplete(jjba);
        }

        private void GetAllAidDetails()
        {
            List<string[]> details = new List<string[]>();
            SoundEffectGroup ssep2 = spec.Sound.EffectMaster.EffectGroup;
            
            string basePath = @"C:\sf3hack\aid_test\";

            // Only effect 2 is dumped.
            SoundEffect effect = ssep2.GetEffectByIndex(2);

            for (int x = 0; x < effect.ChildCount; ++x)
            {
                details.Add(GetAidDetails(effect.GetNodeByIndex(x)));
            }
            int s0 = 0;
            foreach (string[] group in details)
            {
                // Each node gets its own text file, named by the node's index in two hex digits,
                // so node 10 goes to 0A.txt.
                var newFile = File.CreateText(basePath + s0.ToString("X2") + ".txt");
                for (int y = 0; y < group.Length; ++y)
                {
                    newFile.WriteLine(group[y]);

                }
                newFile.Close();
                s0++;
            }
        }
        
        /// <summary>
        /// Splits a node's bytes into commands. A byte with the high bit set starts a command, and
        /// the following bytes without it are its arguments; bytes before the first command are
        /// skipped. For example, 05 C2 01 C4 03 FF gives "C2 01 ", "C4 03 " and "FF ", the same
        /// split SEPack uses.
        /// </summary>
        private string[] GetAidDetails(EffectNode node)
        {
            List<string> dataStrings = new List<string>();
            int index = 0;
            byte[] data = node.GetData();
            while (index < data.Length)
            {
                StringBuilder builder = new StringBuilder();
                byte b = data[index];
                if ((b & 0x80) == 0x80)
                {
                    do
                    {
                        builder.Append(b.ToString("X2") + " ");
                        index++;
                        // Stopping at the end of the data keeps a trailing command that has
                        // nothing after it.
                        if (data.Length <= index)
                            break;
                        b = data[index];
                    } while ((b & 0x80) != 0x80);

                    dataStrings.Add(builder.ToString());
                }
                else
                {
                    index++;
                }
            }

            return dataStrings.ToArray();
        }

        /// <summary>
        /// Scans every node of every effect and throws when the byte layout is not as expected. The
        /// first pass throws on a 0xC2 two or three bytes after a 0xC4. The second pass, for each
        /// 0xC2, throws on a later 0xC4 reached after more than three other bytes, or on reaching
        /// the last byte without meeting another 0xC2 or an early 0xC4.
        /// </summary>
        private void CheckBanks()
        {
            SoundEffectGroup group = spec.Sound.EffectMaster.EffectGroup;

            for(int x = 0; x < group.ChildCount; ++x)
            {
                SoundEffect ssep = group.GetEffectByIndex(x);
                for(int y = 0; y < ssep.ChildCount; ++y)
                {
                    byte[] data = ssep.GetNodeByIndex(y).GetData();
                    int z = 0;
                    while (z < data.Length)
                    {
                        if(data[z] == 0xC4)
                        {
                            // This skips the 0xC4 and its argument, then checks the next two
                            // positions. The bounds tests keep a 0xC4 near the end from reading
                            // past the array.
                            z += 2;
                            if (z < data.Length && data[z] == 0xC2)
                            {
                                throw new Exception("Not Expected");
                            }
                            z++;
                            if (z < data.Length && data[z] == 0xC2)
                            {
                                throw new Exception("Not Expected");
                            }
                        }
                        else
                        {
                            z++;
                        }
                    }

                    z = 0;
                    for (; z < data.Length; ++z)
                    {
                        if (data[z] == 0xC2)
                        {
                            int rCount = 0;
                            z++;
                            for (; z < data.Length; ++z)
                            {
                                if (data[z] == 0xC4 && rCount > 3)
                                {
                                    throw new Exception("ok");
                                }
                                else if(data[z] == 0xC4 && rCount < 3)
                                {
                                    break;
                                }
                                else if(data[z] == 0xC2)
                                {
                                    // Stepping back lets the outer loop's increment land on this
                                    // 0xC2, so a new scan starts from it.
                                    z--;
                                    break;
                                }
                                else if(z == data.Length - 1)
                                {
                                    throw new Exception("End");
                                }
                                rCount++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies sample block 5, clears blocks 0 to 511, then writes that copy into each of those
        /// 512 slots with null details.
        /// </summary>
        private void SetSounds()
        {
            SampleDataMap map = spec.Sound.RawDataMap;
            SampleBlock sampleBlock = map.GetSampleBlock(5);
            List<byte> list = new List<byte>();
            // The bytes are copied into the list first because block 5 itself is cleared by the
            // loop below.
            list.AddRange(sampleBlock.GetBytes());

            for(int x = 0; x < 512; ++x)
            {
                map.ClearBlock(x);
            }

            for(int x = 0; x < 512; ++x)
            {
                map.SetSampleData(spec, x, list.ToArray(), null);
            }
        }

        /// <summary>
        /// For each of the 16 aid masters larger than 256 bytes, appends sixteen 12-byte aids
        /// filled with 0xFE to its first group.
        /// </summary>
        private void AddAidData()
        {
            List<byte> aidData = new List<byte>() {
                0xFE, 0xFE, 0xFE, 0xFE,
                0xFE, 0xFE, 0xFE, 0xFE,
                0xFE, 0xFE, 0xFE, 0xFE,
            };
            for (int x = 0; x < 16; ++x)
            {
                SampleAidMaster master = spec.Sound.AidMap.GetAidMaster(x);
                // Masters of 256 bytes or less are left alone.
                if (master.SizeInBytes > 256)
                {
                    SampleAidGroup group = master.GroupSet.GetSampleAidGroup(0);
                    
                    group.BeginModifyData();
                    // Sixteen aids of 12 bytes each give 192 bytes. The master is resized before
                    // the aids are added, so the set fits when it is written.
                    int padding = 16 * 12;
                    master.Resize(master.SizeInBytes + padding);
                    for (int y = 0; y < 16; ++y)
                    {
                        group.AddSampleAid(new SampleAid(spec, aidData.ToArray()));
                    }

                    group.ModifyDataComplete();

                    master.GroupSet.WriteData();
                }
            }
        }

        /// <summary>
        /// Empties aid master 0's group set and appends 30 new groups of 1 to 3 aids each. Each aid
        /// is 12 bytes, all equal to its 1-based position in its group.
        /// </summary>
        private void AddAidGroups()
        {
            SampleAidGroupSet primary = spec.Sound.AidMap.GetAidMaster(0).GroupSet;
            primary.BeginModifyData();

            // Needs to remove all of the current aids, then append 30 random size Aid groups
            while (primary.ChildCount != 0)
            {
                primary.RemoveChild(0);
            }
            
            for (int x = 0; x < 30; ++x)
            {
                SampleAidGroup group = new SampleAidGroup(spec);
                group.AssignParent(primary);

                Random r = new Random();
                // Next(1, 4) excludes its upper bound, so each group gets 1, 2 or 3 aids.
                int randomAidCount = r.Next(1, 4);
                for (int y = 0; y < randomAidCount; ++y)
                {
                    List<byte> stuff = new List<byte>();
                    for(int z = 0; z < 12; ++z)
                    {
                        stuff.Add((byte) (y + 1));
                    }
                    group.AddSampleAid(new SampleAid(spec, stuff.ToArray()));
                }

                primary.AddSampleAidGroup(group);
            }

            primary.ModifyDataComplete();
            // The resize comes after ModifyDataComplete, so Size counts the new groups, and before
            // WriteData, so the master has room.
            spec.Sound.AidMap.GetAidMaster(0).Resize(primary.Size);
            primary.WriteData();
        }

        /// <summary>
        /// Across all 16 masters, keeps each set's group count but replaces every group with a copy
        /// of master 0's first group.
        /// </summary>
        private void AddAidGroupsAlternate()
        {
            // The source group is fetched before the loop, since master 0 itself is emptied when x
            // is 0.
            SampleAidGroup primaryGroup = spec.Sound.AidMap.GetAidMaster(0).GroupSet.GetSampleAidGroup(0);
            
             for(int x = 0; x < 16; ++x)
            {
                // Remove all of the current aid groups, then append copies of the primary aid group
                SampleAidGroupSet set = spec.Sound.AidMap.GetAidMaster(x).GroupSet;
                set.BeginModifyData();
                int aidGroupCount = set.ChildCount;
                while (set.ChildCount != 0)
                {
                    set.RemoveChild(0);
                }
                
                for(int y = 0; y < aidGroupCount; ++y)
                {                    
                    SampleAidGroup group = new SampleAidGroup(spec);
                    group.AssignParent(set);

                    for(int z = 0; z < primaryGroup.ChildCount; ++z)
                    {
                        // ToArray makes each new aid its own byte array instead of sharing the
                        // source's array.
                        group.AddSampleAid(new SampleAid(spec, primaryGroup.GetSampleAid(z).Data.ToList().ToArray()));
                    }
                    
                    set.AddSampleAidGroup(group);
                }
            }

            // A second pass finishes each set only after every set has been rebuilt, resizing a
            // master only when its set size differs.
            for (int x = 0; x < 16; ++x)
            {
                SampleAidGroupSet set = spec.Sound.AidMap.GetAidMaster(x).GroupSet;
                set.ModifyDataComplete();
                if(set.Size != spec.Sound.AidMap.GetAidMaster(x).SizeInBytes)
                {
                    spec.Sound.AidMap.GetAidMaster(x).Resize(set.Size);
                }

                set.WriteData();
            }
        }

        /// <summary>
        /// Empties the group set of each master larger than 256 bytes, then resizes any master
        /// whose set size no longer matches and writes every set.
        /// </summary>
        private void RemoveAids()
        {
            // Remove all of the AidGroups from each bank except for the first
            for (int x = 0; x < 16; ++x)
            {
                SampleAidMaster master = spec.Sound.AidMap.GetAidMaster(x);
                if (master.SizeInBytes > 256)
                {
                    SampleAidGroupSet primaryGroup = master.GroupSet;
                    
                    primaryGroup.BeginModifyData();
                    // The loop tests master.GroupSet while removing from primaryGroup; both name
                    // the same set.
                    while (master.GroupSet.ChildCount > 0)
                    {
                        primaryGroup.RemoveChild(0);
                    }
                    primaryGroup.ModifyDataComplete();
                }
            }

            for (int x = 0; x < 16; ++x)
            {
                SampleAidMaster master = spec.Sound.AidMap.GetAidMaster(x);

                if (master.GroupSet.Size != master.SizeInBytes)
                {
                    master.Resize(master.GroupSet.Size);
                }

                master.GroupSet.WriteData();
            }
            uint aidTest = spec.Sound.AidMap.Address;
        }

        /// <summary>
        /// Scrambles each user space and throws if any record in it starts or ends on an odd
        /// address, then calls OperationComplete.
        /// </summary>
        private void ScrambleUserData()
        {
            foreach (RecordSpace space in spec.RecordMaster.UserSpace.SpaceList)
            {
                space.Scramble();
                foreach (Record record in space.Records)
                {
                    // For example, a record from 0x1000 to 0x1011 has an odd end and throws.
                    if (record.Start % 2 == 1 ||
                       record.End % 2 == 1)
                    {
                        throw new Exception("odd found");
                    }
                }
            }

            RecordSpaceGroup.OperationComplete(spec);
        }

        /// <summary>
        /// Moves a record into the space that GetSpaceFromFreeSize returns. It returns true only
        /// when the bytes read at start before the move match the bytes at the space's new record
        /// start afterwards.
        /// </summary>
        private bool MoveRecordable(Recordable recordable, uint start, int size)
        {            
            byte[] original = spec.Data.GetBlock(start, size);

            RecordSpace space = spaceGroup.GetSpaceFromFreeSize(size);

            Record record = recordable.Record;            
            // The new start is read before MoveTo, since that is where the moved record is
            // expected to land.
            uint previous = space.GetNewRecordStart(); 
            
            record.Parent.MoveTo(record.Start, space, false);

            byte[] after = spec.Data.GetBlock(previous, size);

            return original.SequenceEqual(after);
        }

        /// <summary>
        /// Reads size / 4 32-bit values before and after moving the record. It returns true only
        /// when every value at the new place plus size equals the old value, so with size 16 an old
        /// value of 0x40 must read 0x30 after the move.
        /// </summary>
        private bool MoveSpriteAidList(Recordable recordable, uint start, int size)
        {
            // in this method also adjust the offsets to be larger
            uint[] originalOffsets = new uint[size / 4];
            // The loop steps 4 bytes at a time, so size 16 reads values at offsets 0, 4, 8 and 12.
            for(int x = 0; x < size; x += 4)
            {
                originalOffsets[x / 4] = spec.Data.Get32(start, x);
            }

            RecordSpace space = spaceGroup.GetSpaceFromFreeSize(size);

            Record record = recordable.Record;
            uint previous = space.GetNewRecordStart(); 

            record.Parent.MoveTo(record.Start, space, false);

            uint[] after = new uint[size / 4];
            for(int x = 0; x < size; x+=4)
            {
                after[x / 4] = spec.Data.Get32(previous, x) + (uint) size;
            }
            return originalOffsets.SequenceEqual(after);
        }

        /// <summary>
        /// Moves the even-numbered aid masters (0, 2, up to 14) the same way as MoveRecordable. It
        /// returns false at the first master whose bytes differ after the move, and masters moved
        /// before that one stay moved.
        /// </summary>
        private bool MoveSoundAidGroups()
        {
            for(int x = 0; x < 16; x+=2)
            {
                SampleAidMaster master = spec.Sound.AidMap.GetAidMaster(x);
                uint originalStart = master.Address;
                int masterSize = master.SizeInBytes;
                byte[] originalBytes = spec.Data.GetBlock(originalStart, masterSize);

                RecordSpace space = spaceGroup.GetSpaceFromFreeSize(masterSize);

                Record record = master.Record;
                uint previous = space.GetNewRecordStart(); 

                record.Parent.MoveTo(record.Start, space, false);

                byte[] after = spec.Data.GetBlock(previous, masterSize);

                if (originalBytes.SequenceEqual(after) == false)
                    return false;
            }

            return true;
        }
    }
}
