/*
 * Subclasses BaseGuideData with no added members, so every behaviour comes from the base class.
 */
namespace ObreLor.GameData
{
    public class BaseGuideData2I : BaseGuideData
    {
        public BaseGuideData2I()
        {

        }
    }
}
