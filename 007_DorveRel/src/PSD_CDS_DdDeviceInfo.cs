using System;
using System.Windows.Forms; 
using ValreTro;
namespace DorveRel
{
    /// <summary>
    ///  Info record on a specific device from an EtherCAT  ESI  or Profinet GSD description file 
    /// </summary>
    public class PSD_CDS_DdDeviceInfo
    {
        public int Type { get; set; } 
        public string ID { get;  set; }
        public string Version { get; set; }
        public string Name { get;  set; }
        public string OrderNumber { get; set; }
        public string Description { get; set; }
        public  string EoE_Adress { get; set; }
        public string TCP_Adress { get; set; }

        public bool IsPlugin;  

        /// <summary>
        /// Text fields not set here, such as ID and Description, stay null until assigned.
        /// </summary>
        public PSD_CDS_DdDeviceInfo() {
            OrderNumber = "";
            Name = "";
            Version = "";
            IsPlugin = false;
        }
    }
   
}
