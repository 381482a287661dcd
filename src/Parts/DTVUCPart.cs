/*
 * Expands or collapses every node of a WPF tree by walking item containers recursively. It
 * descends into each child whose own containers already exist, and otherwise defers that descent
 * to a one-shot generator status handler.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace TordeRa.Parts
{
    internal class DTVUCPart
    {
        /// <summary>
        /// Items without a generated container are skipped. When a child's containers are not
        /// generated yet, the recursion waits for StatusChanged. That handler detaches itself once
        /// the containers are generated.
        /// </summary>
        public void ExpandTreeAll(ItemsControl parent, bool isExpanded)
        {
            foreach (object item in parent.Items)
            {
                if (parent.ItemContainerGenerator.ContainerFromItem(item) is TreeViewItem child)
                {
                    if (child != null && child.Items.Count > 0)
                    {
                        // IsExpanded is set before the status check so that a collapsed child gets
                        // the chance to create its containers, which the deferred handler then
                        // picks up.
                        child.IsExpanded = isExpanded;
                        if (child.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                        {
                            ExpandTreeAll(child, isExpanded);
                        }
                        else
                        {
                            // The handler is first declared as null so that the delegate can refer
                            // to itself when it unsubscribes.
                            System.EventHandler handler = null;
                            handler = delegate
                            {
                                // StatusChanged also fires for other states, so the descent runs
                                // only once generation is complete.
                                if (child.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                                {
                                    child.ItemContainerGenerator.StatusChanged -= handler;
                                    ExpandTreeAll(child, isExpanded);
                                }
                            };
                            child.ItemContainerGenerator.StatusChanged += handler;
                        }
                    }
                }
            }
        }
    }
}
