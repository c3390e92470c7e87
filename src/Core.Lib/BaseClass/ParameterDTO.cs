namespace Core.Lib.BaseClass
{
    /// <summary>
    /// A drive parameter as it travels in messages.
    /// </summary>
    public class ParameterDTO
    {
    }
}
