// Stands in for the C++/CLI runtime's start-up types (<CrtImplementationDetails>, obfuscated as f)
// that Module1's module initializer names.
namespace f
{
    public partial struct LanguageSupport { }
    public partial struct Progress
    {
        public enum State
        {
            Uninitialized
        }
    }
}

public partial struct agj { }
