namespace Dravevio.NextGenAP.Core.Animation.AnimationParameters;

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
    /// Converts the animation to a timeline.
    /// </summary>
    /// <returns>The animation as a timeline.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override TimelineCollection ToTimelineCollection()
    {
        var timelineCollection = new TimelineCollection();
        var targetObject = BaseAnimationParameters.GetTargetObject(this);

        var animation = new ColorAnimation(this.fromColor, this.toColor, new Duration(this.Duration), FillBehavior.Stop);
        Storyboard.SetTarget(animation, targetObject);
        Storyboard.SetTargetProperty(animation, new PropertyPath("(TextElement.Foreground).(SolidColorBrush.Color)"));
        animation.FillBehavior = FillBehavior.Stop;
        animation.AutoReverse = true;
        if (this.repeatCount > 0)
        {
            animation.RepeatBehavior = new RepeatBehavior(this.repeatCount);
        }

        timelineCollection.Add(animation);

        return timelineCollection;
    }
}
