/*
 * Loads a semicolon-separated object-directory export. Every line is first tried as a parameter
 * record, and lines that fail become candidates for header metadata such as date, user, machine,
 * versions and object counts. Valid records are kept in file order in a private list that
 * Find_Object searches by index and subindex. All work happens in the constructor, so the public
 * fields are filled once. A missing file leaves them unset and the list null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace MiveLio
{
    public class cPSDobjdir
    {
        private string theCSVpath;
        private bool validData;

        public string Date;
        public string User;
        public string Machine;
        public string PSM_Version;
        public string PSD_Ordercode;
        public string FW_version;
        public string FW_code;

        public int noOfObjs1;
        public int noOfObjs2;

        /// <summary>
        /// Stays null when the file does not exist, which is why Find_Object checks for null first.
        /// </summary>
        List<cPSDcsvObj> theObjects;

        public cPSDobjdir(string csvpath)
        {
            theCSVpath = csvpath;
            validData = false;

            if(!File.Exists(csvpath))
            {
                return;
            }

            string[] allLines = File.ReadAllLines(csvpath);
            theObjects = new List<cPSDcsvObj>();

            // Lines are handled in file order, so a later header line with the same label
            // overwrites an earlier value.
            foreach(string l in allLines)
            {
                cPSDcsvObj o = new cPSDcsvObj(l);
                if(o.validObject)
                {
                    theObjects.Add(o);
                    validData = true;
                }
                else
                {
                    // A header line carries its label in field 5 and its value in field 6; for
                    // example ";;;;;Machine ;PC1" splits into seven fields and sets Machine to
                    // "PC1".
                    string[] items = l.Split(';');
                    try
                    {
                        if (items.Count() > 6)
                        {
                            // Labels are trimmed and then matched by case-sensitive prefix, and
                            // every check runs, so each line is tested against all labels.
                            string modif = items[5].Trim();
                            string value = items[6].Trim();
                            if (modif.StartsWith("Date"))
                            {
                                Date = value;
                            }
                            if (modif.StartsWith("Name"))
                            {
                                User = value;
                            }
                            if (modif.StartsWith("Machine"))
                            {
                                Machine = value;
                            }
                            if (modif.StartsWith("Version"))
                            {
                                PSM_Version = value;
                            }
                            if (modif.StartsWith("PSD Or"))
                            {
                                PSD_Ordercode = value;
                            }
                            if (modif.StartsWith("ObjDir FW version"))
                            {
                                FW_version = value;
                            }
                            if (modif.StartsWith("ObjDir FW Code"))
                            {
                                FW_code = value;
                            }
                            if (modif.StartsWith("ObjDir count"))
                            {
                                // A count that does not parse throws into the empty catch, so the
                                // line is skipped and the count keeps its previous value, zero by
                                // default.
                                noOfObjs1 = int.Parse(value);
                            }
                            if (modif.StartsWith("ObjDir no "))
                            {
                                noOfObjs2 = int.Parse(value);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Linear search returning the first record whose index and subindex both match, or null
        /// when none matches or no file was loaded.
        /// </summary>
        public cPSDcsvObj Find_Object(int index, int subindex)
        {
            if(theObjects == null)
            {
                return null;
            }
            foreach(cPSDcsvObj o in theObjects)
            {
                if(index == o.Index)
                {
                    if (subindex == o.SubIndex)
                    {
                        return o;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Joins version and code with two spaces; unset values show as empty text.
        /// </summary>
        public string FW_VersionInfo
        {
            get
            {
                return string.Format("{0}  {1}", FW_version, FW_code);
            }
        }

        /// <summary>
        /// Combines the two header counts, so 120 and 118 give "120 / 118"; unset counts show as 0.
        /// </summary>
        public string ODIR_Countofobjects
        {
            get
            {
                return string.Format("{0} / {1}", noOfObjs1, noOfObjs2);
            }
        }
    }
}
