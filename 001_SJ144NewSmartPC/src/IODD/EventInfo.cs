/*
 * Plain record of an event's code, type, name and description as public fields, each starting as
 * an empty string.
 */
namespace IODD
{
    public class EventInfo
    {
        public string Code;
        public string Type;
        public string Name;
        public string Description;

        public EventInfo()
        {
            Code = string.Empty;
            Type = string.Empty;
            Name = string.Empty;
            Description = string.Empty;
        }
    }
}
