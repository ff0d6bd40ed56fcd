/*
 * Names the three RSA key encodings as enum values: ASN, XML and PEM.
 */
namespace Cn.Talvotec.Security.RSA.Core
{
    public enum KeyFormat
    {
        ASN, XML, PEM
    }
}
