using System;
using System.Collections.Generic;

namespace GALRALIN
{
    /// <summary>
    /// Reads a device's key/value answer: one "key: value" a line (e.g. "plockinfo: 1,0,1").
    /// </summary>
    public static class kvParser
    {
        public static Dictionary<string, string> parse(string text)
        {
            var dict = new Dictionary<string, string>();
            foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                    dict[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            return dict;
        }
    }
}
