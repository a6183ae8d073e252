using System.Collections.Generic;

using ObreLor.GameData;

namespace ObreLor.UnitData
{
    /// <summary>
    /// One command of a character's command list. AllCommands keeps the commands of every loaded
    /// game by game type; GameSpec.Close clears and removes its game's entry.
    /// </summary>
    public class UnitCommand
    {
        public static Dictionary<GameType, List<UnitCommand>> AllCommands = new Dictionary<GameType, List<UnitCommand>>();
    }
}
