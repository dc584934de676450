// Stand-in for SmartFoxClientAPI.Data.Room, a room of the SmartFox client library.
namespace SmartFoxClientAPI.Data
{
    public class Room
    {
        private readonly int id;
        private readonly string name;

        public Room(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public int GetId()
        {
            return id;
        }

        public string GetName()
        {
            return name;
        }

        public override string ToString()
        {
            return "Room(" + id + ", " + name + ")";
        }
    }
}
