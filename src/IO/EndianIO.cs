/*
 * Opens one read-write file stream and wraps it in a reader and a writer that share it, so a seek
 * through either one moves both. Open must be called before In or Out is used, and
 * FileMode.OpenOrCreate creates the file if it is missing.
 */
namespace core.IO {
    using System.IO;

    public class EndianIO {
        private string path;
        private EndianType type;
        public EndianReader In;
        public EndianWriter Out;

        public EndianIO(string path, EndianType type) {
            this.path = path;
            this.type = type;
        }

        public void Open() {
            FileStream stream = new FileStream(this.path, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            this.In = new EndianReader(stream, this.type);
            this.Out = new EndianWriter(stream, this.type);
        }

        public void Close() {
            // BinaryReader.Close also closes the stream it wraps, which is the one the writer
            // shares.
            this.In.Close();
        }
    }
}
