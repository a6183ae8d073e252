/*
 * Derives from BaseGuideData and adds nothing; its empty constructor leaves all setup to the base.
 */
namespace ObreLor.GameData
{
    public class BaseGuideData3S : BaseGuideData
    {
        public BaseGuideData3S()
        {

        }
    }
}
