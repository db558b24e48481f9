/*
 * Converts motion values to fixed-scale integers and writes trajectory tables. FILE_Save writes a
 * 32-byte header from PSDPV_UserInput, then one block per fix point taken from PSDPV_ProfileMode1,
 * then a terminator record. FILE_SaveCSV writes the same fix points as semicolon-separated text
 * lines. The Tab* scalers and GetTabelEntry keep no state, so their results depend only on their
 * arguments.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace ValreTro
{
    public class PSDPV_TrajectoryTable
    {
        public PSDPV_TrajectoryTable()
        {

        }

        public Int64 TabPos(double position)
        {
            // Rounds position times 4.294967296E9 to the nearest integer; for example, 1.5 becomes
            // 6442450944.
            return (Int64)(Math.Round(position * 4.294967296E9));
        }

        public Int32 TabVel(double velocity)
        {
            // Example: velocity 8000 gives 8000 * 2147483648 / 16000 = 1073741824 before rounding.
            return (Int32)(Math.Round(velocity * 2147483648 / 16000));
        }

        public Int32 TabAcc(double acceleration)
        {
            // Example: acceleration 4000000 gives 1073741824.
            return (Int32)(Math.Round(acceleration * 2147483648 / 8000000));
        }

        public Int32 TabJerk(double jerk)
        {
            // Example: jerk 500000000 gives 1073741824.
            return (Int32)(Math.Round(jerk * 2147483648 / 1000000000));
        }


        // New Trajectory generation
        // little Endian
        public byte[] GetTabelEntry(UInt32 index, double pos, double vel, double acc, double jerk)
        {
            // Record layout: bytes 0-7 position (Int64), 8-11 velocity, 12-15 acceleration, 16-19
            // jerk, 20-23 index; bytes 24-31 stay zero. BitConverter follows the machine's byte
            // order.
            byte[] btor = new byte[32];

            byte[] b;
            Int32 offset = 0;

            // Pos
            Int64 p = Convert.ToInt64(pos);
            // Convert.ToInt64 and Convert.ToInt32 round half-way values to the even neighbour and
            // throw OverflowException when a value is out of range.
            b = BitConverter.GetBytes(p);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            // Each field advances offset by its byte count, so the next field starts directly
            // after it.
            offset += b.Count();


            // Vel
            Int32 v = Convert.ToInt32(vel);
            b = BitConverter.GetBytes(v);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            offset += b.Count();

            // Acc
            v = Convert.ToInt32(acc);
            b = BitConverter.GetBytes(v);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            offset += b.Count();

            // Jerk
            v = Convert.ToInt32(jerk);
            b = BitConverter.GetBytes(v);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            offset += b.Count();

            // Index
            b = BitConverter.GetBytes(index);
            Buffer.BlockCopy(b, 0, btor, offset, b.Count());
            offset += b.Count();

            return btor;
        }        

        public byte[] GetLastTabelEntry()
        {
            // Marks the end of a table: every field is zero except bytes 20-23, the index field of
            // a GetTabelEntry record, which hold 0xFFFFFFFF.
            byte[] btor = new byte[32];

            // all zero
            for (int i = 0; i <= 31; i++)
            {
                btor[i] = 0;
            }

            // Bytes 20 - 23
            for (int i = 20; i <= 23; i++)
            {
                btor[i] = 0xFF;
            }
            return btor;
        }


        public bool FILE_Save(string filepath, PSDPV_UserInput userinput, PSDPV_ProfileMode1 pm1)
        {

            
            // FileMode.Create replaces any existing file at filepath.
            FileStream fs = new FileStream(filepath, FileMode.Create, FileAccess.Write); 

            // header
            byte[] binHeader = userinput.GetHeader();
            fs.Write(binHeader, 0, binHeader.Count());
            
            // body
            
            for (UInt32 i = 0; i <= pm1.CalcResults.FixPoints - 1; i++)
            {
                
                // Writes one block per fix point, index 0 to FixPoints - 1, in order.
                byte[] ba = pm1.BIN_GetArrayBlock(i, this);
                fs.Write(ba, 0, ba.Count());
            }
            
            // EOF
            byte[] maxval = this.GetLastTabelEntry();
            // The terminator follows the last fix point, so the end is marked by the all-0xFF
            // index field.
            fs.Write(maxval, 0, maxval.Count());
          
            fs.Close();
           
            // Every path that reaches this line returns true; I/O failures surface as exceptions
            // instead of false.
            return true;
        }

        public bool FILE_SaveCSV(string filepath, PSDPV_UserInput userinput, PSDPV_ProfileMode1 pm1)
        {

            // StreamWriter writes UTF-8 by default and replaces any existing file.
            StreamWriter sw = new StreamWriter(filepath);


            // header
            sw.WriteLine(String.Format("C4 ProfileViewer Export v;{0};{1}",Core.GetAssemblyVersion(),Core.DT_GetNowString(1)));
            sw.WriteLine("UserDomainName;" + Environment.UserDomainName);
            sw.WriteLine("UserName;" + Environment.UserName);
            sw.WriteLine("MachineName;" + Environment.MachineName);
            sw.WriteLine("OS Verson;" + OSInfo.CompleteVersionString);
            sw.WriteLine("");
            
            sw.WriteLine("step;time [ms];jerk [units/s³];accel/decel[units/s²];velocity [units/s];distance[units];");
            sw.WriteLine("");
            // body

            for (int i = 0; i <= pm1.CalcResults.FixPoints - 1; i++)
            {

                // Writes one line per fix point, in index order, below the column header.
                sw.WriteLine(pm1.CSV_GetArrayLine(i));
            }

            sw.Close();

            // As with the binary file, true is returned whenever no exception occurs.
            return true;
        }

        
        
    }
}
