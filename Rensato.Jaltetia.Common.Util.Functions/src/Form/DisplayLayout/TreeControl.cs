/*
 * Applies tree settings to an Infragistics UltraTree and expands its nodes down to a given depth
 * by walking the node collections recursively from the root.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

namespace Rensato.Jaltetia.Common.Util.Functions.Form.DisplayLayout
{
    public class TreeControl
    {
        [Flags()]
        public enum TreeStyle : byte
        {
            Default = 1
        }

        public static void SetLayout(UltraTree tree)
        {
            SetLayout(tree, TreeStyle.Default);
        }

        public static void SetLayout(UltraTree tree, TreeStyle style)
        {
            tree.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToLastItem;
        }
        /// <summary>
		/// Tree의 노드를 지정한 레벨까지 펼칩니다.
		/// </summary>
        public static void ExpandChildTreeNode(UltraTree tree, int level)
		{
			ExpandChildTreeNode_Proc(tree.Nodes, level);
		}

		/// <summary>
		/// Siblings in one collection share the same Level, so once one is deeper than level, the
		/// break ends that whole collection. With level 1, nodes at Levels 0 and 1 are expanded and
		/// their deeper children stay collapsed.
		/// </summary>
		private static void ExpandChildTreeNode_Proc(TreeNodesCollection nodeCollection, int level)
		{
            foreach (UltraTreeNode node in nodeCollection)
			{
				if (node.Level <= level)
				{
					node.Expanded = true;
					ExpandChildTreeNode_Proc(node.Nodes, level);
				}
				else
					break;
			}
		}
    }
}
