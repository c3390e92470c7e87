/*
 * Animates a UI element's movement from a start point to an end point over the base class's
 * duration. ToTimelineCollection gives the target a fresh zero TranslateTransform, then returns
 * one X and one Y animation that both drive that transform.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Dravevio.NextGenAP.Core.Animation.AnimationParameters
{
    public class TranslateAnimationParameters : BaseAnimationParameters
    {
        private Point startValue;
        private Point endValue;

        public TranslateAnimationParameters(TimeSpan duration, Point startValue, Point endValue)
            : base(duration)
        {
            this.startValue = startValue;
            this.endValue = endValue;
        }

        /// <summary>
        /// Both animations use FillBehavior.Stop, so when they finish the offsets fall back to the
        /// zero transform's values and the element returns to its layout position.
        /// </summary>
        public override TimelineCollection ToTimelineCollection()
        {
            var timelines = new TimelineCollection();

            // Get the target object
            var target = GetTargetObject(this);
            ((UIElement)target).RenderTransform = new TranslateTransform(0, 0);

            // X axis animation
            var translateXAnimation = new DoubleAnimation(startValue.X, endValue.X, new Duration(this.Duration), FillBehavior.Stop);
            Storyboard.SetTarget(translateXAnimation, target);
            // "(0).(1)" refers to the two properties passed after it: RenderTransform, then its X.
            // It only resolves because RenderTransform was just replaced with a
            // TranslateTransform.
            Storyboard.SetTargetProperty(translateXAnimation, new PropertyPath("(0).(1)", UIElement.RenderTransformProperty, TranslateTransform.XProperty));
            timelines.Add(translateXAnimation);

            // Y axis animation
            var translateYAnimation = new DoubleAnimation(startValue.Y, endValue.Y, new Duration(this.Duration), FillBehavior.Stop);
            Storyboard.SetTarget(translateYAnimation, target);
            Storyboard.SetTargetProperty(translateYAnimation, new PropertyPath("(0).(1)", UIElement.RenderTransformProperty, TranslateTransform.YProperty));
            timelines.Add(translateYAnimation);

            return timelines;
        }
    }
}
