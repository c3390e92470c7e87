namespace Dravevio.NextGenAP.Core.Animation;

using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Animation;
using Dravevio.NextGenAP.Core.Animation.AnimationParameters;

/// <summary>
/// Animation manager that allows to create async animation parameters to be played when some event is raised on a FrameworkElement.
/// </summary>
public static class AnimationManager
{
    /// <summary>
    /// Sets the animation on event.
    /// </summary>
    /// <param name="targetObject">The target object.</param>
    /// <param name="animationEvent">The animation event.</param>
    /// <param name="parameters">The animation parameters.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetAnimationOnEvent(FrameworkElement targetObject, AnimationEvents animationEvent, BaseAnimationParameters parameters)
    {
        // The target has to be set before ToTimelineCollection runs, because every parameters
        // class reads its target while building its timelines.
        BaseAnimationParameters.SetTargetObject(parameters, targetObject);

        var storyboard = new Storyboard();

        foreach (var timeline in parameters.ToTimelineCollection())
        {
            storyboard.Children.Add(timeline);
        }

        // With Compose, a new start of this storyboard is layered onto animations still running on
        // the same properties instead of replacing them.
        var animationTrigger = animationEvent.ToTrigger(new BeginStoryboard { Storyboard = storyboard, HandoffBehavior = HandoffBehavior.Compose });
        // The handler keeps targetObject and animationTrigger in its closure, and the storyboard
        // then holds both.
        storyboard.Completed += TriggerCompleted;

        targetObject.Triggers.Add(animationTrigger);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void TriggerCompleted(object sender, EventArgs args)
        {
            // Only an OnUnload trigger is taken off the element once its storyboard completes.
            // Triggers for every other event stay and play again each time the event fires.
            if (new AnimationEvents[] { AnimationEvents.OnUnload }.Contains(animationEvent))
            {
                targetObject.Triggers.Remove(animationTrigger);
            }
        }
    }

    /// <summary>
    /// Sets the animation on event.
    /// </summary>
    /// <param name="targetObject">The target object.</param>
    /// <param name="animationEvent">The animation event.</param>
    /// <param name="parameters">The animation parameters.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetAnimationOnEvent(FrameworkElement targetObject, RoutedEvent animationEvent, BaseAnimationParameters parameters)
    {
        // The target has to be set before ToTimelineCollection runs, because every parameters
        // class reads its target while building its timelines.
        BaseAnimationParameters.SetTargetObject(parameters, targetObject);

        var storyboard = new Storyboard();

        foreach (var timeline in parameters.ToTimelineCollection())
        {
            storyboard.Children.Add(timeline);
        }

        var animationTrigger = animationEvent.ToTrigger(new BeginStoryboard { Storyboard = storyboard, HandoffBehavior = HandoffBehavior.Compose });
        storyboard.Completed += TriggerCompleted;

        targetObject.Triggers.Add(animationTrigger);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void TriggerCompleted(object sender, EventArgs args)
        {
            // Only a Loaded trigger is taken off the element after it completes, so it plays once.
            // Other routed events keep their trigger.
            if (new RoutedEvent[] { FrameworkElement.LoadedEvent }.Contains(animationEvent))
            {
                targetObject.Triggers.Remove(animationTrigger);
            }
        }
    }
}
