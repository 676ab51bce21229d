/*
 * Declares the kinds of signing key and the read-only signature details a component exposes.
 */
namespace Ralvobex.ContentSharing.Plugin
{
    public enum SignatureKeyType
    {
        /// <summary>
        /// None is the first member, so it has the value 0 and an unset SignatureKeyType reads as
        /// None.
        /// </summary>
        None,
        Ralvobex,
        Certification
    }

    public interface ISignature
    {
        SignatureKeyType KeyType { get; }
        string Signature { get; }
        string HomePage { get; }
    }
}
