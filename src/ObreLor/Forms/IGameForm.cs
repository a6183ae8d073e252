using ObreLor.GameData;

namespace ObreLor.Forms
{
    /// <summary>
    /// IGameForm interface
    /// </summary>
    public interface IGameForm
    {
        /// <summary>
        /// Rom Close event handler
        /// </summary>
        /// <param name="type">GameType type of rom closing</param>
        void RomClose(GameType type);

        /// <summary>
        /// Rom Load event handler
        /// </summary>
        /// <param name="type">GameType type of rom loading</param>
        void RomLoad(GameType type);
    }
}
