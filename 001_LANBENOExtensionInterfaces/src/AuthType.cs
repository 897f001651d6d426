/*
 * Defines the two authentication methods as an int-backed enum.
 */
namespace LANBENO.ExtensionInterfaces
{
    public enum AuthType : int
    {
        /// <summary>
        /// Explicit numbers fix each member's stored integer value.
        /// </summary>
        Password = 0,
        PublicKey = 1
    }
}
