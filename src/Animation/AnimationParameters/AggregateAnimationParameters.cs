namespace Dravevio.NextGenAP.Core.Animation.AnimationParameters;

using System;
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
    /// <summary>
    /// This holds the caller's list reference, so later changes to that list affect the next
    /// ToTimelineCollection and SetTargetObject calls.
    /// </summary>
    private readonly List<BaseAnimationParameters> baseAnimationParameterList;

    /// <summary>
    /// Initializes a new instance of the <see cref="AggregateAnimationParameters"/> class.
    /// </summary>
    /// <param name="duration">The duration.</param>
    /// <param name="baseAnimationParameterList">The animations that play together.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public AggregateAnimationParameters(TimeSpan duration, List<BaseAnimationParameters> baseAnimationParameterList)
        : base(duration)
    {
        // The list order sets the order of the timelines in the one storyboard, and they all start
        // together. An empty list gives a storyboard with no children.
        this.baseAnimationParameterList = baseAnimationParameterList;
    }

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
        // The target goes to every child and is never stored on the aggregate itself.
        // GetTargetObject on an aggregate therefore returns null. Nested aggregates pass the
        // target down recursively.
        foreach (var parameter in this.baseAnimationParameterList)
        {
            parameter.SetTargetObject(targetObject);
        }
    }
}
