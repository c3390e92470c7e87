using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Dravevio.NextGenAP.Core.Animation.AnimationParameters
{
  /// <summary>
  /// a <see cref="BaseAnimationParameters"/> that can be applied to an <see cref="FrameworkElement"/>.
  /// </summary>
  public class OpacityAnimationParameters : BaseAnimationParameters
  {
    private double _fromOpacity;

    private double _toOpacity;

    /// <summary>
    /// Initializes a new instance of the <see cref="OpacityAnimationParameters"/> class.
    /// </summary>
    /// <param name="duration">The duration.</param>
    /// <param name="fromOpacity">The opacity to start from.</param>
    /// <param name="toOpacity">The opacity to end with.</param>
    public OpacityAnimationParameters(TimeSpan duration, double fromOpacity, double toOpacity)
      : base(duration)
    {
      _fromOpacity = fromOpacity;
      _toOpacity = toOpacity;
    }

    /// <inheritdoc/>
    public override TimelineCollection ToTimelineCollection()
    {
      var timelineCollection = new TimelineCollection();
      // This is null unless SetTargetObject ran first.
      var target = GetTargetObject(this);

      // Stop means the opacity returns to the element's own value at the end, so fading to 0 does
      // not leave the element hidden.
      var opacityAnimation = new DoubleAnimation(_fromOpacity, _toOpacity, new Duration(Duration), FillBehavior.Stop);
      Storyboard.SetTarget(opacityAnimation, target);
      // The path is resolved on the target, which must therefore have an Opacity property.
      Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath("Opacity"));
      timelineCollection.Add(opacityAnimation);

      return timelineCollection;
    }
  }
}
