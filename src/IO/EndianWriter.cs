/*
 * BinaryWriter that mirrors EndianReader: it writes 16- and 32-bit values in the chosen byte order
 * and writes tag types reversed. Byte arrays passed to base Write go out unchanged.
 */
namespace core.IO {
    using System;
    using System.IO;
    using System.Text;

    public class EndianWriter : BinaryWriter {
        private EndianType type;

        public EndianWriter(Stream stream, EndianType type) : base(stream) {
            this.type = type;
        }

        public void SeekTo(int offset) {
            this.BaseStream.Position = offset;
        }

        /// <summary>
        /// Reverses in place; BitConverter.GetBytes returns a new array each time, so no caller's
        /// data changes.
        /// </summary>
        private void WriteOrdered(byte[] bytes) {
            if (this.type == EndianType.BigEndian) {
                Array.Reverse(bytes);
            }
            base.Write(bytes);
        }

        public override void Write(short value) {
            this.WriteOrdered(BitConverter.GetBytes(value));
        }

        public override void Write(int value) {
            this.WriteOrdered(BitConverter.GetBytes(value));
        }

        public override void Write(float value) {
            this.WriteOrdered(BitConverter.GetBytes(value));
        }

        /// <summary>
        /// Written reversed so that ReadTagType gets the original back: "coll" goes to disk as
        /// "lloc". Characters outside ASCII become "?".
        /// </summary>
        public void WriteTagType(string tagType) {
            char[] chars = tagType.ToCharArray();
            Array.Reverse(chars);
            base.Write(Encoding.ASCII.GetBytes(chars));
        }
    }
}
