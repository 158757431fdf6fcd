/*
 * Measures how many bytes each profile's parameters take across a set of packets and checks those
 * totals against per-profile limits. Each packet holds a two-byte header followed by records made
 * of a two-byte id, a one-byte length and that many value bytes. Every record adds its full size,
 * three plus its length, to the profile chosen by its id range. The totals are computed once, in
 * the constructor, and isSizesAreOk only compares them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FMConfiguration
{
    public class ProfileSizeCalculator
    {
        private IEnumerable<IEnumerable<byte>> packets;

        /// <summary>
        /// Limits are 8 KiB for profiles 0 to 4, 24 KiB for profile 5 and 64 KiB for profile 6.
        /// </summary>
        private const int maxProfile0_size = 1024*8;
        private const int maxProfile1_size = 1024*8;
        private const int maxProfile2_size = 1024*8;
        private const int maxProfile3_size = 1024*8;
        private const int maxProfile4_size = 1024*8;
        private const int maxProfile5_size = 1024*24;
        private const int maxProfile6_size = 1024*64;    

        private int profile0_size;
        private int profile1_size;
        private int profile2_size;
        private int profile3_size;
        private int profile4_size;
        private int profile5_size;
        private int profile6_size;
 
        /// <summary>
        /// Ids in the gaps between ranges, such as 5000–19999 and 24001–24999, and ids above 32500
        /// map to -1.
        /// </summary>
        private int whichProfileID(int id)
        {
          
            if (id >= 0 && id <= 999) return 0;         // Profile 0 ID 000-999
            if (id >= 1000 && id <= 1999) return 1;     // Profile 1 ID 1000-1999
            if (id >= 2000 && id <= 2999) return 2;     // Profile 2 ID 2000-2999
            if (id >= 3000 && id <= 3999) return 3;     // Profile 3 ID 3000-3999
            if (id >= 4000 && id <= 4999) return 4;     // Profile 4 ID 4000-4999
            if (id >= 20000 && id <= 24000) return 5;  // Profile 5 ID 20000-24000
            if (id >= 25000 && id <= 32500) return 6;   // Profile 6 ID 25000-32500

            return -1;

        }


        /// <summary>
        /// Profile -1 falls to the default case, so records with unmapped ids add to no total.
        /// </summary>
        private void increaseProfileSize(int profID, int size)
        {
            switch (profID)
            {
                case 0: this.profile0_size += size; break;
                case 1: this.profile1_size += size; break;
                case 2: this.profile2_size += size; break;
                case 3: this.profile3_size += size; break;
                case 4: this.profile4_size += size; break;
                case 5: this.profile5_size += size; break;
                case 6: this.profile6_size += size; break;
                default: break;
            }
        }

        private void calculateSizesOfProfiles()
        {
            profile0_size = 0;
            profile1_size = 0;
            profile2_size = 0;
            profile3_size = 0;
            profile4_size = 0;
            profile5_size = 0;
            profile6_size = 0;
            foreach (var packet in packets)
            {
                int bytesRead = 0;

                MemoryStream ms = new MemoryStream(packet.ToArray());
                using (var reader = new BinaryReader(ms))
                {
                    // header skipping
                    reader.ReadUInt16();
                    bytesRead += 2;
                    // A record cut short by the end of a packet makes BinaryReader throw
                    // EndOfStreamException, which escapes from the constructor.
                    while (bytesRead < ms.Length)
                    {
                        // BinaryReader reads the id little-endian.
                        var id = reader.ReadUInt16();
                        bytesRead += 2;
                        byte len = reader.ReadByte(); // length
                        bytesRead += 1;
                        for (int j = 0; j < len; j++)
                        {
                            reader.ReadByte();
                            bytesRead += 1;
                        }
                        // Example: id 1105 with length 4 adds 7 bytes to profile 1.
                        this.increaseProfileSize(this.whichProfileID(id), (3 + len));  //   Increases one profile size which contains params with values.
                    }
                }
            }
        }

        public bool isSizesAreOk()
        {
            // The comparison is strict, so a profile exactly at its limit fails; for example, 8192
            // bytes in profile 0 returns false.
            if (profile0_size < maxProfile0_size && profile1_size < maxProfile1_size && 
                profile2_size < maxProfile2_size && profile3_size < maxProfile3_size && 
                profile4_size < maxProfile4_size && profile5_size < maxProfile5_size && 
                profile6_size < maxProfile6_size) return true;
            else return false;
        }

        /// <summary>
        /// The packets are enumerated only here, so later changes to the source do not update the
        /// totals.
        /// </summary>
        public ProfileSizeCalculator(IEnumerable<IEnumerable<byte>> Packets)
        {
            this.packets = Packets;
            calculateSizesOfProfiles();
        }
    }
}
