// Stand-in for SmartFoxClientAPI.Data.User, a user of the SmartFox client library.
using System.Collections.Generic;

namespace SmartFoxClientAPI.Data
{
    public class User
    {
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>();

        public object GetVariable(string varName)
        {
            object value;
            return variables.TryGetValue(varName, out value) ? value : null;
        }
    }
}
