namespace core {
    using core.IO;
    using System.IO;

    public class Meta {
        public int Tag_Number;
        public string TagType;
        public string Name;
        public int Offset;
        public int Size;
        public int Magic;
        public MemoryStream MS;
        public DecompiledTagInterface Interface;

        public Meta() {
        }

        /// <summary>
        /// A tagNumber of -1, as Array.IndexOf returns when a type is absent, makes the array
        /// lookups throw.
        /// </summary>
        public Meta(int tagNumber, ref Map map) {
            this.Tag_Number = tagNumber;
            this.TagType = map.TagTypes[tagNumber];
            this.Name = map.TagNames[tagNumber];
            this.Offset = map.Offsets[tagNumber];
            this.Size = map.Sizes[tagNumber];
            this.Magic = map.Magic;
            EndianIO io = new EndianIO(map.FilePath, EndianType.LittleEndian);
            io.Open();
            io.In.SeekTo(this.Offset);
            // At the end of the file, ReadBytes returns fewer bytes than Size.
            this.MS = new MemoryStream(io.In.ReadBytes(this.Size));
            io.Close();
            // MS must be filled first, because the interface parses its bytes.
            DecompiledTagInterface tagInterface = new DecompiledTagInterface(this, map);
            if (tagInterface.Header != null) {
                this.Interface = tagInterface;
            }
        }

        /// <summary>
        /// Saves the bytes read from the map; edits made through Interface are not part of MS.
        /// </summary>
        public void SaveMetaToFile(string path) {
            File.WriteAllBytes(path, this.MS.ToArray());
        }
    }
}
