/*
 * Writes a computed motion profile either as a binary table file or as a semicolon-separated CSV
 * file. The Tab* methods scale physical position, velocity, acceleration and jerk into fixed-point
 * integers, and GetTabelEntry packs four values and an index into one 32-byte record. FILE_Save
 * writes the 32-byte header from PSDPV_UserInput, then one block per fix point from
 * PSDPV_ProfileMode1, passing this table object along, and then the closing record from
 * GetLastTabelEntry.
 */
using System;
using System.Linq;
using System.Text;

namespace ValreTro
{
    /// <summary>
    /// class PSDPV_TrajectoryTable
    /// </summary>
    public class PSDPV_TrajectoryTable
    {
        /// <summary>
        /// constructor
        /// </summary>
        public PSDPV_TrajectoryTable()
        {}

        public long TabPos(double position)
        {
            // Multiplies by 2^32, putting the fraction in the low 32 bits: 0.5 gives 2147483648
            // and 1.0 gives 4294967296.
            return (long)Math.Round(position * 4294967296.0);
        }
        
        public int TabVel(double velocity)
        {
            // Scales by 2^31/16000: 5000 gives 5000 × 134217.728 = 671088640; results outside the
            // Int32 range are not checked before the cast.
            return (int)Math.Round((velocity * 2147483648.0) / 16000.0);
        }
        
        public int TabAcc(double acceleration)
        {
            // Scales by 2^31/8000000: 10000 gives 2684354.56, which rounds to 2684355.
            return (int)Math.Round(((acceleration * 2147483648.0) / 8000000.0));
        }

        public int TabJerk(double jerk)
        {
            // Scales by 2^31/1e9: 100000 gives 214748.3648, which rounds to 214748.
            double x1 = ((jerk * 2147483648.0) / 1000000000.0);
            return (int)Math.Round(x1);
        }

        public byte[] GetTabelEntry(UInt32 index, double pos, double vel, double acc, double jerk)
        {
            // Layout: bytes 0–7 position as Int64, 8–11 velocity, 12–15 acceleration, 16–19 jerk,
            // 20–23 index, 24–31 left zero.
            byte[] buffer = new byte[32];
            byte[] buffer1;
            int bufferOffset = 0;
            Int64 v0;
            Int32 v1;

            // Convert.ToInt64 and Convert.ToInt32 round to the nearest integer, ties to even, and
            // throw OverflowException for values outside their range.
            v0 = Convert.ToInt64(pos);
            buffer1 = BitConverter.GetBytes(v0);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();

            v1 = Convert.ToInt32(vel);
            buffer1 = BitConverter.GetBytes(v1);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();

            v1 = Convert.ToInt32(acc);
            buffer1 = BitConverter.GetBytes(v1);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();

            v1 = Convert.ToInt32(jerk);
            buffer1 = BitConverter.GetBytes(v1);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();

            buffer1 = BitConverter.GetBytes(index);
            Buffer.BlockCopy(buffer1, 0, buffer, bufferOffset, buffer1.Count());
            bufferOffset += buffer1.Count();

            return buffer;
        }
        
        
        public byte[] GetLastTabelEntry()
        {
            byte[] buffer = new byte[32];
            for (int i = 0; i <= 31; i++) buffer[i] = 0;
            // Bytes 20–23 are the index slot in GetTabelEntry's layout, so the closing record has
            // index 0xFFFFFFFF and every other field zero.
            for (int i = 20; i <= 23; i++) buffer[i] = 255;
            return buffer;
        }

        public bool FILE_Save(string filepath, PSDPV_UserInput userinput, PSDPV_ProfileMode1 pm1)
        {
            System.IO.FileStream fs;
            // FileMode.Create truncates an existing file.
            fs = new System.IO.FileStream(filepath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            byte[] buffer = userinput.GetHeader();
            fs.Write(buffer, 0, buffer.Count());
            
            // One block per fix point, index 0 to FixPoints-1, each built by pm1 with this table
            // passed in.
            for (UInt32 i = 0; i <= pm1.CalcResults.FixPoints-1; i++)
            {
                buffer = pm1.BIN_GetArrayBlock(i,this);
                fs.Write(buffer, 0, buffer.Count());
            }
            // last entry
            buffer = GetLastTabelEntry();
            fs.Write(buffer, 0, buffer.Count());


            fs.Close();
            return true;
        }
        
        public bool FILE_SaveCSV(string filepath, PSDPV_UserInput userinput, PSDPV_ProfileMode1 pm1)
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filepath);
            // The first line holds the version and the date as YYYYMMDD, separated by semicolons
            // like the data rows.
            sw.WriteLine( string.Format("CALDAREX ProfileViewer Export v;{0};{1}", Core.GetAssemblyVersion(), Core.DT_GetNowString(1)));
            sw.WriteLine("UserDomainName;" + System.Environment.UserDomainName);
            sw.WriteLine("UserName;" + System.Environment.UserName);
            sw.WriteLine("MachineName;" + System.Environment.MachineName);
            sw.WriteLine("OS Verson;" + cOSInfo.CompleteVersionString);
            sw.WriteLine("");
            sw.WriteLine("step;time [ms];jerk [units/s³];accel/decel[units/s²];velocity [units/s];distance[units];");
            sw.WriteLine("");
            // Rows come straight from pm1.CSV_GetArrayLine in step order.
            for (int i = 0; i <= pm1.CalcResults.FixPoints-1; i++)
            {
                sw.WriteLine( pm1.CSV_GetArrayLine(i));
            }
            sw.Close();
            return true;

        }

    }

}
