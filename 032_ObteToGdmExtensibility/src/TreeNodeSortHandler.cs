/*
 * Orders key/tree-node pairs by the node's display text alone, ignoring case; the KeyInfo key
 * plays no part.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    [System.Diagnostics.DebuggerStepThrough]
    public class TreeNodeSortHandler : IComparer<KeyValuePair<KeyInfo, TreeNode>>
    {

        public virtual int Compare(KeyValuePair<KeyInfo, TreeNode> x, KeyValuePair<KeyInfo, TreeNode> y)
        {
            // Ordinal comparison skips culture rules, so "apple" and "APPLE" return 0.
            return string.Compare(x.Value.Text, y.Value.Text, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
