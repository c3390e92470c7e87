using System.Windows;
using System.Windows.Media.Animation;

namespace Dravevio.NextGenAP.Core.Animation
{
  /// <summary>
  /// Extention methof to AnimationEvents to add support for dynamic TriggerBase generation
  /// </summary>
  public static class AnimationEventExtensions
  {
    #region Member

    /// <summary>
    /// Extension method to support dynamic creation of TriggerBase from AnimationEvents.
    /// </summary>
    public static TriggerBase ToTrigger(this AnimationEvents animationEvent, TriggerAction actions)
    {
      switch (animationEvent)
      {
        case AnimationEvents.OnLoad:
        {
          EventTrigger eventTrigger = new EventTrigger(FrameworkElement.LoadedEvent);

          eventTrigger.Actions.Add(actions);

          return eventTrigger;
        }

        case AnimationEvents.OnUnload:
        {
          EventTrigger eventTrigger = new EventTrigger(FrameworkElement.UnloadedEvent);

          eventTrigger.Actions.Add(actions);

          return eventTrigger;
        }

        case AnimationEvents.OnMouseOver:
        {
          // Mouse-over is a property state, not a routed event, so it needs a property Trigger
          // rather than an EventTrigger.
          Trigger mouseEnterTrigger = new Trigger();

          mouseEnterTrigger.Property = UIElement.IsMouseOverProperty;

          mouseEnterTrigger.Value = true;

          // Actions run only when IsMouseOver turns true; ExitActions stay empty, so nothing here
          // runs on mouse leave.
          mouseEnterTrigger.EnterActions.Add(actions);

          return mouseEnterTrigger;
        }
        // Any other AnimationEvents value yields null, so callers must check before adding the
        // result to a Triggers collection.
        default:
          return null;
      }
    }

    /// <summary>
    /// Extension method to support dynamic creation of TriggerBase from System.Windows.RoutedEvent.
    /// </summary>
    public static TriggerBase ToTrigger(this RoutedEvent animationEvent, TriggerAction actions)
    {
      EventTrigger eventTrigger = new EventTrigger(animationEvent);

      eventTrigger.Actions.Add(actions);

      return eventTrigger;
    }

    #endregion
  }
}
