/*
 * BinaryReader that reads 16- and 32-bit values in either byte order by reversing their bytes when
 * the type is BigEndian. It also adds absolute seeking, four-character tag types stored reversed,
 * and zero-terminated strings read one byte per character.
 */
namespace core.IO {
    using System;
    using System.IO;
    using System.Text;

    public class EndianReader : BinaryReader {
        private EndianType type;

        public EndianReader(Stream stream, EndianType type) : base(stream) {
            this.type = type;
        }

        /// <summary>
        /// Sets an absolute position from the start of the stream.
        /// </summary>
        public void SeekTo(int offset) {
            this.BaseStream.Position = offset;
        }

        private byte[] ReadOrdered(int count) {
            byte[] bytes = this.ReadBytes(count);
            // BitConverter decodes in the machine's order, which is little-endian on usual hosts,
            // so reversing the bytes yields big-endian values.
            if (this.type == EndianType.BigEndian) {
                Array.Reverse(bytes);
            }
            return bytes;
        }

        public override short ReadInt16() {
            return BitConverter.ToInt16(this.ReadOrdered(2), 0);
        }

        public override int ReadInt32() {
            return BitConverter.ToInt32(this.ReadOrdered(4), 0);
        }

        public override float ReadSingle() {
            return BitConverter.ToSingle(this.ReadOrdered(4), 0);
        }

        public string ReadTagType() {
            char[] chars = Encoding.ASCII.GetChars(this.ReadBytes(4));
            // Tag types are stored reversed whatever the endian type, so the bytes "lloc" read
            // back as "coll".
            Array.Reverse(chars);
            return new string(chars);
        }

        public string ReadZeroTerminated() {
            StringBuilder text = new StringBuilder();
            // Reads up to the zero byte and drops it; with no terminator before the end of the
            // stream, ReadByte throws EndOfStreamException.
            for (byte b = this.ReadByte(); b != 0; b = this.ReadByte()) {
                text.Append((char)b);
            }
            return text.ToString();
        }
    }
}
