/*
 * Holds one set of serial port settings, which SerialBaseItem uses to configure and compare ports,
 * and turns them into a short status text. Defaults are 9600 baud, 8 data bits, no parity, one
 * stop bit, no handshake, DTR on and RTS off.
 */
using System;
using System.IO.Ports;

namespace Valvobex.components.serial
{
    public class SerialVO
    {
        public int baud = 9600;
        public string com = null;
        public int dataBit = 8;
        public Parity parityBit = Parity.None;
        public StopBits stopBit = StopBits.One;
        public Handshake handshake = Handshake.None;

        public Boolean rts = false;
        public Boolean dtr = true;

        /// <summary>
        /// Builds a comma-separated line such as "COM3 opened,115200,8,1,None,None", with Chinese
        /// state words when isChina is true. Only the part of com before the first space is shown,
        /// and "Com" is shown when com is null.
        /// </summary>
        public string toString(Boolean isOpen, Boolean isChina = true)
        {
            string s = "";

            s += "" + (com == null ? "Com" : com.Split(' ')[0]);
            if (isChina)
            {
                s += isOpen ? " 已打开" : " 已关闭";
            }
            else
            {
                s += isOpen ? " opened" : " closed";
            }
            s += ",";
            s += baud;
            s += ",";
            s +=dataBit;
            s += ",";
            // Stop bits print as numbers, so OnePointFive appears as 1.5.
            if (stopBit == StopBits.None)
            {
                s += 0;
            }
            else if (stopBit == StopBits.One)
            {
                s += 1;
            }
            else if (stopBit == StopBits.OnePointFive)
            {
                s += 1.5;
            }
            else if (stopBit == StopBits.Two)
            {
                s += 2;
            }
            s += ",";

            if (parityBit == Parity.None)
            {
                s += "None";
            }
            else if (parityBit == Parity.Odd)
            {
                s += "Odd";
            }
            else if (parityBit == Parity.Even)
            {
                s += "Even";
            }
            else if (parityBit == Parity.Mark)
            {
                s += "Mark";
            }
            else if (parityBit == Parity.Space)
            {
                s += "Space";
            }

            s += ",";

            // Handshake modes print as None, Soft for XOnXOff, Hard for RequestToSend, and H&S for
            // both together.
            if (handshake == Handshake.None)
            {
                s += "None";
            }
            else if (handshake == Handshake.XOnXOff)
            {
                s += "Soft";
            }
            else if (handshake == Handshake.RequestToSend)
            {
                s += "Hard";
            }
            else if (handshake == Handshake.RequestToSendXOnXOff)
            {
                s += "H&S";
            }

            return s;
        }
    }
}
