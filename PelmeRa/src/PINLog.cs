/*
 * Appends timestamped records of an ICCID, IMEI and PIN to a CSV file in the working directory,
 * and copies that file to a backup that replaces the previous one.
 */
using System;
using System.IO;

namespace PelmeRa
{
    class PINLog
    {
        public static void Log(string iccid, string imei, string pin)
        {
            DateTime now = DateTime.Now;
            string line = string.Join(",", new string[] {
                now.ToString("yyyy-MM-dd"),
                now.ToString("HH:mm"),
                iccid,
                imei,
                pin
            }) + "\r\n";

            File.AppendAllText("Pelnodor.csv", line);
        }

        public static void Backup()
        {
            if (File.Exists("Pelnodor.csv"))
            {
                // File.Copy without the overwrite flag throws if the target exists, so any old
                // backup is deleted first.
                if (File.Exists("Pelnodor.back"))
                    File.Delete("Pelnodor.back");
                File.Copy("Pelnodor.csv", "Pelnodor.back");
            }
        }
    }
}
