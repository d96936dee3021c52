/*
 * Kinds of error message to show; None is zero and default.
 */
namespace errmsg
{
    public enum ErrorMsgType
    {
        None,
        FileNotFound,
        SignatureMismatch,
        TrustedInstalllerNotFound,
        Md5HashMismatch,
        ContentMismatch
    }
}
