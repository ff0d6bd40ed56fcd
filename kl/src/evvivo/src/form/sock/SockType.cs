/*
 * Integer codes for the four socket modes that SockController branches on.
 */
namespace evvivo.src.form.sock
{
    class SockType
    {
        public const int TCP = 0;
        public const int TCP_SERVER = 1;
        public const int UDP = 2;
        public const int UDP_SERVER = 3;
    }
}
