// Stand-in for SmartFoxClientAPI.Data.Event, named only by a using alias in src; it has no members.
namespace SmartFoxClientAPI.Data
{
    public class Event
    {
    }
}
