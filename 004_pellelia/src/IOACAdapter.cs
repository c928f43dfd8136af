/// <summary>
/// Adapter class
/// </summary>
public class IOACAdapter
{
    /// <summary>
    /// error_value holds the number from the last accepted key=value entry, or 0.
    /// </summary>
    public ERROR_CODE error_code;
    public string guid;
    public int error_value;
    public IOACAdapter()
    {

    }
}
