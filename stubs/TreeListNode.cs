// Stand-in for the commercial UI toolkit, which no registry serves: callers only pass a null tree node.
namespace DevExpress.XtraTreeList.Nodes;

public class TreeListNode { }
