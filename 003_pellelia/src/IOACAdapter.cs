/// <summary>
/// Holds one adapter's error code, GUID and numeric error value.
/// </summary>
public class IOACAdapter
{
    public ERROR_CODE error_code;
    public string guid;
    public int error_value;
}
