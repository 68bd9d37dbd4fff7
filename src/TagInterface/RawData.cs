/*
 * Holds one raw resource as bytes and converts it to and from point and index arrays. The layout
 * is an int32 point count, three floats for each point, an int32 index count, then int16 indices,
 * in BinaryReader and BinaryWriter little-endian order. Example: 4 points and 6 indices take 4 +
 * 48 + 4 + 12 = 68 bytes.
 */
namespace core.TagInterface {
    using System.ComponentModel;
    using System.IO;

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class RawData {
        public MemoryStream MS = new MemoryStream();

        public float[] Points { get; set; }

        public short[] Indices { get; set; }

        public void DecompileRawData() {
            // Reading from a copy leaves the position of MS untouched.
            BinaryReader reader = new BinaryReader(new MemoryStream(this.MS.ToArray()));
            this.Points = new float[reader.ReadInt32() * 3];
            for (int x = 0; x < this.Points.Length; x++) {
                this.Points[x] = reader.ReadSingle();
            }
            this.Indices = new short[reader.ReadInt32()];
            for (int x = 0; x < this.Indices.Length; x++) {
                this.Indices[x] = reader.ReadInt16();
            }
        }

        public void CompileRawData() {
            // Compiling replaces MS with a new stream, so a stream taken from MS before this call
            // no longer matches it.
            this.MS = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(this.MS);
            writer.Write(this.Points.Length / 3);
            foreach (float point in this.Points) {
                writer.Write(point);
            }
            writer.Write(this.Indices.Length);
            foreach (short index in this.Indices) {
                writer.Write(index);
            }
        }
    }
}
