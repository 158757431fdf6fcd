/*
 * Holds the three version strings of a BT module and checks whether they have been set.
 */
namespace FMConfiguration
{
    public class BTVersion
    {
        public string BLVersion { get; set; }   
        public string APVersion { get; set; } 
        public string SDVersion { get; set; } 

        public bool IsValid()
        {
            return SDVersion != null && APVersion != null && BLVersion != null;
        }
        /// <summary>
        /// Stricter than IsValid: it also rejects any version that is exactly the text "n/a",
        /// compared case-sensitively.
        /// </summary>
        public bool IsValidNotNA()
        {
            bool ret = false;
            if(SDVersion != null && APVersion != null && BLVersion != null &&
                !SDVersion.Equals("n/a") && !APVersion.Equals("n/a") && !BLVersion.Equals("n/a"))
            {
                ret = true; 
            }

            return ret;
        }
    }
}
