/*
 * Tracks pointers stored in game data. mapFromSource maps each address holding a 32-bit pointer to
 * the address it points at, and reverseMap lists for each destination the addresses that point to
 * it. Entries come from explicit pairs or from FindPointers, which scans program data for 32-bit
 * values equal to the requested destinations. When blocks move, UpdatePointers takes parallel
 * arrays of old and new addresses and rekeys both maps for moved destinations and for moved
 * pointer locations. It can also write each moved destination's new address into every location
 * that points to it through OnUpdateSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;

namespace ObreLor.Data
{
    public class RomPointerMap
    {
        protected GameSpec spec;
        /// <summary>
        /// Pointer location to destination; each location has one destination.
        /// </summary>
        protected Dictionary<uint, uint> mapFromSource = new Dictionary<uint, uint>();
        /// <summary>
        /// Destination to the pointer locations that refer to it; a location may appear more than
        /// once.
        /// </summary>
        protected Dictionary<uint, List<uint>> reverseMap = new Dictionary<uint, List<uint>>();

        public Dictionary<uint, uint> MapFromSource
        {
            get { return mapFromSource; }
        }

        public Dictionary<uint, List<uint>> ReverseMap
        {
            get { return reverseMap; }
        }

        public RomPointerMap(GameSpec srcSpec)
        {
            spec = srcSpec;
        }

        public void Clear()
        {
            mapFromSource.Clear();
            reverseMap.Clear();
        }

        public void AddReference(HashSet<uint> destinations)
        {
            // Scans once for all destinations, then records every destination that was found
            // together with its locations; destinations that were not found are left out.
            var pointerMap = FindPointers(spec, destinations, null);
            uint[] keys = pointerMap.Keys.ToArray();
            for (int i = 0; i < keys.Length; i++)
            {
                AddReference(pointerMap[keys[i]].ToArray(), keys[i]);
            }
        }

        public void AddReference(uint destination)
        {
            // FindPointers returns null when nothing matches, and that case throws instead of
            // adding an empty entry.
            var sources = FindPointers(spec, destination);
            if (sources != null)
            {
                AddReference(sources, destination);
            }
            else
            {
                throw new InvalidOperationException("Could not find pointers");
            }
        }

        public void AddReference(uint source, uint destination)
        {
            // A location that pointed elsewhere is repointed in mapFromSource, while its entry
            // under the old destination stays.
            mapFromSource[source] = destination;
            if (!reverseMap.ContainsKey(destination))
                {
                    reverseMap[destination] = new List<uint>();
                }
                if (!reverseMap[destination].Contains(source))
                {
                    reverseMap[destination].Add(source);
                }
        }



        public void AddReference(uint[] sources, uint destination)
        {
            for (int i = 0; i < sources.Length; i++)
            {
                mapFromSource[sources[i]] = destination;
            }

            if (!reverseMap.ContainsKey(destination))
            {
                reverseMap[destination] = new List<uint>();
            }

            //I feel like maybe we should only add unique addresses but i don't know how to handle if the user
            //rightclicks the menu twice for some weird reason.
            reverseMap[destination].AddRange(sources);
        }

        /// <summary>
        /// Runs three passes and applies the results only at the end, because a new address may
        /// equal an old address still waiting to be processed.
        /// </summary>
        public virtual void UpdatePointers(uint[] oldAddresses, uint[] newAddresses, bool performDataUpdate)
        {
            if ((oldAddresses == null) || (newAddresses == null))
                throw new ArgumentException("Addresses cannot be null");

            if (oldAddresses.Length != newAddresses.Length)
                throw new ArgumentException("Address Length Discrepancy");

            // One table serves both moved destinations and moved pointer locations.
            var map = GenerateNewPositionMap(oldAddresses, newAddresses);
            var avoidedContainsKey = new Dictionary<uint, List<uint>>(); //to account for changed indexes based upon insertion order of elements below

            for (int x = 0; x < oldAddresses.Length; x++)
            {
                var oldAddress = oldAddresses[x];
                var newAddress = newAddresses[x];
                // Builds the new location list for a moved destination, translating locations that
                // also moved; it is stored under the new address and applied after the other
                // passes.
                if (reverseMap.ContainsKey(oldAddress))
                {
                    var tempList = new List<uint>();
                    for (int y = 0; y < reverseMap[oldAddress].Count; y++)
                    {
                        if (map.ContainsKey(reverseMap[oldAddress][y]))
                        {
                            tempList.Add(map[reverseMap[oldAddress][y]]);
                        }
                        else
                        {
                            tempList.Add(reverseMap[oldAddress][y]);
                        }
                    }
                    avoidedContainsKey[newAddress] = tempList;
                    if (performDataUpdate)
                    {
                        // Writes the new destination value into each of the translated locations.
                        OnUpdateSource(newAddress, tempList);
                    }
                }

            }

            for (int x = 0; x < oldAddresses.Length; x++)
            {
                var oldAddress = oldAddresses[x];
                if (reverseMap.ContainsKey(oldAddress))
                {
                    for (int y = 0; y < reverseMap[oldAddress].Count; y++)
                    {
                        uint src = reverseMap[oldAddress][y];
                        // Locations that moved themselves are rekeyed by the third pass.
                        if (!map.ContainsKey(src))
                        {
                            mapFromSource[src] = map[oldAddress];
                        }
                    }
                }

                reverseMap.Remove(oldAddress);
            }

            var tempMapFromSrc = new Dictionary<uint, uint>();
            // fairly inneficent but easier than updating references in reverseMap.
            var updatedIndexes = new Dictionary<uint, List<int>>();
            // Rekeys moved pointer locations: the new location takes over the old one's
            // destination, translated if that destination also moved. Otherwise the old location
            // is replaced inside the destination's list.
            for (int i = 0; i < oldAddresses.Length; i++)
            {
                uint oldAddress = oldAddresses[i];
                uint newAddress = newAddresses[i];
                if (mapFromSource.ContainsKey(oldAddress))
                {
                    uint orgSrc, destination;
                    orgSrc = newAddress;
                    destination = mapFromSource[oldAddress];
                    if (map.ContainsKey(destination))
                    {
                        tempMapFromSrc[orgSrc] = map[destination];
                    }
                    else
                    {
                        tempMapFromSrc[orgSrc] = destination;
                        int foundIndex = -1;
                        int currIndex = 0;
                        // Picks the last entry equal to the old location whose position has not
                        // been replaced yet. Example: list S1, S2 with S1 moving to S2 and S2
                        // moving to S1: the first replacement gives S2, S2 and marks position 0,
                        // then the second matches only position 1 and gives S2, S1.
                        reverseMap[destination].ForEach(x =>
                        {
                            if (x == oldAddress && !(updatedIndexes.ContainsKey(destination) && updatedIndexes[destination].Contains(currIndex)))
                            {
                                if (foundIndex != -1 && updatedIndexes.ContainsKey(destination))
                                {
                                    if (updatedIndexes[destination].FindIndex(y => y == foundIndex) != -1)
                                    {
                                        throw new InvalidOperationException("Duplicate indexes found");
                                    }
                                }
                                foundIndex = currIndex;
                            }
                            currIndex++;
                        });

                        reverseMap[destination][foundIndex] = orgSrc;
                        if ( ! updatedIndexes.ContainsKey(destination))
                        {
                            updatedIndexes[destination] = new List<int>();
                        }
                        updatedIndexes[destination].Add(foundIndex);
                    }
                    // The new key is added from tempMapFromSrc at the end, so it cannot overwrite
                    // an old key that is still to be processed.
                    mapFromSource.Remove(oldAddress);

                }

            }
            
            var dictKeys = avoidedContainsKey.Keys.ToList();
            for (int i = 0; i < dictKeys.Count; i++)
            {
                reverseMap[dictKeys[i]] = avoidedContainsKey[dictKeys[i]];
            }

            var revKeys = tempMapFromSrc.Keys.ToList();
            for (int i = 0; i < revKeys.Count; i++)
            {
                mapFromSource[revKeys[i]] = tempMapFromSrc[revKeys[i]];
            }
        }

        /// <summary>
        /// If an old address appears twice, its last new address wins.
        /// </summary>
        public static Dictionary<uint, uint> GenerateNewPositionMap(uint[] oldAddresses, uint[] newAddresses)
        {
            var map = new Dictionary<uint, uint>();
            for (int x = 0; x < oldAddresses.Length; x++)
            {
                map[oldAddresses[x]] = newAddresses[x];
            }
            return map;
        }

        public bool SourceExists(uint source)
        {
            return mapFromSource.ContainsKey(source);
        }

        public void RemoveFromSrc(uint source)
        {
            if (!mapFromSource.ContainsKey(source))
            {
                throw new ArgumentException("Source does not exist");
            }

            var destination = mapFromSource[source];
            if(!reverseMap.ContainsKey(destination))
            {
                throw new ArgumentException("Destination does not exist");
            }
            // List.Remove drops only the first matching entry, so a location added twice keeps one
            // entry.
            reverseMap[destination].Remove(source);
            mapFromSource.Remove(source);
        }

        public void RemoveFromDest(uint destination)
        {
            if (!reverseMap.ContainsKey(destination))
            {
                throw new ArgumentException("Destination Does not exist");
            }

            // Throws on the first location missing from mapFromSource, after earlier locations
            // have already been removed.
            var sources = reverseMap[destination];
            for (int i = 0; i < sources.Count; i++)
            {
                if (!mapFromSource.ContainsKey(sources[i]))
                {
                    throw new ArgumentException("Source does not exist");
                }
                mapFromSource.Remove(sources[i]);
            }
            reverseMap.Remove(destination);
        }

        /// <summary>
        /// Stores newSource as a 32-bit value at each address in the list; subclasses may override
        /// how pointers are written.
        /// </summary>
        protected virtual void OnUpdateSource(uint newSource, List<uint> destinations)
        {
            for (int i = 0; i < destinations.Count; i++)
                spec.Data.Set32(destinations[i], newSource);
        }

        /// <summary>
        /// Returns 0 when the destination is unknown or its list is null.
        /// </summary>
        private int CountSources(uint source, uint destination)
        {
            int count = 0;
            if (!reverseMap.ContainsKey(destination) || reverseMap[destination] == null)
            {
                return 0;
            }
            reverseMap[destination].ForEach(x =>
            {
                if (x == source) count++;
            });
            return count;
        }

        public uint GetDestination(uint childOffset)
        {
            // The message shows the missing location as eight hex digits.
            if(!mapFromSource.ContainsKey(childOffset)) { throw new System.Exception(String.Format("Source does not exist: {0:X8}", childOffset)); }
            return mapFromSource[childOffset];
        }

        public bool ContainsDest(uint destination)
        {
            return reverseMap.ContainsKey(destination);
        }

        public static uint[] FindPointers(GameSpec spec, uint destination)
        {
            uint[] subAddresses = null;
            var destSet = new HashSet<uint>();
            destSet.Add(destination);
            Dictionary<uint, List<uint>> returnHash;
            returnHash = FindPointers(spec, destSet, null);

            // The result stays null when no match was found, which AddReference(uint) relies on.
            if (returnHash.ContainsKey(destination))
                subAddresses = returnHash[destination].ToArray();
            return subAddresses;
        }

        /// <summary>
        /// Every byte offset is tried, so unaligned and overlapping 32-bit values count. Addresses
        /// start at 0x06000000, and the last read covers the final 4 bytes of ProgramData. A value
        /// of 0 never matches, and locations in exclusionHash are skipped.
        /// </summary>
        public static Dictionary<uint, List<uint>> FindPointers(GameSpec spec, HashSet<uint> pointerHash, HashSet<uint> exclusionHash)
        {
            // An empty or null set throws before any scan.
            if((pointerHash == null) || (pointerHash.Count == 0)) { throw new System.ArgumentException("RomPointerSet: Source of Pointers is not set or is empty"); }
            uint tempAddress;
            uint itemAddress;
            var dataHash = new Dictionary<uint, List<uint>>();

            if (exclusionHash == null)
            {
                exclusionHash = new HashSet<uint>();
            }

            tempAddress = 0x06000000;
            int romSize = spec.ProgramData.Length;
            // Example: ProgramData of 16 bytes gives 13 reads, at 0x06000000 through 0x0600000C.
            while (tempAddress <= 0x06000000 + romSize - 4)
            {
                itemAddress = spec.Data.Get32(tempAddress);
                if ((itemAddress != 0) && (pointerHash.Contains(itemAddress)) && ! 
                    exclusionHash.Contains(tempAddress))
                {
                    if (!dataHash.ContainsKey(itemAddress))
                    {
                        dataHash[itemAddress] = new List<uint>();
                    }
                    // A destination collects every location that holds its value, in ascending
                    // address order.
                    dataHash[itemAddress].Add(tempAddress);
                }
                tempAddress++;
            }

            return dataHash;
        }
    }
}
