using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Dravevio.NextGenAP.Core.Animation.AnimationParameters
{
  /// <summary>
  /// a <see cref="BaseAnimationParameters"/> that can be applied to an <see cref="UIElement"/> to scale the width.
  /// </summary>
  public class ScaleXAnimationParameters : BaseAnimationParameters
  {
    private double _startScaleXValue;

    private double _endScaleXValue;

    private int _repeatCount;

    private bool _autoReverse;

    private FillBehavior _fillBehavior;

    /// <inheritdoc/>
    public override TimelineCollection ToTimelineCollection()
    {
      var timelineCollection = new TimelineCollection();

      var target = GetTargetObject(this);

      var targetElement = (UIElement)target;
      targetElement.RenderTransform = new ScaleTransform(1, 1);

      var animation = new DoubleAnimation(_startScaleXValue, _endScaleXValue, new Duration(Duration));
      Storyboard.SetTarget(animation, target);
      Storyboard.SetTargetProperty(animation, new PropertyPath("RenderTransform.(ScaleTransform.ScaleX)"));
      animation.FillBehavior = _fillBehavior;
      animation.AutoReverse = _autoReverse;
      if (_repeatCount > 0)
      {
        animation.RepeatBehavior = new RepeatBehavior(_repeatCount);
      }

      timelineCollection.Add(animation);

      return timelineCollection;
    }
  }
}
