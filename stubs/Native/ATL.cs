// Stands in for the Active Template Library (ATL) types that Module1 reaches only through pointers.
// Opaque: the names are the decompiler's.
namespace ATL
{
    public partial struct CAtlBaseModule { }
    public partial struct CAtlModule { }
    public partial struct CAtlReleaseManagedClassFactories { }
    public partial struct CComAutoDeleteCriticalSection { }
    public partial struct CComBSTR { }
    public partial struct CComCriticalSection { }
    public partial struct CComModule { }
    public partial struct CComSafeDeleteCriticalSection { }
    public partial struct CComTypeInfoHolder
    {
        public partial struct stringdispid { }
    }
    public partial struct CComVariant { }
    public partial struct CExpansionVector { }
    public partial struct CHandle { }
    public partial struct CRegKey { }
    public partial struct CRegObject { }
    public partial struct _ATL_MODULE70 { }
    public partial struct _ATL_REGMAP_ENTRY { }
    public partial struct cy { }
    public partial struct ls { }
    public partial struct ty { }
    public partial struct tz { }
    public partial struct ua { }
    public partial struct ub { }
    public partial struct uc { }
    public partial struct ud { }
    public partial struct uh { }
    public partial struct ui { }
    public partial struct uj { }
    public partial struct uk { }
    public partial struct ul { }
    public partial struct um { }
    public partial struct un { }
    public partial struct uq
    {
        public partial struct ur { }
    }
    public partial struct us { }
}
