using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Dravevio.NextGenAP.Core.Animation.AnimationParameters
{
  /// <summary>
  /// a <see cref="BaseAnimationParameters"/> that can be applied to an <see cref="UIElement"/> to scale the height.
  /// </summary>
  public class ScaleYAnimationParameters : BaseAnimationParameters
  {
    private double _startScaleYValue;

    private double _endScaleYValue;

    private int _repeatCount;

    private bool _autoReverse;

    private FillBehavior _fillBehavior;

    /// <summary>
    /// Initializes a new instance of the <see cref="ScaleYAnimationParameters"/> class.
    /// </summary>
    /// <param name="duration">The duration.</param>
    /// <param name="startScaleYValue">The scale to start from.</param>
    /// <param name="endScaleYValue">The scale to end with.</param>
    /// <param name="repeatCount">How often the animation repeats; 0 plays it once.</param>
    /// <param name="autoReverse">Whether the animation plays backwards after it ends.</param>
    /// <param name="fillBehavior">What the animation does after it ends.</param>
    public ScaleYAnimationParameters(TimeSpan duration, double startScaleYValue, double endScaleYValue, int repeatCount, bool autoReverse, FillBehavior fillBehavior)
      : base(duration)
    {
      _startScaleYValue = startScaleYValue;
      _endScaleYValue = endScaleYValue;
      _repeatCount = repeatCount;
      _autoReverse = autoReverse;
      _fillBehavior = fillBehavior;
    }

    /// <inheritdoc/>
    public override TimelineCollection ToTimelineCollection()
    {
      var timelineCollection = new TimelineCollection();

      var target = GetTargetObject(this);

      // This throws InvalidCastException when the target is not a UIElement. A target that was
      // never set also fails here.
      var targetElement = (UIElement)target;
      // Every call replaces the element's RenderTransform, dropping any transform set before. The
      // default center 0,0 makes the scaling grow from the top edge.
      targetElement.RenderTransform = new ScaleTransform(1, 1);

      // No FillBehavior is passed here. The stored one is applied below, so HoldEnd keeps the end
      // scale after the animation finishes.
      var animation = new DoubleAnimation(_startScaleYValue, _endScaleYValue, new Duration(Duration));
      Storyboard.SetTarget(animation, target);
      Storyboard.SetTargetProperty(animation, new PropertyPath("RenderTransform.(ScaleTransform.ScaleY)"));
      animation.FillBehavior = _fillBehavior;
      // AutoReverse makes each iteration twice as long, because it plays start→end→start.
      animation.AutoReverse = _autoReverse;
      if (_repeatCount > 0)
      {
        // The total iteration count is repeatCount + 1. 0 or a negative value plays once.
        animation.RepeatBehavior = new RepeatBehavior(_repeatCount + 1);
      }

      timelineCollection.Add(animation);

      return timelineCollection;
    }
  }
}
