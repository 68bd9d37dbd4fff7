/*
 * Turns raw tag bytes into a tree of typed chunks, using a layout class chosen by game version and
 * tag type. The field attributes of each chunk say where each value sits. Nested blocks are read
 * recursively from the same byte array, with their pointers turned into array positions by
 * subtracting the tag's address. A tag read from a map uses offset plus magic as that address and
 * can load raw data from the map file; a loose tag file uses address 0 and loads no raw data.
 */
namespace core {
    using core.IO;
    using core.TagInterface;
    using System;
    using System.IO;

    public class DecompiledTagInterface {
        /// <summary>
        /// A block of one chunk, the layout object; null when the tag type has no layout.
        /// </summary>
        public TagBlock Header;
        public string TagType;
        private byte[] data;
        private int address;
        private string mapPath;

        /// <summary>
        /// The address is the tag's file offset plus the map's magic. For example, offset 4096 and
        /// magic 512 give 4608, so a block pointer of 4672 lands at position 64 in the data.
        /// </summary>
        public DecompiledTagInterface(Meta meta, Map map) : this(meta.MS.ToArray(), meta.TagType, map.HaloVersion, meta.Offset + meta.Magic, map.FilePath) {
        }

        /// <summary>
        /// The tag type is the extension without its dot, so "a\b.coll" gives "coll".
        /// </summary>
        public DecompiledTagInterface(string path, Map.HaloVersionEnum version, bool unused) : this(File.ReadAllBytes(path), Path.GetExtension(path).Substring(1), version, 0, null) {
        }

        private DecompiledTagInterface(byte[] data, string tagType, Map.HaloVersionEnum version, int address, string mapPath) {
            this.data = data;
            this.TagType = tagType;
            this.address = address;
            this.mapPath = mapPath;
            Type layout = Tag_Layouts.Layouts.GetLayout(version, tagType);
            if (layout != null) {
                // The header is a block of one chunk, read from position 0 at the layout's byte
                // size.
                this.Header = this.ReadBlock(layout, LayoutAttribute.SizeOf(layout), 1, 0);
            }
        }

        private TagBlock ReadBlock(Type type, int size, int count, int position) {
            TagBlock block = new TagBlock();
            for (int x = 0; x < count; x++) {
                // A block with no chunk type gets bare Chunks, which keep only their bytes and
                // fill no properties.
                Chunk chunk = type == null ? new Chunk() : (Chunk)Activator.CreateInstance(type);
                chunk.Chunk_Number = x;
                chunk.Data = new byte[size];
                // Elements are contiguous: element x starts at position + x * size.
                Array.Copy(this.data, position + (x * size), chunk.Data, 0, size);
                foreach (FieldAttribute field in chunk.Fields()) {
                    field.Property.SetValue(chunk, this.ReadField(field, chunk.Data));
                }
                block.Chunks.Add(chunk);
            }
            return block;
        }

        private object ReadField(FieldAttribute field, byte[] bytes) {
            // The first four bytes at the field's offset are read for every kind. For a block they
            // are the element count, for raw data the file offset, and for any other kind they are
            // the returned value.
            int value = BitConverter.ToInt32(bytes, field.Offset);
            switch (field.Kind) {
                case BaseObjectType.RealFloat:
                    return BitConverter.ToSingle(bytes, field.Offset);
                case BaseObjectType.TagBlock:
                    // A block field holds its count at Offset and its pointer at Offset + 4, and
                    // the pointer is made relative to this tag's data.
                    return this.ReadBlock(field.ChunkType, field.Size, value, BitConverter.ToInt32(bytes, field.Offset + 4) - this.address);
                case BaseObjectType.RawDataOffset:
                    RawData raw = new RawData();
                    // Only a tag read from a map loads raw bytes; for a loose file the RawData is
                    // returned with no stream set.
                    if (this.mapPath != null) {
                        EndianIO io = new EndianIO(this.mapPath, EndianType.LittleEndian);
                        io.Open();
                        io.In.SeekTo(value);
                        // The second int of the field is the raw length in bytes.
                        raw.MS = new MemoryStream(io.In.ReadBytes(BitConverter.ToInt32(bytes, field.Offset + 4)));
                        io.Close();
                    }
                    return raw;
            }
            return value;
        }
    }
}
