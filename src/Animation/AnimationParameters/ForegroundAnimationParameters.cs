namespace Dravevio.NextGenAP.Core.Animation.AnimationParameters;

using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

/// <summary>
/// Class for defining a foreground animation.
/// </summary>
/// <seealso cref="Dravevio.NextGenAP.Core.Animation.AnimationParameters.BaseAnimationParameters" />
public class ForegroundAnimationParameters : BaseAnimationParameters
{
    private readonly int repeatCount;
    private readonly Color fromColor;
    private readonly Color toColor;

    /// <summary>
    /// Initializes a new instance of the <see cref="ForegroundAnimationParameters"/> class.
    /// </summary>
    /// <param name="duration">The duration.</param>
    /// <param name="repeatCount">How often the animation repeats; 0 plays it once.</param>
    /// <param name="fromColor">The color to start from.</param>
    /// <param name="toColor">The color to end with.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ForegroundAnimationParameters(TimeSpan duration, int repeatCount, Color fromColor, Color toColor)
        : base(duration)
    {
        this.repeatCount = repeatCount;
        this.fromColor = fromColor;
        this.toColor = toColor;
    }

    /// <summary>
    /// Converts the animation to a timeline.
    /// </summary>
    /// <returns>The animation as a timeline.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override TimelineCollection ToTimelineCollection()
    {
        var timelineCollection = new TimelineCollection();
        // This is null unless SetTargetObject ran first, and the timeline would then have no
        // target.
        var targetObject = BaseAnimationParameters.GetTargetObject(this);

        var animation = new ColorAnimation(this.fromColor, this.toColor, new Duration(this.Duration), FillBehavior.Stop);
        Storyboard.SetTarget(animation, targetObject);
        // The path goes through the TextElement.Foreground attached property, so the target's
        // foreground must be a SolidColorBrush.
        Storyboard.SetTargetProperty(animation, new PropertyPath("(TextElement.Foreground).(SolidColorBrush.Color)"));
        // Stop puts the foreground back to its own value once the animation ends.
        animation.FillBehavior = FillBehavior.Stop;
        // Each iteration runs from→to and back again. For example, 1 s with repeatCount 1 plays
        // two 2 s round trips, 4 s in total.
        animation.AutoReverse = true;
        if (this.repeatCount > 0)
        {
            // The total iteration count is repeatCount + 1, and 0 plays once.
            animation.RepeatBehavior = new RepeatBehavior(this.repeatCount + 1);
        }

        timelineCollection.Add(animation);

        return timelineCollection;
    }
}
