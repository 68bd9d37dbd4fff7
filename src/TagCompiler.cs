/*
 * Serializes an edited tag layout back into the flat meta byte format that a map or a tag file
 * holds. CompileMetaFromTagInterface seeds a Meta and hands the header block to Write, which
 * recurses into each child block. Write appends a block's chunks to one shared MemoryStream, then
 * writes each child block and patches that child's count and pointer into its parent's bytes. The
 * stream's length at each step is the next free position, so the order of writes fixes every
 * pointer value.
 */
namespace core {
    using core.TagInterface;
    using System;
    using System.IO;

    public static class TagCompiler {
        /// <summary>
        /// The header chunk, then its blocks: a block's chunks one after another, then each chunk's
        /// blocks in offset order, depth first. A pointer is a position in the meta + offset + magic.
        /// </summary>
        public static Meta CompileMetaFromTagInterface(DecompiledTagInterface tagInterface, int offset, int magic) {
            Meta meta = new Meta();
            meta.TagType = tagInterface.TagType;
            meta.Offset = offset;
            meta.Magic = magic;
            meta.Interface = tagInterface;
            meta.MS = new MemoryStream();
            // The header's chunk 0 must already hold Data, because its length sets the header
            // size; a header with no chunks makes GetChunk throw. Example: a header of 100 bytes
            // with offset 1000 and magic 50 puts the first child block at pointer 100 + 1050 =
            // 1150.
            Write(meta.MS, tagInterface.Header, tagInterface.Header.GetChunk(0).Data.Length, offset + magic);
            // The size covers the header and every nested block, not just the header chunk.
            meta.Size = (int)meta.MS.Length;
            return meta;
        }

        private static void Write(MemoryStream ms, TagBlock block, int size, int address) {
            // This is where this block's first chunk lands, and the second pass uses it to find
            // each chunk's bytes again for patching.
            int start = (int)ms.Length;
            foreach (Chunk chunk in block.Chunks) {
                if (chunk.Data == null) {
                    // A chunk added in code has no bytes yet, so it starts as zeros and keeps
                    // zeros wherever no int or float field writes.
                    chunk.Data = new byte[size];
                }
                foreach (FieldAttribute field in chunk.Fields()) {
                    object value = field.Property.GetValue(chunk);
                    // Only int and float properties are written back into the bytes. A field of
                    // any other type keeps what Data already holds at its offset, and block fields
                    // are filled in by the second loop.
                    if (value is int || value is float) {
                        (value is int ? BitConverter.GetBytes((int)value) : BitConverter.GetBytes((float)value)).CopyTo(chunk.Data, field.Offset);
                    }
                }
                // Only the first size bytes of Data are written. Data shorter than size makes
                // MemoryStream.Write throw.
                ms.Write(chunk.Data, 0, size);
            }
            for (int x = 0; x < block.Chunks.Count; x++) {
                foreach (FieldAttribute field in block.Chunks[x].Fields()) {
                    TagBlock child = field.Property.GetValue(block.Chunks[x]) as TagBlock;
                    if (child != null) {
                        // The child's first chunk will be written at the current end of the
                        // stream, so its pointer has to be read before the recursive write. An
                        // empty child writes nothing and gets pointer 0.
                        int pointer = child.Chunks.Count == 0 ? 0 : (int)ms.Length + address;
                        Write(ms, child, field.Size, address);
                        // The buffer is fetched only after the recursive write, because growing
                        // the stream can replace it. Example: start 0, chunk size 0x60, chunk 2
                        // and field offset 0x14 put the count at 0xD4 and the pointer at 0xD8.
                        BitConverter.GetBytes(child.Chunks.Count).CopyTo(ms.GetBuffer(), start + (x * size) + field.Offset);
                        BitConverter.GetBytes(pointer).CopyTo(ms.GetBuffer(), start + (x * size) + field.Offset + 4);
                    }
                }
            }
        }
    }
}
