using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace TordeRa.Parts
{
    internal class DTVUCPart
    {
        /// <summary>
        /// Items without a generated container are skipped. When a child's containers are not
        /// generated yet, the recursion waits for StatusChanged. That handler stays attached and
        /// runs again on later generations.
        /// </summary>
        public void ExpandTreeAll(ItemsControl parent, bool isExpanded)
        {
            foreach (object item in parent.Items)
            {
                if (parent.ItemContainerGenerator.ContainerFromItem(item) is TreeViewItem child)
                {
                    if (child != null && child.Items.Count > 0)
                    {
                        child.IsExpanded = isExpanded;
                        if (child.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                        {
                            ExpandTreeAll(child, isExpanded);
                        }
                        else
                        {
                            child.ItemContainerGenerator.StatusChanged += delegate
                            {
                                if (child.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                                {
                                    ExpandTreeAll(child, isExpanded);
                                }
                            };
                        }
                    }
                }
            }
        }
    }
}
