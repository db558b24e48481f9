using System;
using System.IO;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using DorveRel;  
using ValreTro;
using System.Net.Sockets;


namespace LormeVel
{
    public class PSD_FWP_HW_Check
     {
        PSD_FWP_Download TheFWP;
        String[] WL_ServoManager;
        String WLversion;
        bool Isallowed;
        public string TriggerLine;
        public string WL_Version { get { return WLversion; } }
        public PSD_FWP_HW_Check(PSD_FWP_Download thefwp)
        {
            TheFWP = thefwp; Isallowed = false;
            TriggerLine = "";
        }

        /// <summary>
        /// checks if this download is allowed
        /// </summary>
        public bool PSD_CheckDownload()
        {
            Isallowed = true;
            WL_ServoManager = FWP_SelectAndReadWhiteList();
            PSD_FWP_CheckLine fwcharacter;
            foreach (string line in WL_ServoManager)
            {
                fwcharacter = new PSD_FWP_CheckLine(line,TheFWP);
                if (fwcharacter.FWP_PackageDownloadisNotAllowed)
                {
                    Isallowed = false;
                    TriggerLine=fwcharacter.Remark;
                    break;
                }
            }
            return Isallowed;
        }



        public String[] FWP_SelectAndReadWhiteList()
        {
                String[] list1=null;
                String[] list2=null;
                // now choose the configuration file 
                // we use always the latest as backward compatibility is 99% probable
                string FilePath_SelectConfigFile = Path.Combine(PSD_core.PATH_DB, "LANRAVO_Hw2FwRef.csv");
                System.Diagnostics.Debug.WriteLine(TheFWP.Boot2_Bin);
                list1 = File.ReadAllLines(FilePath_SelectConfigFile);

                 
            // now try the backup list   
            String FilePath_SelectConfigFile2 = TheFWP.FILE_FwHardwareCheck;
            if (File.Exists(FilePath_SelectConfigFile2))
                {
                    try
                    {
                        list2 = File.ReadAllLines(FilePath_SelectConfigFile2);
                        return WL_SelectList(list1, list2);  // if this fails we go to the catch and take simply list1
                    }
                    catch { }
                }

                {
                WL_GetVersion(list1);
                #if DEBUG
                Debug.WriteLine("LANRAVO_Hw2FwRef.csv: " + WLversion);
                #endif
                return list1; // if no up to date backup list is found 
                }

        }

        public bool FWP_DL_IsAllowed
                        {
                            get { return Isallowed; }
                        }


        





        String[] WL_SelectList(String[] list1, String[] list2)
        {
            uint Version2 = WL_GetVersion(list2);
            string SaveFilePath2 =WLversion;  // save the version string in case version2 is the newest version
                
            uint Version1 = WL_GetVersion(list1);

            if (Version2 > Version1)
            {
                WLversion = SaveFilePath2;
                return list2;
            }

            return list1;

        }

        uint WL_GetVersion(String[] list)
        {
            uint Version = 0;

            foreach(string line in list)
                {
                try
                    {
                    string[] result = line.Split(';');
                    if (result.Length > 2)
                    {
                            if (result[0].StartsWith("version"))
                            {
                                WLversion = result[1];
                                return PSD_core.CVT_VersionStringToUint(WLversion);
                            }
                        }
                    }
                catch { }
                }
                              
            return Version;
        }

       




    }
}
