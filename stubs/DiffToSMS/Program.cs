// Stand-in for DiffToSMS.exe, the outside tool that the program's "Generate SMS" menu starts (no
// part of the program): reads the changed parameters the program wrote, keeps those its parameter
// list lets go by SMS, and shows them as SMS text. See the README.
//   DiffToSMS [-d] -f <file> -l <list.cfglst>
//   -f  the changes: configuration packets (each: LE16 length, then LE16 record count and records
//       of LE16 id, a length byte and the value), as the program's FileIO writes them
//   -l  the parameter list (see CFGList1.cfglst): a relative name is looked for in the working
//       folder, then beside this program
//   -d  the file is the program's temporary one: deleted once read
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DiffToSMS
{
    static class Program
    {
        /// <summary>The most characters one SMS takes.</summary>
        const int SmsLength = 160;
        const string Command = "cfg ";

        [STAThread]
        static int Main(string[] args)
        {
            string file = null, list = null, text;
            bool delete = false;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i] == "-d")
                        delete = true;
                    else if (args[i] == "-f" && i + 1 < args.Length)
                        file = args[++i];
                    else if (args[i] == "-l" && i + 1 < args.Length)
                        list = args[++i];
                    else
                        throw new ArgumentException("unknown argument " + args[i]);
                }
                if (file == null || list == null)
                    throw new ArgumentException("usage: DiffToSMS [-d] -f <file> -l <list.cfglst>");
                var parameters = Read(File.ReadAllBytes(file));
                if (delete)
                    File.Delete(file);
                text = Sms(parameters, Kinds(File.ReadAllLines(Find(list))));
            }
            catch (Exception e)
            {
                text = "DiffToSMS: " + e.Message;
            }
            Console.WriteLine(text);
            Show(text);
            return text.StartsWith("DiffToSMS: ") ? 1 : 0;
        }

        static string Find(string list)
        {
            if (Path.IsPathRooted(list) || File.Exists(list))
                return list;
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, list);
        }

        /// <summary>The parameters (id, value) of the packets, in their order.</summary>
        static List<KeyValuePair<int, byte[]>> Read(byte[] data)
        {
            var parameters = new List<KeyValuePair<int, byte[]>>();
            for (int at = 0; at + 2 <= data.Length; )
            {
                int end = at + 2 + (data[at] | data[at + 1] << 8), count = data[at + 2] | data[at + 3] << 8;
                for (at += 4; count > 0; count--)
                {
                    if (at + 3 > end || at + 3 + data[at + 2] > end || end > data.Length)
                        throw new InvalidDataException("the changes file is cut short");
                    parameters.Add(new KeyValuePair<int, byte[]>(data[at] | data[at + 1] << 8, data.Skip(at + 3).Take(data[at + 2]).ToArray()));
                    at += 3 + data[at + 2];
                }
                at = end;
            }
            return parameters;
        }

        /// <summary>
        /// The list: one line a parameter or a run of them, "id kind" or "first-last kind" (kinds: u
        /// unsigned number, i signed number, t text, x bytes in hex); "#" starts a comment.
        /// </summary>
        static Dictionary<int, char> Kinds(string[] lines)
        {
            var kinds = new Dictionary<int, char>();
            foreach (string line in lines)
            {
                string[] fields = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 0)
                    continue;
                string[] range = fields[0].Split('-');
                if (fields.Length != 2 || "uitx".IndexOf(fields[1]) < 0 || fields[1].Length != 1)
                    throw new InvalidDataException("parameter list: bad line \"" + line + "\"");
                for (int id = int.Parse(range[0]); id <= int.Parse(range[range.Length - 1]); id++)
                    kinds[id] = fields[1][0];
            }
            return kinds;
        }

        static string Value(byte[] value, char kind)
        {
            switch (kind)
            {
                case 't':
                    return Encoding.ASCII.GetString(value);
                case 'x':
                    return string.Concat(value.Select(b => b.ToString("X2")));
                default:
                    long number = 0;
                    for (int i = value.Length - 1; i >= 0; i--)
                        number = number << 8 | value[i];
                    if (kind == 'i' && value.Length > 0 && value.Length < 8 && (value[value.Length - 1] & 0x80) != 0)
                        number -= 1L << 8 * value.Length;
                    return number.ToString();
            }
        }

        /// <summary>
        /// One SMS a line: "cfg id:value;id:value...", each at most SmsLength characters; then the
        /// changed parameters the list doesn't let go by SMS.
        /// </summary>
        static string Sms(List<KeyValuePair<int, byte[]>> parameters, Dictionary<int, char> kinds)
        {
            var messages = new List<string>();
            string sms = "";
            foreach (var p in parameters.Where(p => kinds.ContainsKey(p.Key)))
            {
                string item = p.Key + ":" + Value(p.Value, kinds[p.Key]);
                if (sms != "" && Command.Length + sms.Length + 1 + item.Length > SmsLength)
                {
                    messages.Add(Command + sms);
                    sms = "";
                }
                sms += (sms == "" ? "" : ";") + item;
            }
            if (sms != "")
                messages.Add(Command + sms);
            var left = parameters.Where(p => !kinds.ContainsKey(p.Key)).Select(p => p.Key.ToString()).ToArray();
            if (messages.Count == 0)
                messages.Add("No changes to send by SMS.");
            if (left.Length > 0)
                messages.Add("Not sent by SMS: " + string.Join(", ", left));
            return string.Join(Environment.NewLine, messages);
        }

        static void Show(string text)
        {
            var form = new Form { Text = "DiffToSMS", ClientSize = new Size(560, 260), StartPosition = FormStartPosition.CenterScreen };
            var box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = text, Font = new Font(FontFamily.GenericMonospace, 9) };
            var close = new Button { Text = "Close" };
            close.Click += (s, e) => form.Close();
            box.SetBounds(10, 10, 540, 200);
            close.SetBounds(470, 222, 80, 26);
            form.Controls.AddRange(new Control[] { box, close });
            form.CancelButton = close;
            Application.Run(form);
        }
    }
}
