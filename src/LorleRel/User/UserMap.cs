/*
 * Abstract base for guide data blocks, each with an index and key, that save and load through
 * binary streams and share the GameSpec passed in.
 */
using System.IO;
using ObreLor.GameData;

namespace LorleRel.User
{
    public abstract class UserMap
    {
        protected GameSpec gameSpec;

        public abstract int GuideIndex { get;}
        public abstract string GuideKey { get; }

        public abstract void SaveData(BinaryWriter w);
        public abstract void LoadData(BinaryReader r);
        public abstract void LoadBaseData();
        public abstract void Clear();

        public UserMap(GameSpec spec)
        {
            gameSpec = spec;
        }
    }
}
