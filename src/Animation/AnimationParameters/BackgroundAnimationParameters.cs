using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Dravevio.NextGenAP.Core.Animation.AnimationParameters
{
  /// <summary>
  /// a <see cref="BaseAnimationParameters"/> that can be applied to a <see cref="Brush"/>.
  /// </summary>
  public class BackgroundAnimationParameters : BaseAnimationParameters
  {
    /// <summary>
    /// This is a fraction between 0 and 1 for KeyTime.FromPercent, which throws outside that range.
    /// </summary>
    private readonly double _highlightDurationPercent;

    private readonly Color _highlightColor;

    private readonly Color _normalColor;

    private readonly int _repeatCount;

    /// <summary>
    /// Initializes a new instance of the <see cref="BackgroundAnimationParameters"/> class.
    /// </summary>
    /// <param name="duration">The duration.</param>
    /// <param name="highlightDurationPercent">The share of the duration that the highlight color holds.</param>
    /// <param name="highlightColor">The highlight color.</param>
    /// <param name="normalColor">The color to return to.</param>
    /// <param name="repeatCount">How often the animation repeats; 0 plays it once.</param>
    public BackgroundAnimationParameters(TimeSpan duration, double highlightDurationPercent, Color highlightColor, Color normalColor, int repeatCount)
      : base(duration)
    {
      _highlightDurationPercent = highlightDurationPercent;
      _highlightColor = highlightColor;
      _normalColor = normalColor;
      _repeatCount = repeatCount;
    }

    /// <inheritdoc/>
    public override TimelineCollection ToTimelineCollection()
    {
      var timelineCollection = new TimelineCollection();
      var target = GetTargetObject(this);

      var colorAnimation = new ColorAnimationUsingKeyFrames();
      Storyboard.SetTarget(colorAnimation, target);
      // The path needs the target to have a Background property whose brush exposes Color.
      Storyboard.SetTargetProperty(colorAnimation, new PropertyPath("Background.Color"));
      // The highlight shows from the start and holds until the highlight fraction. It then fades
      // linearly to the normal color by the end. For example, 2 s at 0.25 holds for 0.5 s and
      // fades over 1.5 s.
      colorAnimation.KeyFrames.Add(new DiscreteColorKeyFrame(_highlightColor, KeyTime.FromPercent(0)));
      colorAnimation.KeyFrames.Add(new DiscreteColorKeyFrame(_highlightColor, KeyTime.FromPercent(_highlightDurationPercent)));
      colorAnimation.KeyFrames.Add(new LinearColorKeyFrame(_normalColor, KeyTime.FromPercent(1)));
      colorAnimation.Duration = Duration;
      // Stop means the background returns to its own value after the last iteration, instead of
      // keeping the final key frame.
      colorAnimation.FillBehavior = FillBehavior.Stop;
      colorAnimation.AutoReverse = false;

      if (_repeatCount > 0)
      {
        // The count passed here is the total number of iterations. repeatCount 2 gives 3 plays,
        // and 0 or a negative value leaves the single default play.
        colorAnimation.RepeatBehavior = new RepeatBehavior(_repeatCount + 1);
      }

      timelineCollection.Add(colorAnimation);

      return timelineCollection;
    }
  }
}
