/*
 * Declares an internal class with no fields and an empty constructor.
 */
namespace LorleRel.Records
{
    class RecordSpec
    {
        public RecordSpec()
        {

        }
    }    
}
