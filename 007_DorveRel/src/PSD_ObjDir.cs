/*
 * Parses a binary object directory file: it reads the whole file, takes five 32-bit header values
 * from its first 20 bytes, then follows a chain of directory items starting at offset 0x14. Each
 * item gives the offset of the next. The walk ends on an invalid item, on an offset outside the
 * buffer, or on a pointer that does not move forward. The parsed items can then be listed or
 * looked up by index and subindex.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DorveRel
{
    public class PSD_ObjDir
    {
        /// <summary>
        /// Object count as stored in the header, which need not equal the number of items actually
        /// parsed.
        /// </summary>
        private uint nuobjects;
        private uint deviceCode;
        private uint deviceVersion;
        private uint firmwareCode;
        private uint firmwareVersion;

        private List<PSD_ObjDirItem> objList;

        /// <summary>
        /// file path
        /// </summary>
        private String filePath; 
        /// <summary>
        /// Stays null when the file cannot be read.
        /// </summary>
        private byte[] fileContent; 

        // Properties
        public uint NoOfObjects
        {
            get { return nuobjects; }
        }

        public uint DeviceCode
        {
            get { return deviceCode; }
        }

        public uint DeviceVersion
        {
            get { return deviceVersion; }
        }

        public uint FirmwareCode
        {
            get { return firmwareCode; }
        }

        public uint FirmwareVersion
        {
            get { return firmwareVersion; }
        }

        public String FilePath {
            get { return filePath; }
        }

        public PSD_ObjDir(String filepath)
        {
            objList = new List<PSD_ObjDirItem>();
            filePath = filepath;
            // A read failure is only written to debug output, so the object is still built, with
            // zeroed header values and an empty list.
            try
            {
                fileContent = System.IO.File.ReadAllBytes(filepath);
            }
            catch (Exception fe)
            {
                Debug.WriteLine(fe.Message);

            }
            // 0x14 is 20 bytes, which holds the five uint32 header fields read in the machine's
            // byte order.
            if (fileContent != null && fileContent.Length >= 0x14)
            {
                nuobjects = BitConverter.ToUInt32(fileContent, 0x00);
                deviceCode = BitConverter.ToUInt32(fileContent, 0x04);
                deviceVersion = BitConverter.ToUInt32(fileContent,0x08);
                firmwareCode = BitConverter.ToUInt32(fileContent, 0x0c);
                firmwareVersion = BitConverter.ToUInt32(fileContent, 0x10);

                int offset = 0x14;
                bool done = false;
                while (!done)
                {
                    // Stops when the previous item pointed outside the file content.
                    if (offset < 0 || offset >= fileContent.Length)
                    {
                        break;
                    }
                    PSD_ObjDirItem dirItem = new PSD_ObjDirItem(fileContent, offset);
                    if (dirItem != null)
                    {
                        if (dirItem.ValidData)
                        {
                            objList.Add(dirItem);
                            int nextOffset = dirItem.GetNextItemPtr;
                            // A next pointer at or before the current offset would repeat items
                            // forever. For example, an item at 0x30 that points to 0x30 is added
                            // and then the walk ends.
                            if (nextOffset <= offset)
                            {
                                done = true;
                            }
                            offset = nextOffset;
                        }
                        else
                        {
                            done = true;    
                        }
                    }
                    else
                    {
                        done = true; 
                    }
                }
            }
            
        }

        /// <summary>
        /// Counts parsed items, not the header's NoOfObjects.
        /// </summary>
        public int GetNumberOfCfgObjects
        {
            get { return (objList.Count); }
        }

        /// <summary>
        /// Get the configuration object list
        /// </summary>
        public List<PSD_ObjDirItem> TheObjList
        {
            get { return (objList); }
        }

        /// <summary>
        /// Get a configuration object
        /// </summary>
        /// <param name="idx">The index of the object</param>
        /// <param name="sidx">The subindex of the object</param>
        /// <returns>The object</returns>
        public PSD_ObjDirItem GetObject(int idx, int sidx)
        {
            // Linear scan that returns the first item matching both keys, or null when none match.
            foreach (PSD_ObjDirItem xx in objList)
            {
                if (xx.Index == idx && xx.SubIndex == sidx)
                {
                    return (xx);
                }
            }
            return null;
        }
    }
}
