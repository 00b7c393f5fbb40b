/*
 * Declares an empty public class with only a parameterless constructor.
 */
namespace TestForm
{
    public class EventErrorInfo
    {
        public EventErrorInfo()
        {

        }
    }
}
