/*
 * Tri-state install flag; UNKNOWEN is zero, the default for unset values.
 */
namespace errmsg
{
    public enum InstallStatus
    {
        UNKNOWEN,
        YES,
        NO
    }
}
