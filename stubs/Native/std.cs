// Stands in for the MSVC C++ standard library (std::basic_string, containers, iterators, streams,
// locale) that Module1 reaches only through pointers. Opaque: the names are the decompiler's.
namespace std
{
    public partial struct _Aux_cont { }
    public partial struct _Different_checked_iterator_base_type_tag { }
    public partial struct _Iterator_base_aux { }
    public partial struct _Nonscalar_ptr_iterator_tag { }
    public partial struct _Range_checked_iterator_tag { }
    public partial struct _Scalar_ptr_iterator_tag { }
    public partial struct _Swap_move_tag { }
    public partial struct bn { }
    public partial struct br { }
    public partial struct cu { }
    public partial struct da { }
    public partial struct dk { }
    public partial struct dm
    {
        public partial struct sentry { }
    }
    public partial struct ec { }
    public partial struct ed { }
    public partial struct ee { }
    public partial struct eh { }
    public partial struct ej { }
    public partial struct ek { }
    public partial struct el { }
    public partial struct em { }
    public partial struct en { }
    public partial struct eu { }
    public partial struct ev { }
    public partial struct ew { }
    public partial struct exception { }
    public partial struct fj { }
    public partial struct forward_iterator_tag { }
    public partial struct ios_base { }
    public partial struct locale
    {
        public partial struct facet { }
    }
    public partial struct ne { }
    public partial struct nf { }
    public partial struct ng { }
    public partial struct nx { }
    public partial struct nz { }
    public partial struct ol { }
    public partial struct ov { }
    public partial struct oy { }
    public partial struct oz { }
    public partial struct pc { }
    public partial struct pd { }
    public partial struct ph { }
    public partial struct pi { }
    public partial struct pl { }
    public partial struct pm { }
    public partial struct pn { }
    public partial struct po { }
    public partial struct pr { }
    public partial struct pv { }
    public partial struct qc { }
    public partial struct qd { }
    public partial struct qe { }
    public partial struct qf { }
    public partial struct qg { }
    public partial struct qh
    {
        public partial struct _Node { }
    }
    public partial struct qi { }
    public partial struct qj { }
    public partial struct qk { }
    public partial struct ql { }
    public partial struct qn { }
    public partial struct qr { }
    public partial struct qu { }
    public partial struct qx { }
    public partial struct qz { }
    public partial struct random_access_iterator_tag { }
    public partial struct rg { }
    public partial struct rh { }
    public partial struct ro { }
    public partial struct rr { }
    public partial struct rt { }
    public partial struct ru { }
    public partial struct rv { }
    public partial struct sh { }
    public partial struct si { }
    public partial struct sk { }
    public partial struct sl { }
    public partial struct sm { }
    public partial struct sn { }
    public partial struct so { }
    public partial struct sq { }
    public partial struct st { }
    public partial struct wy
    {
        public partial struct const_iterator { }
        public partial struct iterator { }
    }
    public partial struct wz { }
    public partial struct xa { }
    public partial struct xb { }
    public partial struct xc { }
    public partial struct xd { }
    public partial struct xe { }
    public partial struct xf { }
    public partial struct xg { }
    public partial struct xj { }
    public partial struct xk { }
    public partial struct xn { }
    public partial struct xo { }
    public partial struct xv { }
    public partial struct xw { }
    public partial struct xx
    {
        public partial struct _Node { }
    }
    public partial struct xy { }
    public partial struct xz { }
    public partial struct ya { }
    public partial struct yb { }
    public partial struct yc { }
    public partial struct ye { }
    public partial struct yf { }
    public partial struct yg { }
    public partial struct yo { }
    public partial struct yp { }
    public partial struct basic_string<T> where T : unmanaged { }
}
