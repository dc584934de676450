// Stand-in for SmartFoxClientAPI.Data.Room, a room of the SmartFox client library.
namespace SmartFoxClientAPI.Data
{
    public class Room
    {
    }
}
