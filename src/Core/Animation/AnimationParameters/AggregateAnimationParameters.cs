namespace Dravevio.NextGenAP.Core.Animation.AnimationParameters;

using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Animation;

/// <summary>
/// Class to create aggregated animations.
/// </summary>
/// <seealso cref="BaseAnimationParameters" />
public class AggregateAnimationParameters : BaseAnimationParameters
{
    private readonly List<BaseAnimationParameters> baseAnimationParameterList;

    /// <summary>
    /// Converts the animation to a timeline.
    /// </summary>
    /// <returns>The animation as a timeline.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override TimelineCollection ToTimelineCollection() =>
        new (this.baseAnimationParameterList.SelectMany(x => x.ToTimelineCollection()));

    /// <inheritdoc />
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void SetTargetObject(DependencyObject targetObject)
    {
        foreach (var parameter in this.baseAnimationParameterList)
        {
            parameter.SetTargetObject(targetObject);
        }
    }
}
