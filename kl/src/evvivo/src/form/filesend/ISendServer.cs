/*
 * Contract for updating the send, receive and connection counters and for sending text as plain or
 * hex.
 */
namespace evvivo.src.form.filesend
{
    public interface ISendServer
    {
        void addSend(int num);
        void addRecv(int num);
        void addCon(int num);
        void send(string s, bool isHex);
    }
}
