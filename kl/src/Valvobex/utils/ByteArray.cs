/*
 * A growable byte buffer with one cursor shared by reads and writes: writes advance the cursor and
 * extend the logical length, and reads move it through the stored bytes. Multi-byte numbers go
 * through BitConverter and are reversed by flip when the chosen byte order differs from the
 * host's, so isLittleEndian must be set before any reading or writing. Every write calls
 * checkExpand first to grow the backing array. After writing, position sits at the end, so it must
 * be moved back before the same data can be read.
 */
using System;
using System.Text;

namespace Valvobex.utils
{
    public class ByteArray
    {
        /// <summary>
        /// Cursor shared by every read and write.
        /// </summary>
        protected int _position;
        protected byte[] _byte;
        /// <summary>
        /// Count of valid bytes; _capacity tracks the size of _byte and grows only in checkExpand.
        /// </summary>
        protected int _length;
        protected int _capacity;
        /// <summary>
        /// Growth increment; it doubles after each expansion, so later growths are larger.
        /// </summary>
        protected int _expandStep = 1024;
        protected bool _autoExpand = true;
        /// <summary>
        /// False by default, which makes multi-byte values big-endian.
        /// </summary>
        protected bool _isLittleEndian;

        public ByteArray()
        {
            _byte = new byte[256];
            _capacity = 256;
        }


        public ByteArray(int capacity)
        {
            _byte = new byte[capacity];
            _capacity = capacity;
        }

        /// <summary>
        /// Wraps the given array without copying, so writes land in the caller's array until an
        /// expansion replaces _byte.
        /// </summary>
        public ByteArray(byte[] bytes)
        {
            _position = 0;
            _byte = bytes;
            _length = bytes.Length;
            _capacity = _byte.Length;
            _autoExpand = true;
        }

        /// <summary>
        /// Only resets the counters; old bytes stay in _byte until later writes overwrite them.
        /// </summary>
        public void clear()
        {
            _position = 0;
            _length = 0;
        }

        /// <summary>
        /// Copies just the first _length bytes, so spare capacity is never returned.
        /// </summary>
        public byte[] toArray()
        {
            byte[] tempArr = new byte[_length];
            Array.Copy(_byte, tempArr, _length);
            return tempArr;
        }

        public bool autoExpand
        {
            get { return _autoExpand; }
            set { _autoExpand = value; }
        }

        public int expandStep
        {
            get { return _expandStep; }
            set { _expandStep = value; }
        }

        public bool isLittleEndian
        {
            get { return _isLittleEndian; }
            set { _isLittleEndian = value; }
        }

        /// <summary>
        /// Reverses in place when host order and isLittleEndian disagree; e.g. on a little-endian
        /// host with isLittleEndian false, writeInt(1) stores 00 00 00 01.
        /// </summary>
        private byte[] flip(byte[] bytes)
        {
            if (BitConverter.IsLittleEndian != isLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return bytes;
        }

        public int bytesAvailable
        {
            get
            {
                return _length - _position;
            }
        }

        public int position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }

        public int length
        {
            get
            {
                return _length;
            }
        }

        public int capacity
        {
            get { return _capacity; }
            set { }
        }

        /// <summary>
        /// Drops the first len bytes by shifting the rest to the front and leaves position at the
        /// new end; e.g. length 10 and cut(4) keep 6 bytes with position 6. A len of 0 or less
        /// changes nothing, and a len at or beyond length empties the buffer.
        /// </summary>
        public void cut(int len)
        {
            if (len >= _length)
            {
                clear();
            }
            else
            {
                if (len > 0)
                {
                    int tempLen = _length - len;
                    for (int i = 0, j = len; i < tempLen; i++, j++)
                    {
                        _byte[i] = _byte[j];
                    }
                    _position = tempLen;
                    _length = tempLen;
                }
            }

        }

        /// <summary>
        /// Reads one byte, which gives true for any nonzero value.
        /// </summary>
        public bool readBoolean()
        {
            return BitConverter.ToBoolean(_byte, _position++);
        }

        /// <summary>
        /// Sign-extends, so 0xFF reads as -1, while readUByte gives 255 for the same byte.
        /// </summary>
        public int readByte()
        {
            return unchecked((sbyte)_byte[_position++]);
        }

        /// <summary>
        /// Copies into a new buffer sized exactly len, so the numeric readers can take its _byte
        /// whole; position is reset to 0 so the result reads from its start.
        /// </summary>
        public ByteArray readBytes(int len)
        {
            ByteArray newbyte = new ByteArray(len);
            readBytes(newbyte, 0, len);
            newbyte.position = 0;
            return newbyte;
        }

        public void readBytes(ByteArray bytes)
        {
            if (_length > _position)
            {
                readBytes(bytes, 0, _length - _position);
            }
        }

        public void readBytes(ByteArray bytes, int offset)
        {
            if (_length > _position)
            {
                readBytes(bytes, offset, _length - _position);
            }
        }

        public void readBytes(ByteArray bytes, int offset, int len)
        {
            // Limits the count to the valid bytes past the cursor, grows the target's array when it
            // is too small, then grows the target's length to cover offset plus len without ever
            // shrinking it.
            if (_length - _position < len)
            {
                len = _length - _position;
            }
            bytes.checkExpand(offset + len - bytes._length);
            Array.Copy(_byte, _position, bytes._byte, offset, len);
            bytes._length = Math.Max(bytes._length, offset + len);
            _position += len;
        }

        public double readDouble()
        {
            // Takes eight bytes, puts them in host order and converts them; every numeric reader
            // below follows the same steps.
            byte[] tempArr = readBytes(8)._byte;
            flip(tempArr);
            return BitConverter.ToDouble(tempArr, 0);
        }

        public long readLong()
        {
            byte[] tempArr = readBytes(8)._byte;
            flip(tempArr);
            return BitConverter.ToInt64(tempArr, 0);

        }

        public float readFloat()
        {
            byte[] tempArr = readBytes(4)._byte;
            flip(tempArr);
            return BitConverter.ToSingle(tempArr, 0);

        }

        public int readInt()
        {
            byte[] tempArr = readBytes(4)._byte;
            flip(tempArr);
            return BitConverter.ToInt32(tempArr, 0);
        }

        public short readShort()
        {
            byte[] tempArr = readBytes(2)._byte;
            flip(tempArr);
            return BitConverter.ToInt16(tempArr, 0);
        }

        public uint readUByte()
        {
            return (uint)_byte[_position++] & 0xff;
        }

        public ushort readUShort()
        {
            byte[] tempArr = readBytes(2)._byte;
            flip(tempArr);
            return BitConverter.ToUInt16(tempArr, 0);
        }

        public uint readUInt()
        {
            byte[] tempArr = readBytes(4)._byte;
            flip(tempArr);
            return BitConverter.ToUInt32(tempArr, 0);
        }

        /// <summary>
        /// Reads a two-byte length prefix in the current byte order, then that many bytes as UTF-8,
        /// matching writeUTF.
        /// </summary>
        public String readUTF()
        {
            int len = readUShort();
            return Encoding.UTF8.GetString(readBytes(len)._byte);

        }

        public String readUTFBytes(int length)
        {
            return Encoding.UTF8.GetString(readBytes(length)._byte);
        }

        /// <summary>
        /// Length only grows, so overwriting earlier bytes after moving position back leaves length
        /// unchanged.
        /// </summary>
        private void changeLength()
        {
            if (_position > _length)
            {
                _length = _position;
            }
        }

        public void writeBoolean(Boolean b)
        {
            checkExpand(1);
            // BitConverter gives one byte here, 1 for true and 0 for false.
            Array.Copy(BitConverter.GetBytes(b), 0, _byte, _position, 1);
            _position++;
            changeLength();
        }

        public void writeByte(byte b)
        {
            checkExpand(1);
            _byte[_position++] = b;
            changeLength();
        }

        public void writeBytes(byte[] bytes)
        {
            // Wraps the array without copying and appends all of it at the cursor.
            writeBytes(new ByteArray(bytes));
        }

        public void writeBytes(ByteArray bytes)
        {
            writeBytes(bytes, 0, bytes.length);
        }

        public void writeBytes(ByteArray bytes, int offset)
        {
            writeBytes(bytes, offset, bytes.length - offset);
        }

        public void writeBytes(ByteArray bytes, int offset, int len)
        {
            // Nothing is written for len below 1; otherwise the copy lands at the cursor and may
            // overwrite bytes already there.
            if (len < 1)
            {
                return;
            }
            checkExpand(len);
            Array.Copy(bytes._byte, offset, _byte, _position, len);
            _position += len;
            changeLength();
        }

        public void writeDouble(double d)
        {
            // Bytes come out in host order and are flipped into the chosen order before the copy;
            // the other numeric writers follow the same steps.
            byte[] tempArr = BitConverter.GetBytes(d);
            flip(tempArr);
            checkExpand(8);
            Array.Copy(tempArr, 0, _byte, _position, 8);
            _position += 8;
            changeLength();
        }

        public void writeLong(long d)
        {
            byte[] tempArr = BitConverter.GetBytes(d);
            flip(tempArr);
            checkExpand(8);
            Array.Copy(tempArr, 0, _byte, _position, 8);
            _position += 8;
            changeLength();

        }
        public void writeFloat(float f)
        {
            byte[] tempArr = BitConverter.GetBytes(f);
            flip(tempArr);
            checkExpand(4);
            Array.Copy(tempArr, 0, _byte, _position, 4);
            _position += 4;
            changeLength();
        }
        public void writeInt(int i)
        {
            byte[] tempArr = BitConverter.GetBytes(i);
            flip(tempArr);
            checkExpand(4);
            Array.Copy(tempArr, 0, _byte, _position, 4);
            _position += 4;
            changeLength();
        }

        public void writeShort(short s)
        {
            byte[] tempArr = BitConverter.GetBytes(s);
            flip(tempArr);
            checkExpand(2);
            Array.Copy(tempArr, 0, _byte, _position, 2);
            _position += 2;
            changeLength();
        }

        public void writeUInt(uint u)
        {
            byte[] tempArr = BitConverter.GetBytes(u);
            flip(tempArr);
            checkExpand(4);
            Array.Copy(tempArr, 0, _byte, _position, 4);
            _position += 4;
            changeLength();
        }

        public void writeUTF(String s)
        {
            // The UTF-8 byte count goes first as a two-byte prefix through writeShort, then the
            // bytes follow; readUTF reverses this.
            byte[] tempArr = Encoding.UTF8.GetBytes(s);
            checkExpand(tempArr.Length + 2);
            writeShort((short)tempArr.Length);
            Array.Copy(tempArr, 0, _byte, _position, tempArr.Length);
            _position += tempArr.Length;
            changeLength();

        }

        public void writeUTFBytes(String s)
        {
            byte[] tempArr = Encoding.UTF8.GetBytes(s);
            checkExpand(tempArr.Length);
            Array.Copy(tempArr, 0, _byte, _position, tempArr.Length);
            _position += tempArr.Length;
            changeLength();
        }

        /// <summary>
        /// Indexes _byte directly, ignoring position and length; the setter keeps only the low
        /// eight bits, so 300 stores 44.
        /// </summary>
        public int this[int index]
        {
            get
            {
                return _byte[index];
            }
            set
            {
                _byte[index] = unchecked((byte)value);
            }
        }

        /// <summary>
        /// Grows only when autoExpand is set, by the current step plus further doubled steps until
        /// the shortfall fits; the shortfall is needLen minus the space after length. E.g. capacity
        /// 256, length 250 and needLen 10 give a shortfall of 4, so capacity becomes 1280 and the
        /// step becomes 2048 for the next growth.
        /// </summary>
        protected virtual void checkExpand(int needLen)
        {
            if (_autoExpand)
            {
                needLen = needLen - _capacity + _length;
                if (needLen > 0)
                {
                    int tempStep = _expandStep;
                    _expandStep *= 2;
                    while (needLen > tempStep)
                    {
                        tempStep += _expandStep;
                    }
                    _capacity += tempStep;
                    byte[] tempArr = new byte[_capacity];
                    // Only the first _length bytes are carried into the new array.
                    Array.Copy(_byte, tempArr, _length);
                    _byte = tempArr;
                }
            }
        }

        /// <summary>
        /// Copies the valid bytes into a new buffer whose position starts at 0 and whose byte order
        /// and step are the defaults rather than this buffer's.
        /// </summary>
        public ByteArray clone()
        {
            ByteArray temp = new ByteArray(_length);
            Array.Copy(_byte, temp._byte, _length);
            temp._length = _length;
            return temp;
        }
    }
}
