using ObreLor.GameData;

namespace ObreLor.UnitData
{
    /// <summary>
    /// Property loader of characters and cars: the standard property groups, plus the unit's
    /// command set.
    /// </summary>
    public class UnitPropertyLoader : PropertyLoader
    {
        private CommandSet unitCommandSet;

        public CommandSet UnitCommandSet { get { return unitCommandSet; } }


        public UnitPropertyLoader(GameSpec spec, UnitSF unit)
            : base(spec, unit)
        {
            AddStandardTypes();

            unitCommandSet = new CommandSet();
        }
    }
}
