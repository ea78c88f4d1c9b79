using System.Windows.Forms;

using DevExpress.XtraBars;

using PELDEBEX.ServerCluster.Object;

using PELDEBEX.Client.Framework.Action;
using PELDEBEX.Client.Framework.Interface.Action;
namespace PELDEBEX.Client.Entity
{
    /// <summary>
    /// Tree-view counterpart of the entity list panel; it adds nothing to CtrlTreeViewPanel.
    /// </summary>
    public class CtrlEntityTreeViewPanel : CtrlTreeViewPanel
    { 
    }
}
