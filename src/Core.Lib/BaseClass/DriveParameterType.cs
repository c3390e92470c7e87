/*
 * Declares an enumeration whose single member, Default, has the value zero.
 */
namespace Core.Lib.BaseClass
{
    public enum DriveParameterType
    {
        Default
    }
}
