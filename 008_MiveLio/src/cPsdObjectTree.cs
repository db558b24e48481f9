/*
 * Pairs a parsed parameter object with its display category, caption, parent name and axis, and
 * builds the display name and the node text for that axis.
 */
namespace MiveLio
{
    public class cPsdObjectTree
    {
        public cPsdObject obj;
        public string CatName;
        public string Obj0Name;
        public string ObjCaption;

        public int AxisIndex;
        private int AxisNo;

        public cPsdObjectTree(cPsdObject o, string name, string objcaption, string obj0name, int axisIndex, int axisno)
        {
            obj = o;
            CatName = name;
            ObjCaption = objcaption;
            Obj0Name = obj0name;

            AxisIndex = axisIndex;
            AxisNo = axisno;
        }

        public string Name
        {
            get
            {
                // Only an empty parent name drops the prefix; a null one yields a leading dot.
                if (Obj0Name == "") return obj.Name;
                else return string.Format("{0}.{1}", Obj0Name, obj.Name);
            }
        }

        public string ObjName
        {
            get
            {
                // Axis 2 or 3 selects that axis's node text; any other number shows the base
                // index.
                if (AxisNo == 2) return obj.NodesA2Text;
                else if (AxisNo == 3) return obj.NodesA3Text;
                else return obj.NodesText;
            }
        }

    }
}
