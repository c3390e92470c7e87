using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Dravevio.NextGenAP.Core.Animation.AnimationParameters
{
  /// <summary>
  /// This class is the base class for all AnimationParameters
  /// .</summary>
  /// <seealso cref="System.Windows.DependencyObject"/>
  public abstract class BaseAnimationParameters : DependencyObject
  {
    /// <summary>
    /// TargetObject Attached Property.
    /// </summary>
    public static DependencyProperty TargetObjectProperty =
        DependencyProperty.RegisterAttached("TargetObject", typeof(DependencyObject), typeof(BaseAnimationParameters), null);

    /// <summary>
    /// Sets the TargetObject to the given animation parameters.
    /// </summary>
    /// <param name="parameters">The parameters.</param>
    /// <param name="targetObject">The target object.</param>
    public static void SetTargetObject(BaseAnimationParameters parameters, DependencyObject targetObject)
    {
      // The static entry point forwards to the virtual method, so an override such as the
      // aggregate's is honored.
      parameters.SetTargetObject(targetObject);
    }

    /// <summary>
    /// Sets the target object.
    /// </summary>
    /// <param name="targetObject">The target object.</param>
    internal virtual void SetTargetObject(DependencyObject targetObject)
    {
      // The target is stored as an attached value on this parameters object, not on the target
      // element.
      SetValue(TargetObjectProperty, targetObject);
    }

    /// <summary>
    /// Gets the TargetObject of the given animation parameters.
    /// </summary>
    /// <param name="parameters">The parameters.</param>
    /// <returns>DependencyObject.</returns>
    public static DependencyObject GetTargetObject(BaseAnimationParameters parameters)
    {
      // This returns null until SetTargetObject has run. Derived classes call it inside
      // ToTimelineCollection, so the target must be set before that.
      return (DependencyObject)parameters.GetValue(TargetObjectProperty);
    }

    /// <summary>
    /// Gets or sets the duration.
    /// </summary>
    /// <value>The duration.</value>
    public TimeSpan Duration { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseAnimationParameters" /> class.
    /// </summary>
    /// <param name="duration">The duration.</param>
    protected BaseAnimationParameters(TimeSpan duration)
    {
      // Only this constructor sets Duration. Each derived class turns it into the timeline
      // Duration. For the aggregate it is kept but not passed on to its children.
      Duration = duration;
    }

    /// <summary>
    /// Converts to a <see cref="TimelineCollection" />.
    /// </summary>
    /// <returns>TimelineCollection.</returns>
    public abstract TimelineCollection ToTimelineCollection();
  }
}
