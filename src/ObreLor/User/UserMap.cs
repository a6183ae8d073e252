/*
 * Abstract base for user data maps. It keeps the GameSpec given at construction for subclasses,
 * which supply their identifiers, binary save and load, base-data loading and clearing.
 */
using System.IO;

using ObreLor.Data;
using ObreLor.GameData;

namespace ObreLor.User
{
    public abstract class UserMap
    {
        protected GameSpec gameSpec;

        public abstract int GuideIndex { get; }
        public abstract string GuideKey { get; }
        public abstract string PathName { get; }
        public abstract string Filename { get; }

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
