/*
 * Describes one configuration wizard page bound to an axis: it stores the wizard id, display name
 * and core, creates the wizard's tree node, and reaches device and axis data through the core's
 * PSD object. The constructors differ in whether an axis number is given (default 0), whether the
 * node is attached to a parent, and whether the name is passed in or looked up from the core.
 */
using System.Windows.Forms;
using ValreTro;
using LantaNor;
namespace DorveRel
{
    public class PSD_CFG_WizMetaData
    {
        private int axisNo;
        private eWizardIds wizid;
        private string wizname;
        private PSD_CFG_Core core;
        private PictureBox theWizardBmp;
        public TreeNode WizTreeNode;

        public int AxisNo { get { return axisNo; } }
        /// <summary>
        /// Packs wizard id and axis into one number, e.g. wizard value 5 on axis 2 gives 5 +
        /// 2*10000 = 20005; the two stay separable only while wizard values are below 10000.
        /// </summary>
        public int IDaxis { get { return (int)wizid + axisNo*10000; } }

        public eWizardIds WizID { get { return wizid; } }
        public string Name { get { return wizname; } }
        public string NameId { get { return string.Format("{0} <{1}>", wizname, wizid); } }

        public PSD_CFG_Core Core { get { return core; } }
        public SplitContainer GUI_WizardSplitter { get; set; }

        public int WizIDInt { get { return (int)wizid; } }
        public PictureBox TheWizardBmp
        {
            get
            {
                return theWizardBmp;
            }
            set
            {
                theWizardBmp = value;
            }
        }

        public PSD_CFG_WizMetaData(eWizardIds id, string wizName, PSD_CFG_Core mycore)
        {
            axisNo = 0;
            wizid = id; wizname = wizName;
            // Name is assigned on the line above because the node text reads it; the Tag carries
            // IDaxis so a selected node maps back to this wizard.
            WizTreeNode = new TreeNode(Name);
            WizTreeNode.Tag = IDaxis;

            core = mycore;

        }
        public PSD_CFG_WizMetaData(eWizardIds id, string wizName, PSD_CFG_Core mycore, TreeNode parent)
        {
            axisNo = 0;
            wizid = id; wizname = wizName;
            // The parent node is required here; a null parent has no fallback in this overload.
            WizTreeNode = parent.Nodes.Add(Name);
            WizTreeNode.Tag = IDaxis;

            core = mycore;

        }
        public PSD_CFG_WizMetaData(int axisno, eWizardIds id, string wizName, PSD_CFG_Core mycore)
        {
            axisNo = axisno;
            wizid = id; wizname = wizName;
            WizTreeNode = new TreeNode(Name);
            WizTreeNode.Tag = IDaxis;

            core = mycore;
        }
        public PSD_CFG_WizMetaData(int axisno, eWizardIds id, string wizName, PSD_CFG_Core mycore, TreeNode parent)
        {
            axisNo = axisno;
            wizid = id; wizname = wizName;
            if (parent == null)
            {
                // With no parent, a detached node is created so WizTreeNode is still set, but it
                // appears in no visible tree.
                parent = new TreeNode();
            }
            WizTreeNode = parent.Nodes.Add(Name);
            WizTreeNode.Tag = IDaxis;
            core = mycore;

        }
        public PSD_CFG_WizMetaData(int axisno, eWizardIds id, PSD_CFG_Core mycore, TreeNode parent)
        {
            axisNo = axisno;
            wizid = id; 

            if (parent == null)
            {
                parent = new TreeNode();
            }
            core = mycore;
            // core must be assigned before this lookup, and the name before the node is added,
            // since the node text uses Name.
            wizname = core.GUI_GetWizardName(id); 
            WizTreeNode = parent.Nodes.Add(Name);
            WizTreeNode.Tag = IDaxis;
        }


        /// <summary>
        ///  returns the current devcie
        /// </summary>
        public PSD_Device GetDevice
        {
            get { return core.thePSD.Device; }
        }

        /// <summary>
        ///  return the current axis
        /// </summary>
        public PSD_Ax GetAxis
        {
            get { return GetAxis_(axisNo);  }
        }

        /// <summary>
        ///  returns the axis with apecified no
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public PSD_Ax GetAxis_(int no)
        {
            // Axis 0 and any number outside 1 to 3 fall back to Axis1.
            switch (no) 
            {
                case 1: return core.thePSD.Axis1;
                case 2: return core.thePSD.Axis2;
                case 3: return core.thePSD.Axis3;
                case 0: 
                default:
                    return core.thePSD.Axis1;
            }
        }

        public string OperationModeStr {
            get {
                // The mode text depends on both the current axis's fieldbus and the device's
                // fieldbus type.
                return GetAxis.Fieldbus.OperationModeSTR(GetDevice.FB_Type);
            }
        }
    }
}
