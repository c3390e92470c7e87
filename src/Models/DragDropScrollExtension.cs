/*
 * Adds an attached boolean property that, when set on a ScrollViewer, auto-scrolls it while
 * something is dragged near its edges. Setting the property hooks or unhooks a PreviewDragOver
 * handler. That handler waits until the pointer has dwelt inside a 75-unit edge band for the
 * delay, then scrolls a little on each drag-over event, further the closer the pointer is to the
 * edge. When a scroll down or right lands exactly on the end, it publishes an AutoScrollMessage
 * through the shared Messager. The dwell timers are static, so every element with the property
 * enabled shares them.
 */
using Dravevio.NextGenAP.Core.Messages.UserInterface;
using Dravevio.Tools.Common.Messaging;
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Dravevio.NextGenAP.Core.Models
{
    public static class DragDropScrollExtension
    {
        public static readonly DependencyProperty ScrollOnDragDropProperty;
        static DragDropScrollExtension()
        {
            // Defaults to false, so nothing is hooked until the property is set to true; every
            // change runs OnScrollOnDragDropChanged.
            ScrollOnDragDropProperty = DependencyProperty.RegisterAttached("ScrollOnDragDrop", typeof(bool), typeof(DragDropScrollExtension), new PropertyMetadata(false, OnScrollOnDragDropChanged));
            // DateTime.MinValue acts as the "no dwell timer running" marker for each axis.
            _verticalScrollStart = DateTime.MinValue;
            _horizontalScrollStart = DateTime.MinValue;
            // Dwell time in milliseconds before auto-scrolling starts once the pointer enters an
            // edge band.
            _scrollDelay = 800;
        }
        /// <summary>
        /// Static fields, so these timers are shared by every element using the property, not kept
        /// per element.
        /// </summary>
        private static DateTime _verticalScrollStart;
        private static DateTime _horizontalScrollStart;
        private static int _scrollDelay;
        public static bool GetScrollOnDragDrop(DependencyObject element) => (bool)element.GetValue(ScrollOnDragDropProperty);
        public static void SetScrollOnDragDrop(DependencyObject element, bool value) => element.SetValue(ScrollOnDragDropProperty, value);
        private static void OnScrollOnDragDropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement element = d as FrameworkElement;
            if (element == null)
            {
                return;
            }
            // Removing first means setting true twice still leaves only one handler, and setting
            // false leaves it detached.
            element.RemoveHandler(UIElement.PreviewDragOverEvent, new DragEventHandler(OnPreviewDragOver));
            if ((bool)e.NewValue)
            {
                element.AddHandler(UIElement.PreviewDragOverEvent, new DragEventHandler(OnPreviewDragOver));
            }
        }
        private static void OnPreviewDragOver(object sender, DragEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            if (element == null)
            {
                return;
            }
            // The property can be set on any FrameworkElement, but only a ScrollViewer is ever
            // scrolled; other elements return here.
            ScrollViewer scrollViewer = element as ScrollViewer;
            if (scrollViewer == null)
            {
                return;
            }

            Point position = e.GetPosition(element);
            double verticalPosition = position.Y;
            double horizontalPosition = position.X;
            // Largest scroll per drag-over event, reached only with the pointer right at the edge;
            // the step shrinks linearly to zero at the inner side of the 75-unit band.
            double maxStep = 40d;
            bool scrolledDown = false;
            bool scrolledRight = false;

            if (verticalPosition < 75d)
            {
                // The first event inside the top band only starts the timer and does not scroll.
                if (_verticalScrollStart == DateTime.MinValue)
                {
                    _verticalScrollStart = DateTime.UtcNow;
                }
                else
                {
                    // While the dwell time has not passed, this returns from the whole handler, so
                    // the horizontal checks below are skipped for this event.
                    if ((DateTime.UtcNow - _verticalScrollStart).TotalMilliseconds < _scrollDelay)
                    {
                        return;
                    }
                    // With the pointer at Y = 30, the step is 40 * (45 / 75) = 24, so the view
                    // moves up by 24.
                    double offset = maxStep * ((75d - verticalPosition) / 75d);
                    scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - offset);
                    scrollViewer.UpdateLayout();
                }
            }
            else if (verticalPosition > element.ActualHeight - 75d)
            {
                if (_verticalScrollStart == DateTime.MinValue)
                {
                    _verticalScrollStart = DateTime.UtcNow;
                }
                else
                {
                    if ((DateTime.UtcNow - _verticalScrollStart).TotalMilliseconds < _scrollDelay)
                    {
                        return;
                    }
                    // The step depends on the distance to the bottom edge: with ActualHeight 400
                    // and Y = 380 the distance is 20, giving 40 * (55 / 75), about 29.3.
                    double offset = maxStep * ((75d - (scrollViewer.ActualHeight - verticalPosition)) / 75d);
                    scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + offset);
                    scrollViewer.UpdateLayout();
                    scrolledDown = true;
                }
            }
            else
            {
                // Leaving both vertical bands resets the timer, so coming back to an edge needs a
                // new full dwell.
                _verticalScrollStart = DateTime.MinValue;
            }

            // The horizontal axis works the same way, with its own timer, on the left and right
            // bands.
            if (horizontalPosition < 75d)
            {
                if (_horizontalScrollStart == DateTime.MinValue)
                {
                    _horizontalScrollStart = DateTime.UtcNow;
                }
                else
                {
                    if ((DateTime.UtcNow - _horizontalScrollStart).TotalMilliseconds < _scrollDelay)
                    {
                        return;
                    }
                    double offset = maxStep * ((75d - horizontalPosition) / 75d);
                    scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - offset);
                    scrollViewer.UpdateLayout();
                }
            }
            else if (horizontalPosition > element.ActualWidth - 75d)
            {
                if (_horizontalScrollStart == DateTime.MinValue)
                {
                    _horizontalScrollStart = DateTime.UtcNow;
                }
                else
                {
                    if ((DateTime.UtcNow - _horizontalScrollStart).TotalMilliseconds < _scrollDelay)
                    {
                        return;
                    }
                    double offset = maxStep * ((75d - (scrollViewer.ActualWidth - horizontalPosition)) / 75d);
                    scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + offset);
                    scrollViewer.UpdateLayout();
                    scrolledRight = true;
                }
            }
            else
            {
                _horizontalScrollStart = DateTime.MinValue;
            }

            // Publishes only when this event scrolled down and the offset now equals
            // ScrollableHeight exactly; scrolling up or left never publishes.
            if (scrolledDown && scrollViewer.VerticalOffset == scrollViewer.ScrollableHeight)
            {
                Messager.Instance.Publish(new AutoScrollMessage(AutoScrollMessage.ScrollingDirection.Down, scrollViewer));
            }
            if (scrolledRight && scrollViewer.HorizontalOffset == scrollViewer.ScrollableWidth)
            {
                Messager.Instance.Publish(new AutoScrollMessage(AutoScrollMessage.ScrollingDirection.Right, scrollViewer));
            }
        }
        /// <summary>
        /// Depth-first, pre-order search: each child is tested before its own descendants, and the
        /// first match is returned. The result is null for a null input or when nothing matches.
        /// </summary>
        public static T GetFirstVisualChild<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj == null)
            {
                return null;
            }
            for (int index = 0; index < VisualTreeHelper.GetChildrenCount(depObj); index++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(depObj, index);
                if (child is T)
                {
                    return (T)child;
                }
                T descendant = GetFirstVisualChild<T>(child);
                if (descendant != null)
                {
                    return descendant;
                }
            }
            return null;
        }
    }
}
