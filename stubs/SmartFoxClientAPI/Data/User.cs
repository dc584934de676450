// Stand-in for SmartFoxClientAPI.Data.User, a user of the SmartFox client library.
using System.Collections.Generic;

namespace SmartFoxClientAPI.Data
{
    public class User
    {
        private readonly int id;
        private readonly string name;
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>();

        public User(int id, string name)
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

        public object GetVariable(string varName)
        {
            object value;
            return variables.TryGetValue(varName, out value) ? value : null;
        }

        public void SetVariable(string varName, object value)
        {
            variables[varName] = value;
        }
    }
}
