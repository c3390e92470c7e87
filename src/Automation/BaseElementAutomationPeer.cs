/*
 * Exposes a BaseElement to UI Automation clients as a custom control element. It reports the
 * element's Bounds, its Id as the automation id, its X and Y as the clickable point, and the
 * owner's runtime type name as both class name and name.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using Dravevio.NextGenAP.Core.BaseClasses;

namespace Dravevio.NextGenAP.Core.Automation
{
    public class BaseElementAutomationPeer : GenericRootAutomationPeer
    {
        public BaseElementAutomationPeer(FrameworkElement owner) : base(owner)
        {
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        protected override Rect GetBoundingRectangleCore()
        {
            // Casts Owner to BaseElement. The constructor accepts any FrameworkElement, but this
            // override and the Id and clickable-point ones throw if the owner is not a
            // BaseElement.
            return ((BaseElement)Owner).Bounds;
        }

        protected override string GetAutomationIdCore()
        {
            return ((BaseElement)Owner).Id.ToString();
        }

        protected override string GetClassNameCore()
        {
            return Owner.GetType().Name;
        }

        protected override string GetNameCore()
        {
            return Owner.GetType().Name;
        }

        protected override Point GetClickablePointCore()
        {
            return new Point(((BaseElement)Owner).X, ((BaseElement)Owner).Y);
        }

        protected override bool IsControlElementCore()
        {
            return true;
        }
    }
}
