using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.UnitData.Missile
{
    /// <summary>
    /// Property loader of the missile unit: the standard property groups, plus its missile
    /// configs. The configs are reached through the pointer at configPointerSource rather than
    /// through the unit's own table, so only their count is kept here.
    /// </summary>
    public class MissilePropertyLoader : PropertyLoader
    {
        private int sourceConfigCount;


        public MissilePropertyLoader(GameSpec spec, UnitSF unit, int sourceConfigCount, uint configPointerSource)
            : base(spec, unit)
        {
            this.sourceConfigCount = sourceConfigCount;

            AddStandardTypes();
            AddType(PropertyType.MissileConfig, NodeType.MissileConfig);
        }

        /// <summary>
        /// The config count is the one the spec gives.
        /// </summary>
        protected override int GetCountFromData(PropertyType type)
        {
            if (type == PropertyType.MissileConfig)
            {
                return sourceConfigCount;
            }

            return base.GetCountFromData(type);
        }
    }
}
