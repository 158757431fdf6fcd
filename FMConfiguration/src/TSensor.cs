/*
 * Holds one sensor reading, stored as strings, together with its sensor type. A reading counts as
 * valid once both id and temperature are set; humidity and mark may stay null.
 */
namespace FMConfiguration
{
    public class TSensor
    {

        public OWsensorType sType { get; set; }

        public string id { get; set; }
        public string temp { get; set; }
        public string humidity { get; set; }
        public string mark { get; set; }


        public bool IsValid()
        {
            return (id != null && temp != null);
        }

        public TSensor(OWsensorType SType)
        {
            sType = SType;
        }

    }
}
