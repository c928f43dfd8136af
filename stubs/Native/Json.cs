// Stands in for jsoncpp (Json::Value, Json::Reader, the writers) that Module1 reaches only through
// pointers. Opaque; enum members only where the code names them.
namespace Json
{
    public enum CommentPlacement
    {
        commentBefore,
        commentAfterOnSameLine,
        commentAfter
    }

    public enum ValueType { }

    public partial struct FastWriter { }
    public partial struct Path { }
    public partial struct PathArgument { }
    public partial struct Reader
    {
        public partial struct ErrorInfo { }
    }
    public partial struct StaticString { }
    public partial struct StyledStreamWriter { }
    public partial struct StyledWriter { }
    public partial struct Value
    {
        public partial struct CZString { }
        public partial struct CommentInfo { }
    }
}
