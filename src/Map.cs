/*
 * Reads a map file's header and tag index into parallel arrays indexed by tag number, holding each
 * tag's type, name, ident, file offset and size. The int at offset 4 selects the version, and the
 * two versions lay out their index differently. Pointers inside a map are addresses, and Magic is
 * the amount subtracted to turn an address into a file offset; every Offsets entry is converted
 * this way before the constructor returns. Sign recomputes a checksum over the file after edits.
 */
namespace core {
    using core.IO;

    public class Map {
        public string FilePath;
        public HaloVersionEnum HaloVersion;
        public MapHeader Map_Header = new MapHeader();
        /// <summary>
        /// An address minus Magic gives the matching file offset.
        /// </summary>
        public int Magic;
        public string[] TagTypes;
        public string[] TagNames;
        public int[] Idents;
        public int[] Offsets;
        public int[] Sizes;

        public enum HaloVersionEnum {
            HaloOne,
            HaloTwo
        }

        public class MapHeader {
            public string MapName;
            public int Index_Offset;
            public int Index_Size;
        }

        public Map(string path) {
            this.FilePath = path;
            EndianIO io = new EndianIO(path, EndianType.LittleEndian);
            io.Open();
            EndianReader reader = io.In;
            reader.SeekTo(4);
            // Only the value 8 selects HaloTwo; any other value is read as HaloOne.
            this.HaloVersion = reader.ReadInt32() == 8 ? HaloVersionEnum.HaloTwo : HaloVersionEnum.HaloOne;
            reader.SeekTo(16);
            int indexOffset = this.Map_Header.Index_Offset = reader.ReadInt32();
            if (this.HaloVersion == HaloVersionEnum.HaloTwo) {
                this.Map_Header.Index_Size = reader.ReadInt32();
                reader.SeekTo(408);
                this.Map_Header.MapName = reader.ReadZeroTerminated();
                reader.SeekTo(708);
                // File offset of the block of zero-terminated tag names.
                int nameTable = reader.ReadInt32();
                reader.SeekTo(716);
                // File offset of the name index: one int per tag, each an offset into the name
                // table.
                int nameIndex = reader.ReadInt32();
                reader.SeekTo(indexOffset + 4);
                int typeCount = reader.ReadInt32();
                reader.SeekTo(indexOffset + 24);
                this.Allocate(reader.ReadInt32());
                for (int x = 0; x < this.TagTypes.Length; x++) {
                    // Tag entries follow a 32-byte index header and the 12-byte type entries, at
                    // 16 bytes each. For example, index 4096, 3 types and tag 2 give 4096 + 32 +
                    // 36 + 32 = 4196.
                    reader.SeekTo(indexOffset + 32 + (12 * typeCount) + (16 * x));
                    this.TagTypes[x] = reader.ReadTagType();
                    this.Idents[x] = reader.ReadInt32();
                    this.Offsets[x] = reader.ReadInt32();
                    this.Sizes[x] = reader.ReadInt32();
                    reader.SeekTo(nameIndex + (4 * x));
                    // Two hops: the tag's slot in the name index gives an offset, which is then
                    // added to the name table's start.
                    reader.SeekTo(nameTable + reader.ReadInt32());
                    this.TagNames[x] = reader.ReadZeroTerminated();
                }
                // Takes the first tag's meta to start where the index ends. For example, index
                // 4096 of size 8192 with a first address of 20480 gives Magic 20480 - 12288 =
                // 8192.
                this.Magic = this.Offsets[0] - (indexOffset + this.Map_Header.Index_Size);
            } else {
                reader.SeekTo(32);
                this.Map_Header.MapName = reader.ReadZeroTerminated();
                reader.SeekTo(indexOffset);
                // The first int of the HaloOne index is the address of the tag array, which sits
                // 40 bytes after the index start.
                this.Magic = reader.ReadInt32() - (indexOffset + 40);
                reader.SeekTo(indexOffset + 12);
                this.Allocate(reader.ReadInt32());
                for (int x = 0; x < this.TagTypes.Length; x++) {
                    // Each HaloOne entry is 32 bytes: the type at +0, then the ident, name address
                    // and meta address from +12.
                    reader.SeekTo(indexOffset + 40 + (32 * x));
                    this.TagTypes[x] = reader.ReadTagType();
                    reader.SeekTo(indexOffset + 52 + (32 * x));
                    this.Idents[x] = reader.ReadInt32();
                    int name = reader.ReadInt32();
                    this.Offsets[x] = reader.ReadInt32();
                    // The name pointer is an address, so Magic converts it to a file offset before
                    // seeking.
                    reader.SeekTo(name - this.Magic);
                    this.TagNames[x] = reader.ReadZeroTerminated();
                }
            }
            // After this loop, Offsets holds file offsets for both versions.
            for (int x = 0; x < this.Offsets.Length; x++) {
                this.Offsets[x] -= this.Magic;
            }
            if (this.HaloVersion == HaloVersionEnum.HaloOne) {
                for (int x = 0; x < this.Offsets.Length; x++) {
                    // HaloOne gives no sizes, so each tag runs to the next tag's offset and the
                    // last one to the end of the file. For example, offsets 100 and 250 in a
                    // 400-byte file give 150 and 150; this assumes the tags are stored in offset
                    // order.
                    this.Sizes[x] = (x + 1 < this.Offsets.Length ? this.Offsets[x + 1] : (int)reader.BaseStream.Length) - this.Offsets[x];
                }
            }
            io.Close();
        }

        private void Allocate(int count) {
            this.TagTypes = new string[count];
            this.TagNames = new string[count];
            this.Idents = new int[count];
            this.Offsets = new int[count];
            this.Sizes = new int[count];
        }

        /// <summary>
        /// Linear search that returns the first tag matching both type and name, or -1 when none
        /// does.
        /// </summary>
        public int FindByNameAndTagType(string tagType, string name) {
            for (int x = 0; x < this.TagTypes.Length; x++) {
                if (this.TagTypes[x] == tagType && this.TagNames[x] == name) {
                    return x;
                }
            }
            return -1;
        }

        /// <summary>
        /// XORs every little-endian four-byte word from offset 2048 to the end and writes the
        /// result at 720. Trailing bytes past a multiple of 4 are skipped, and a file shorter than
        /// 2048 bytes gets 0.
        /// </summary>
        public void Sign() {
            EndianIO io = new EndianIO(this.FilePath, EndianType.LittleEndian);
            io.Open();
            io.In.SeekTo(2048);
            int signature = 0;
            for (long x = (io.In.BaseStream.Length - 2048) / 4; x > 0; x--) {
                signature ^= io.In.ReadInt32();
            }
            // Out shares the stream with In, so this seek moves back from the end that the reads
            // reached.
            io.Out.SeekTo(720);
            io.Out.Write(signature);
            io.Close();
        }
    }
}
