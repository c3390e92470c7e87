/*
 * Walks the WPF visual and logical trees around a FrameworkElement: up to find an ancestor of a
 * type or the top element, down to collect descendants or direct children of a type, plus moving a
 * rectangle's origin into screen or another element's coordinates. Upward search follows the
 * visual tree and switches to logical parents once no FrameworkElement visual parent exists, never
 * switching back. Downward collection recurses depth-first, listing each match before its own
 * descendants. Null input yields null, not an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Dravevio.NextGenAP.Core.Models
{
    public static class FrameworkElementExtensions
    {
        /// <summary>
        /// Returns the nearest ancestor of type T, excluding the element itself, or null; when the
        /// visual parent is missing or not a FrameworkElement, the search restarts from that same
        /// element through logical parents.
        /// </summary>
        public static T GetParent<T>(this FrameworkElement element) where T : FrameworkElement
        {
            if (element == null)
            {
                return null;
            }

            FrameworkElement parent = VisualTreeHelper.GetParent(element) as FrameworkElement;
            if (parent == null)
            {
                return GetLogicalParent<T>(element);
            }

            if (parent is T)
            {
                return parent as T;
            }

            return GetParent<T>(parent);
        }

        /// <summary>
        /// Takes object so it can start from the element itself; stops with null at the first
        /// logical parent that is missing or not a FrameworkElement.
        /// </summary>
        private static T GetLogicalParent<T>(object element) where T : FrameworkElement
        {
            if (element == null)
            {
                return null;
            }

            FrameworkElement parent = LogicalTreeHelper.GetParent(element as DependencyObject) as FrameworkElement;
            if (parent == null)
            {
                return null;
            }

            if (parent is T)
            {
                return parent as T;
            }

            return GetLogicalParent<T>(parent);
        }

        public static IEnumerable<T> GetAllLogicalChildrenOfType<T>(this FrameworkElement element) where T : FrameworkElement
        {
            if (element == null)
            {
                return null;
            }

            List<T> childrenOfType = new List<T>();
            // Only UIElement children are kept, so logical content such as strings or data objects
            // is skipped.
            List<UIElement> directChildren = LogicalTreeHelper.GetChildren(element).OfType<UIElement>()
                .ToList();

            for (int index = 0; index < directChildren.Count; index++)
            {
                // A UIElement that is not a FrameworkElement becomes null here; the recursive call
                // then returns null, which the coalescing below turns into nothing.
                FrameworkElement child = directChildren[index] as FrameworkElement;
                if (child is T)
                {
                    childrenOfType.Add(child as T);
                }

                // Pre-order: for a panel holding a matching border that wraps a matching button,
                // the result is border, then button.
                childrenOfType.AddRange(GetAllLogicalChildrenOfType<T>(child) ?? Enumerable.Empty<T>());
            }

            return childrenOfType;
        }

        /// <summary>
        /// Same walk over the visual tree; T is only constrained to class, so it may be an
        /// interface the elements implement.
        /// </summary>
        public static IEnumerable<T> GetAllVisualChildrenOfType<T>(this FrameworkElement element) where T : class
        {
            if (element == null)
            {
                return null;
            }

            List<T> childrenOfType = new List<T>();
            int childrenCount = VisualTreeHelper.GetChildrenCount(element);
            List<UIElement> directChildren = new List<UIElement>();
            for (int index = 0; index < childrenCount; index++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, index);
                // Visual children that are not UIElement are dropped before the walk.
                if (child is UIElement)
                {
                    directChildren.Add(child as UIElement);
                }
            }

            for (int index = 0; index < directChildren.Count; index++)
            {
                FrameworkElement child = directChildren[index] as FrameworkElement;
                if (child is T)
                {
                    childrenOfType.Add(child as T);
                }

                childrenOfType.AddRange(GetAllVisualChildrenOfType<T>(child) ?? Enumerable.Empty<T>());
            }

            return childrenOfType;
        }

        /// <summary>
        /// Non-recursive: only immediate logical children of type T, copied into a list.
        /// </summary>
        public static IEnumerable<T> GetDirectLogicalChildrenOfType<T>(this FrameworkElement element) where T : FrameworkElement
        {
            if (element == null)
            {
                return null;
            }

            return LogicalTreeHelper.GetChildren(element).OfType<T>().ToList();
        }

        /// <summary>
        /// Moves only the top-left corner; width and height stay as given. If either element has no
        /// presentation source, the bounds come back unchanged, since the screen conversions need
        /// one.
        /// </summary>
        public static Rect ContextBounds(this Rect bounds, FrameworkElement element, FrameworkElement contextElement)
        {
            if (PresentationSource.FromVisual(element) == null)
            {
                return bounds;
            }

            if (contextElement == null)
            {
                Point upperLeftScreen = new Point(bounds.X, bounds.Y);
                Point upperLeft = element.PointToScreen(upperLeftScreen);

                // At 100% scaling, bounds (10, 20, 100, 50) on an element whose origin is at
                // screen (200, 300) give (210, 320, 100, 50).
                return new Rect(upperLeft.X, upperLeft.Y, bounds.Width, bounds.Height);
            }
            else
            {
                if (PresentationSource.FromVisual(contextElement) == null)
                {
                    return bounds;
                }

                Point upperLeftScreen = new Point(bounds.X, bounds.Y);
                Point upperLeftOnScreen = element.PointToScreen(upperLeftScreen);
                Point upperLeft = contextElement.PointFromScreen(upperLeftOnScreen);

                return new Rect(upperLeft.X, upperLeft.Y, bounds.Width, bounds.Height);
            }
        }

        /// <summary>
        /// Climbs visual parents and returns the first whose logical Parent is null; an element
        /// with no FrameworkElement visual parent yields null, not itself.
        /// </summary>
        public static FrameworkElement GetTopMostParent(this FrameworkElement element)
        {
            if (element == null)
            {
                return null;
            }

            FrameworkElement directParentElement = VisualTreeHelper.GetParent(element) as FrameworkElement;
            if (directParentElement == null)
            {
                return null;
            }

            if (directParentElement.Parent == null)
            {
                return directParentElement;
            }

            return GetTopMostParent(directParentElement);
        }
    }
}
