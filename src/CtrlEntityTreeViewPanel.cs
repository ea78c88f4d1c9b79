/*
 * Declares an entity tree-view panel that adds nothing to CtrlTreeViewPanel.
 */
using System.Windows.Forms;

using DevExpress.XtraBars;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Entity
{
    public class CtrlEntityTreeViewPanel : CtrlTreeViewPanel
    { 
    }
}
