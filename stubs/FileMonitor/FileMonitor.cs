// Stands in for the maker's FileMonitor assembly: UtilFuncs only declares a FileWatcher field.
namespace FileMonitor
{
    public class FileWatcher
    {
    }
}
