/*
 * Checks that moving one placement in the object relocator and saving changes only that
 * placement's three coordinates in the map file.
 */
namespace core.Tests {
    using core.H2;
    using System.IO;
    using System.Linq;
    using Xunit;

    public class RelocatorTests : Samples {
        [Fact]
        public void SavingAMovedPlacementChangesOnlyItsPosition() {
            core.ObjectRelocator.ObjectRelocator relocator = new core.ObjectRelocator.ObjectRelocator(this.H2);
            Assert.Equal(new object[] { "Scenery 0", "Scenery 1", "Vehicles 0", "Weapons 0" }, relocator.PlacementList.Items.Cast<object>());
            // Index 2 selects "Vehicles 0".
            relocator.PlacementList.SelectedIndex = 2;
            scnr.Placement_Layout vehicle = (scnr.Placement_Layout)relocator.PlacementGrid.SelectedObject;
            vehicle.X = vehicle.Y = vehicle.Z = 1.1f;
            relocator.Save();
            byte[] before = File.ReadAllBytes("data/sample.map");
            byte[] after = File.ReadAllBytes(this.H2.FilePath);
            // The scenario meta starts at 2468, and the vehicle's X, Y and Z sit 8 bytes into its
            // chunk at 1660, so exactly 12 bytes may differ.
            Assert.Equal(Enumerable.Range(2468 + 1660 + 8, 12), Enumerable.Range(0, after.Length).Where(x => before[x] != after[x]));
            Assert.Equal(1.1f, ((scnr.Placement_Layout)((scnr)this.Load(new Map(this.H2.FilePath), "scnr").Interface.Header.GetChunk(0)).Vehicles.GetChunk(0)).Y);
        }
    }
}
