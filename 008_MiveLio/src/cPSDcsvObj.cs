/*
 * Turns one semicolon-separated line into a parameter record. The first field must parse as an
 * integer index, and the next seven fill subindex, type, name, value, default and limits. Two
 * optional fields give flags and a domain name. Parsing never throws to the caller: validObject
 * tells whether the line was a data row, and exception holds the message of any failure.
 */
using System;

namespace MiveLio
{
    public class cPSDcsvObj
    {
        public int Index;
        public int SubIndex;
        public string Datatype;
        public string Name;
        public string Value;
        public string DefaultValue;
        public string minValue;
        public string maxValue;
        public string Flags;
        public string Domain;

        public bool validObject;
        public string exception;

        public cPSDcsvObj(string csvline)
        {
            string[] items = csvline.Split(';');

            validObject = false;
            int nr_items = items.Length;

            Index = 0;

            try
            {

                // A non-numeric first field, such as a heading, leaves validObject false without
                // raising an exception.
                if (int.TryParse(items[0], out Index))
                {
                    SubIndex = int.Parse(items[1]);
                    Datatype = items[2];
                    Name = items[3];
                    Value = items[4];
                    DefaultValue = items[5];
                    minValue = items[6];
                    maxValue = items[7];

                    // Both optional fields are read together, so a line with exactly nine fields
                    // ends up in the catch.
                    if (nr_items > 8)
                    {
                        Flags = items[8];
                        Domain = SetDomain(items[9]);
                    }
                    validObject = true;
                }
            }
            catch (Exception x)
            {
                exception = x.Message;
            }
        }

        private string SetDomain(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                // A non-numeric domain throws here and is caught by the constructor; for example
                // "2" gives "Axis2" and "7" gives "N/A 7".
                int i = int.Parse(value);
                if (i == 0) return "Device";
                else if (i == 1) return "Axis1";
                else if (i == 2) return "Axis2";
                else if (i == 3) return "Axis3";
                else return string.Format("N/A {0}", value);
            }
            else
            {
                return "N/A";
            }
        }



    }
}
