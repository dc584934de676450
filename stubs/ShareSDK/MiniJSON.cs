// Stand-in for cn.sharesdk.unity3d.MiniJSON, the ShareSDK plug-in's JSON helper (encoding only).
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace cn.sharesdk.unity3d
{
    /// <summary>
    /// Encodes a value tree as JSON text: null is written as null, NaN and infinite numbers are
    /// written as null, enums are written as their numbers, and any other unknown type is written
    /// as its invariant string.
    /// </summary>
    public class MiniJSON
    {
        public static string jsonEncode(object json)
        {
            StringBuilder builder = new StringBuilder();
            WriteValue(json, builder);
            return builder.ToString();
        }

        private static void WriteValue(object value, StringBuilder builder)
        {
            if (value == null)
            {
                builder.Append("null");
            }
            else if (value is string s)
            {
                WriteString(s, builder);
            }
            else if (value is char c)
            {
                WriteString(c.ToString(), builder);
            }
            else if (value is bool b)
            {
                builder.Append(b ? "true" : "false");
            }
            else if (value is IDictionary dict)
            {
                builder.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in dict)
                {
                    if (!first)
                    {
                        builder.Append(',');
                    }
                    first = false;
                    WriteString(Convert.ToString(entry.Key, CultureInfo.InvariantCulture), builder);
                    builder.Append(':');
                    WriteValue(entry.Value, builder);
                }
                builder.Append('}');
            }
            else if (value is IEnumerable list)
            {
                builder.Append('[');
                bool first = true;
                foreach (object item in list)
                {
                    if (!first)
                    {
                        builder.Append(',');
                    }
                    first = false;
                    WriteValue(item, builder);
                }
                builder.Append(']');
            }
            else if (value is float || value is double)
            {
                double d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                if (double.IsNaN(d) || double.IsInfinity(d))
                {
                    builder.Append("null");
                }
                else
                {
                    builder.Append(d.ToString("R", CultureInfo.InvariantCulture));
                }
            }
            else if (value is sbyte || value is byte || value is short || value is ushort || value is int
                     || value is uint || value is long || value is ulong || value is decimal)
            {
                builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (value is Enum)
            {
                builder.Append(Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                WriteString(Convert.ToString(value, CultureInfo.InvariantCulture), builder);
            }
        }

        private static void WriteString(string s, StringBuilder builder)
        {
            builder.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\b': builder.Append("\\b"); break;
                    case '\f': builder.Append("\\f"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            builder.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            builder.Append('"');
        }
    }
}
