/*
 * Enumerates three application variants; emCOMMERCIAL is zero, the default value.
 */
namespace errmsg
{
    public enum AppType
    {
        emCOMMERCIAL,
        emCONSUMER,
        emBAIYING
    }
}
