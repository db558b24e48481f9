/*
 * Lists a device folder by writing commands to file-system object 8286 through PSD_Tcp_Core,
 * waiting until the device is ready, then reading one entry name from sub-index 5. DO_ScanDir runs
 * the first-item request once and then repeats the next-item request, and each request appends its
 * name to one shared list. DirContent exposes that list and FileExists searches it; nothing clears
 * it, so a second scan adds to the earlier names.
 */
using System;
using System.Collections.Generic;

namespace LormeVel
    {
    /// <summary>
    /// Reads a device folder listing over an PSD_Tcp_Core link, one item per request, and keeps
    /// the names in the order they arrive.
    /// </summary>
    public class PSD_Tcp_Ul_DirContent
        {

        private string targetFolder;
        private PSD_Tcp_Core theTcpCore;
        private const int FileSystemIdx = 8286;
        private List<String> dirContent;

        /// <summary>
        /// Passed to TCP_WaitForReadyAndOrSuccess for every item; the constructor defaults it to
        /// 100.
        /// </summary>
        private int maxTries;

        public PSD_Tcp_Ul_DirContent(string targetfolder, PSD_Tcp_Core thetcpCore, int maxtries=100)
            {
            this.targetFolder = targetfolder;
            this.theTcpCore = thetcpCore;
            this.dirContent = new List<string>();
            this.maxTries = maxtries;
            }

        /// <summary>
        /// Sets the folder on sub-index 3, sends "136" on sub-index 2, waits, then reads sub-index
        /// 5. Once the wait succeeds it returns true even if the read is invalid, and then no name
        /// is added. Unlike the next-item step, an empty first answer is still added.
        /// </summary>
        private bool TCP_LANRAVO_GetFirstDirItem()
            {
            //start folder in the file system
            this.theTcpCore.TCP_DoWrObj2(FileSystemIdx, 3, this.targetFolder);
            //go okay?
            if (this.theTcpCore.Settings.LastWrObj.AnswerIsValid)
                {
                    //get dir
                    if (this.theTcpCore.TCP_DoWrObj2(FileSystemIdx, 2, "136"))
                    {
                        if (this.theTcpCore.TCP_WaitForReadyAndOrSuccess(this.maxTries))
                        {
                            //wait for answer
                            this.theTcpCore.TCP_DoRdObj(FileSystemIdx, 5);
                            if (this.theTcpCore.Settings.LastRdObj.AnswerIsValid)
                            {
                                this.dirContent.Add(this.theTcpCore.Settings.LastRdObj.Answer);
                             }
                            return true;
                          }
                      }
                }
            return false;
            }

        /// <summary>
        /// An empty answer returns false and ends the scan. An invalid read returns true without
        /// adding a name, so scanning continues.
        /// </summary>
        private bool TCP_LANRAVO_GetNextDirItem()
            {
            //get dir
            this.theTcpCore.TCP_DoWrObj2(FileSystemIdx, 2, "137");
            if (this.theTcpCore.Settings.LastWrObj.AnswerIsValid)
                {
                if (this.theTcpCore.TCP_WaitForReadyAndOrSuccess(this.maxTries))
                    {
                    //wait for answer
                    this.theTcpCore.TCP_DoRdObj(FileSystemIdx, 5);
                    if (this.theTcpCore.Settings.LastRdObj.AnswerIsValid)
                        {
                        //if no answer , then end 
                        if (string.IsNullOrEmpty(this.theTcpCore.Settings.LastRdObj.Answer) )
                            {
                            return false;
                            }
                        this.dirContent.Add(this.theTcpCore.Settings.LastRdObj.Answer);
                        }
                    return true;
                    }
                }
            return false;
            }
        
        public bool DO_ScanDir()
            {
            if (! this.TCP_LANRAVO_GetFirstDirItem() )
                { return false; }
            
            // This cap does not depend on maxTries, so one scan collects at most 101 names: the
            // first plus 100 more.
            for (int cnt = 0; cnt<100; cnt++)
                {
                    if (!this.TCP_LANRAVO_GetNextDirItem())
                    {
                        break;
                    }
                }
            return true;
            }
        
        /// <summary>
        /// Returns the live list, so callers see later scans and their own changes.
        /// </summary>
        public List<String> DirContent 
            { get { return this.dirContent; } }

        public bool FileExists( string filename)
            {
            foreach (string s in dirContent)
                {
                // Lowercases both sides, so "A.TXT" matches "a.txt". A null filename throws here.
                if (filename.ToLower() == s.ToLower()  ) return true;
                }
            return false;
            }
        }
    }
