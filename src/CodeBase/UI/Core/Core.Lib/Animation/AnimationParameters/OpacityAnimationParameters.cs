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

    /// <inheritdoc/>
    public override TimelineCollection ToTimelineCollection()
    {
      var timelineCollection = new TimelineCollection();
      var target = GetTargetObject(this);

      var opacityAnimation = new DoubleAnimation(0, 1, new Duration(Duration), FillBehavior.Stop);
      Storyboard.SetTarget(opacityAnimation, target);
      Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath("Opacity"));
      timelineCollection.Add(opacityAnimation);

      return timelineCollection;
    }
  }
}
