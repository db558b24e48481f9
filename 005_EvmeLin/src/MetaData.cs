/*
 * Parses the META line of a measurement file into read-only header fields: a format version, a
 * creation date, and four text fields for the user, the machine, the operating system and a tool
 * version.
 */
using System;

namespace EvmeLin
{
    public class MetaData
    {
        int version;

        public int Version
        {
            get { return version; }
        }
        DateTime creationDate;

        public DateTime CreationDate
        {
            get { return creationDate; }
        }

        string userName;

        public string UserName
        {
            get { return userName; }
        }
        string machineName;

        public string MachineName
        {
            get { return machineName; }
        }

        string operatingSystem;

        public string OperatingSystem
        {
            get { return operatingSystem; }
        }

        string lanraVo_ServoManagerVersion;

        public string LANRAVO_ServoManagerVersion
        {
            get { return lanraVo_ServoManagerVersion; }
        }

        public MetaData(string csv, char csvlimiter)
        {
            //META;1;-;-;-;-;-

            string[] sx = csv.Split(csvlimiter);
            // With fewer than seven fields nothing is set, so Version stays 0, CreationDate stays
            // DateTime.MinValue and the strings stay null; a malformed number or date throws.
            if (sx.Length < 7) return;
            this.version = int.Parse(sx[1]);
            // DateTime.Parse reads the date in the current culture's format.
            this.creationDate = DateTime.Parse(sx[2]);
            this.userName = sx[3];
            this.machineName = sx[4];
            this.operatingSystem = sx[5];
            this.lanraVo_ServoManagerVersion = sx[6];

        }
    }
}
