/*
 * Abstract base for behaviors attached to a FrameworkElement, with one static DragScope element
 * shared by every subclass.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace Dravevio.NextGenAP.Core.Behaviors
{
  public abstract class BaseDragBehavior : Behavior<FrameworkElement>
  {
    public static FrameworkElement DragScope;


    protected BaseDragBehavior()
    {
    }
  }
}
