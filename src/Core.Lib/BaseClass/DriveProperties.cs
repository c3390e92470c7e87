namespace Core.Lib.BaseClass
{
    /// <summary>
    /// The properties of a connected drive.
    /// </summary>
    public class DriveProperties
    {
    }
}
