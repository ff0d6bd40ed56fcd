/*
 * Numeric codes for received, sent and system log entries, and the short direction labels shown
 * for them.
 */
namespace mirenix.src.richtext
{
    class DataType
    {
        public const int RECV = 0;
        public const int SEND = 1;
        public const int SYS = 2;

        public static string getType(int t) 
        {
            string str = "Rec←";

            switch(t)
            {
                case RECV:
                    str = "Rec←";
                    break;
                case SEND:
                    str = "Snd→";
                    break;
                // Any code other than 0 or 1, including 2, gets the system label.
                default:
                    str = "Sys←";
                    break;
            }

            return str;
        }
    }
}
