namespace core.H2.tagconverter {
    using core.TagInterface;
    using System;
    using System.Collections.Generic;

    public static class BSPConvert {
        /// <summary>
        /// Field widths of the eight blocks of a collision BSP, each HaloOne then HaloTwo.
        /// </summary>
        private static readonly string[] Widths = {
            "444", "233", "4444", "4444", "224", "112", "44", "22",
            "44444", "44422", "44112", "22112", "444444", "222222", "4444", "4442" };

        public static void Convert(Map h2map, Map h1map) {
            Meta h2 = new Meta(Array.IndexOf(h2map.TagTypes, "sbsp"), ref h2map);
            Meta h1 = new Meta(Array.IndexOf(h1map.TagTypes, "sbsp"), ref h1map);
            Narrow(((core.H1.tagconverter.sbsp)h1.Interface.Header.GetChunk(0)).Collision_BSP.GetChunk(0), ((sbsp)h2.Interface.Header.GetChunk(0)).Collision_BSP.GetChunk(0));
            TagDecompiler.Decompile(h2, true);
        }

        /// <summary>
        /// Gives a HaloTwo collision BSP the eight blocks of a HaloOne one, every field narrowed to its
        /// HaloTwo width by keeping its low bytes.
        /// </summary>
        public static void Narrow(Chunk h1bsp, Chunk h2bsp) {
            List<FieldAttribute> from = h1bsp.Fields();
            List<FieldAttribute> to = h2bsp.Fields();
            for (int x = 0; x < 8; x++) {
                TagBlock block = new TagBlock();
                foreach (Chunk chunk in ((TagBlock)from[x].Property.GetValue(h1bsp)).Chunks) {
                    Chunk narrowed = new Chunk();
                    narrowed.Chunk_Number = chunk.Chunk_Number;
                    narrowed.Data = new byte[to[x].Size];
                    for (int y = 0, read = 0, write = 0; y < Widths[2 * x].Length; y++) {
                        Array.Copy(chunk.Data, read, narrowed.Data, write, Widths[(2 * x) + 1][y] - '0');
                        read += Widths[2 * x][y] - '0';
                        write += Widths[(2 * x) + 1][y] - '0';
                    }
                    block.Chunks.Add(narrowed);
                }
                to[x].Property.SetValue(h2bsp, block);
            }
        }
    }
}
