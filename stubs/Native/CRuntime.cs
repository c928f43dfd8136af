// Stands in for the C runtime's structs (time.h, sys/timeb.h, stdio.h, the C++ exception data)
// that Module1 reaches only through pointers. Opaque.

public partial struct __timeb64 { }
public partial struct _iobuf { }
public partial struct _s__ThrowInfo { }
public partial struct timeb { }
public partial struct tm { }

public enum __enative_startup_state
{
    __uninitialized
}
