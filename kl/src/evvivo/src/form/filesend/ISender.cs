/*
 * Contract for an object that sends a byte buffer along with a length.
 */
namespace evvivo.src.form.filesend
{
    interface ISender
    {
        void send(byte[] data, int len);
    }
}
