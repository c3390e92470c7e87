/*
 * Declares an enumeration with no named members; its default value is zero.
 */
namespace Core.Lib.BaseClass
{
    public enum DriveAccessibility
    {
    }
}
