namespace ObreLor.Sound
{
    using GameData;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Pairs a raw sample's bytes with its details so both can be added to the target's raw data
    /// map in one call.
    /// </summary>
    public class RawSoundPack
    {
        public SampleDataDetails Details;
        public SampleBlock Block;

        public RawSoundPack(SampleBlock block, SampleDataDetails details)
        {
            Block = block;
            Details = details;
        }
    }

    /// <summary>
    /// Gathers what one source sound effect depends on: its node byte groups, the bank and group
    /// references inside them, the sample aid groups those references name, and the raw samples
    /// those groups use. Convert rebuilds all of it in a target game.
    /// </summary>
    public class SEPack
    {
        private SoundEffect effect;
        private GameSpec spec;

        // This is a map from the hash sample aid group cumulative value (string) to
        // a list of the reference locations in the separatedData list
        private Dictionary<string, List<SEByteRef>> byteRefMap = new Dictionary<string, List<SEByteRef>>();

        // This is a map from the hash sample aid group cumulative value (string) to
        // its bank and group number (int)
        private Dictionary<string, int[]> sampleAidValues = new Dictionary<string, int[]>();        

        // This is a map between the hash sample aid group cumulative value (string)
        // and the source sample aid group
        private Dictionary<string, SampleAidGroup> sampleAidMap = new Dictionary<string, SampleAidGroup>();

        // This is a map between the hash sample aid group cumulative value (string)
        // and the list of raw sample indices
        private Dictionary<string, List<int>> rawSampleMap = new Dictionary<string, List<int>>();

        // This is a map between the raw sample number (int) and the RawSoundPack
        // which contains the sound data and the sound details to export the unused data
        // including environment, volume, and playback data
        private Dictionary<int, RawSoundPack> rawSampleHash = new Dictionary<int, RawSoundPack>();
            
        /// <summary>
        /// One entry per effect node, in node order. Each entry holds that node's byte groups, and
        /// each group starts with a byte whose high bit is set. Convert edits these arrays in place
        /// and then joins them back into nodes.
        /// </summary>
        private List<List<byte[]>> separatedData = new List<List<byte[]>>();
        

        public SEPack(GameSpec spec, SoundEffect effect)
        {
            this.effect = effect;
            this.spec = spec;

            // Loading happens here, so the pack reflects the source data as it stood when the pack
            // was built.
            Load();
        }

        /// <summary>
        /// The order matters. Nodes must be split before references are scanned, and MapAidGroups
        /// needs the bank/group keys that the scan produces.
        /// </summary>
        private void Load()
        {
            for(int x = 0; x < effect.ChildCount; ++x)
            {
                separatedData.Add(GetAidDetails(effect.GetNodeByIndex(x)));
            }

            for (int x = 0; x < separatedData.Count; ++x)
            {
                ProcessNodeBytes(x, separatedData[x]);
            }

            MapAidGroups();
        }

        /// <summary>
        /// Returns false before anything is written to the target when no bank has room for all the
        /// groups. Otherwise it adds raw samples and groups, and replaces the effect at
        /// targetIndex. The byte groups in separatedData are changed in place.
        /// </summary>
        public bool Convert(GameSpec target, int targetIndex)
        {
            // Create the new effect
            // Get an AID index that supports the collection of all data
            // Copy all of those sample ideas to the AID(s)
            // Copy all sample acidgroups to the aid
            // Copy all of the raw samples to the 
            SoundEffect copyEffect = new SoundEffect(target, true);
                        
            int totalAidGroupCount = 0;

            List<SAGTarget> orderedGroupMap = new List<SAGTarget>();
            foreach(string key in sampleAidMap.Keys)
            {
                orderedGroupMap.Add(new SAGTarget(key, sampleAidMap[key]));
                totalAidGroupCount++;
            }

            // Groups are added to the target largest first.
            orderedGroupMap = orderedGroupMap.OrderByDescending(x => x.Group.Size).ToList();
            List<int> sizes = new List<int>();
            for(int x = 0; x < orderedGroupMap.Count; ++x)
            {
                sizes.Add(orderedGroupMap[x].Group.Size);
            }
            // The size list is passed in ascending order, separately from the descending order
            // used for placement.
            sizes.Sort();

            int aidGroupMasterIndex = target.Sound.AidMap.GetFreeGroupSet(totalAidGroupCount, sizes.ToArray());
            if(aidGroupMasterIndex == -1)
            {
                // Return out. there is no more room to add the new sfx samples
                return false;
            }
            SampleAidGroupSet targetGroupSet = target.Sound.AidMap.GetAidMaster(aidGroupMasterIndex).GroupSet;

            // This is here for status checking of the new group set size
            SampleAidMaster targetGroupSetMaster = target.Sound.AidMap.GetAidMaster(aidGroupMasterIndex);
            // Taken before any group is added, so growth of the set can be detected after the
            // loop.
            int currentGroupSetSizeInBytes = targetGroupSetMaster.SizeInBytes;

            // Start moving sample aid group data over to the target file
            for(int x = 0; x < orderedGroupMap.Count; ++x)
            {
                SAGTarget value = orderedGroupMap[x];
                string key = value.Key;
                // The copy belongs to the target. Only its raw sample indices are rewritten, and
                // the source group is left as it was.
                SampleAidGroup group = (SampleAidGroup) value.Group.GetCopy(target);

                for (int y = 0; y < value.Group.ChildCount; ++y)
                {
                    // rawSampleMap[key] holds one raw index per sample aid, in the same order as
                    // the aids, as MapAidGroups builds it.
                    SampleBlock block = rawSampleHash[rawSampleMap[key][y]].Block;
                    SampleDataDetails details = rawSampleHash[rawSampleMap[key][y]].Details;
                    int newRawSampleIndex = target.Sound.RawDataMap.AddSampleData(target, block.GetBytes(), details);

                    // Stored as ushort, so a raw index above 65535 wraps.
                    group.GetSampleAid(y).RawSampleIndex = (ushort) newRawSampleIndex;
                }

                targetGroupSet.BeginModifyData();
                int newAidGroupIndex = targetGroupSet.AddSampleAidGroup(group);

                // Every reference filed under this key is re-pointed. A 0xC2 group gets the new
                // bank and a 0xC4 group gets the new group index, each cut to one byte.
                foreach(SEByteRef reference in byteRefMap[key])
                {
                    byte refType = separatedData[reference.Node][reference.ByteGroup][0];

                    // A byte group that holds only its command byte throws on index 1 and is left
                    // unchanged.
                    try
                    {
                        switch (refType)
                        {
                            case 0xC2: // sets the bank
                                separatedData[reference.Node][reference.ByteGroup][1] = (byte)aidGroupMasterIndex;
                                break;
                            case 0xC4: // sets the group within that bank
                                separatedData[reference.Node][reference.ByteGroup][1] = (byte)newAidGroupIndex;
                                break;
                        }
                    }
                    catch
                    {
                        // Some setsoundpack data is missing lots of data at this time
                    }
                }
            }

            // Each node is rebuilt by joining its byte groups in their original order.
            for(int x = 0; x < separatedData.Count; ++x)
            {
                List<byte> bytes = new List<byte>();
                for (int y = 0; y < separatedData[x].Count; ++y)
                {
                    bytes.AddRange(separatedData[x][y]);                    
                }

                EffectNode node = new EffectNode(target);
                node.SetData(bytes.ToArray());

                copyEffect.AddNode(node);
            }

            // Check the size of the new sound effect group set in comparison
            // to the current size of the data available
            if(currentGroupSetSizeInBytes < targetGroupSet.Size)
            {
                targetGroupSetMaster.Resize(targetGroupSet.Size);
            }

            // The group set is completed and written only after the resize, so the written data
            // fits the bank's area.
            copyEffect.ModifyDataComplete();

            targetGroupSet.ModifyDataComplete();
            targetGroupSet.WriteData();

            int oldEffectSize = target.Sound.EffectMaster.EffectGroup.GetEffectByIndex(targetIndex).Size;
            target.Sound.EffectMaster.EffectGroup.BeginModifyData();
            // Replaces whatever effect was already at targetIndex.
            target.Sound.EffectMaster.EffectGroup.SetSoundEffect(targetIndex, copyEffect);
            target.Sound.EffectMaster.EffectGroup.ModifyDataComplete();

            int ssepSizeChange = copyEffect.Size - oldEffectSize;
            if(ssepSizeChange != 0)
            {
                target.Sound.EffectMaster.Resize(target.Sound.EffectMaster.SizeInBytes + ssepSizeChange);
            }

            target.Sound.EffectMaster.EffectGroup.WriteData();

            return true;
        }

        /// <summary>
        /// Splits a node into groups. Each group starts at a high-bit byte and runs to the next
        /// high-bit byte or the end. Bytes before the first high-bit byte are dropped. Example: 05
        /// C2 03 C4 11 FF gives [C2 03], [C4 11], [FF].
        /// </summary>
        private List<byte[]> GetAidDetails(EffectNode node)
        {
            List<byte[]> dataBytes = new List<byte[]>();

            int index = 0;
            byte[] data = node.GetData();
            while (index < data.Length)
            {
                List<byte> bytes = new List<byte>();
                byte b = data[index];
                if ((b & 0x80) == 0x80)
                {
                    do
                    {
                        bytes.Add(b);
                        index++;
                        if (data.Length <= index)
                            break;
                        b = data[index];
                    } while ((b & 0x80) != 0x80);

                    dataBytes.Add(bytes.ToArray());
                }
                else
                {
                    index++;
                }
            }

            return dataBytes;
        }

        /// <summary>
        /// Keys whose lookup throws get no entry in sampleAidMap or rawSampleMap. Convert therefore
        /// copies no group for them, and their byte references keep their source values. Each raw
        /// sample is fetched once, even when several aids use it.
        /// </summary>
        private void MapAidGroups()
        {
            SampleAidMap aidMap = spec.Sound.AidMap;
            foreach(string dataIndex in sampleAidValues.Keys)
            {
                int[] vals = sampleAidValues[dataIndex];
                int aidMasterIndex = vals[0];
                int aidGroupIndex = vals[1];
                SampleAidGroup group;
                try
                {
                    // A group number of -1 is read as group 0.
                    group = aidMap.GetAidMaster(aidMasterIndex).GroupSet.GetSampleAidGroup(aidGroupIndex == -1 ? 0 : aidGroupIndex);
                }
                catch
                {
                    group = null;
                }
                if(group != null)
                {
                    sampleAidMap[dataIndex] = group;
                    List<int> rawIndices = new List<int>();
                    for (int x = 0; x < group.ChildCount; ++x)
                    {
                        int rawIndex = group.GetSampleAid(x).RawSampleIndex;
                        if(rawSampleHash.ContainsKey(rawIndex) == false)
                        {
                            rawSampleHash[rawIndex] = new RawSoundPack(
                                spec.Sound.RawDataMap.GetSampleBlock(rawIndex),
                                spec.Sound.RawDataMap.GetSampleDetails(rawIndex)
                            );
                        }
                        rawIndices.Add(rawIndex);
                    }

                    rawSampleMap[dataIndex] = rawIndices;
                }
            }
        }

        /// <summary>
        /// Scans until a byte group that begins with 0xFF. A node without one runs past the end of
        /// the list and throws. The bank and group values carry over between groups. For example,
        /// C2 03 then C4 11 files the C2 group under "0300" and the C4 group under "0311".
        /// </summary>
        private void ProcessNodeBytes(int nodeIndex, List<byte[]> byteGroups)
        {
            int x = 0;

            int aidMaster = -1;
            int aidGroup = -1;

            bool dataReady = false;

            for(; byteGroups[x][0] != 0xFF; ++x)
            {
                byte aref = byteGroups[x][0];

                if (aref == 0xC2)
                {
                    // Look at the data now because the group data comes after
                    // Should only be seen 0xC4 XX YY AA BB C4 YY AA BB - This structure
                    // but we should account for scrambling these data points too
                    try
                    {
                        aidMaster = byteGroups[x][1];
                    }
                    catch
                    {
                        // Data was shortened and really does not have the byte
                        // we are looking for
                        aidMaster = 0;
                    }
                    dataReady = true;
                }
                else if (aref == 0xC4)
                {
                    try
                    {
                        aidGroup = byteGroups[x][1];
                    }
                    catch
                    {
                        // Data was shortened and really does not have the byte
                        // we are looking for
                        aidGroup = 0;
                    }
                    dataReady = true;
                }

                if (dataReady)
                {
                    AddReference(nodeIndex, x, aidMaster, aidGroup == -1 ? 0 : aidGroup);
                    dataReady = false;
                }
            }
        }
        
        /// <summary>
        /// Every reference is kept. The bank and group numbers are stored only the first time a key
        /// is seen.
        /// </summary>
        public void AddReference(int nodeNum, int byteGroupNum,
            int bankNum, int groupNum)
        {
            string idxString = GetHash(bankNum, groupNum);

            if(byteRefMap.ContainsKey(idxString) == false)
            {
                byteRefMap[idxString] = new List<SEByteRef>();
            }

            byteRefMap[idxString].Add(new SEByteRef(nodeNum, byteGroupNum));

            if(sampleAidValues.ContainsKey(idxString) == false)
            {
                sampleAidValues[idxString] = new int[] { bankNum, groupNum };
            }
        }

        /// <summary>
        /// Each number is cut to a byte and written as two hex digits. Bank 3 with group 17 gives
        /// "0311", and a bank of -1 gives "FF".
        /// </summary>
        private string GetHash(int bankNum, int groupNum)
        {
            string bank = ((byte)bankNum).ToString("X2");
            string group = ((byte)groupNum).ToString("X2");
            
            return bank + group;
        }
    }

    /// <summary>
    /// Locates one byte group: Node indexes separatedData, and ByteGroup indexes the groups within
    /// that node.
    /// </summary>
    public class SEByteRef
    {
        public int Node;
        public int ByteGroup;

        public SEByteRef(int node, int byteGroup)
        {
            Node = node;
            ByteGroup = byteGroup;
        }
    }

    /// <summary>
    /// Keeps a group's key alongside the group, so the groups can be sorted by size without losing
    /// the key.
    /// </summary>
    public class SAGTarget
    {
        public string Key;
        public SampleAidGroup Group;

        public SAGTarget(string key, SampleAidGroup group)
        {
            Key = key;
            Group = group;
        }
    }
}
