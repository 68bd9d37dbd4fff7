/*
 * Declares one enum of named kinds for geometry, angles, colors, raw data, numbers, strings,
 * blocks and references.
 */
namespace core.TagInterface
{
    public enum BaseObjectType
    {
        /// <summary>
        /// No explicit values are given, so members number from 0 in declaration order: RealPoint2D
        /// is 0 and Model_Bounds is 38, and inserting or reordering a member shifts every later
        /// value.
        /// </summary>
        RealPoint2D,
        RealPlane2D,
        RealPlane3D,
        RealQuaternion,
        RealPoint3D,
        RealVector3D,
        Angle,
        RealEulerAngles3D,
        Flags,
        RealBounds,
        RealRGBColor,
        RealARGBColor,
        RealRGBAColor,
        RGBAColor,
        Data,
        Animation_Raw,
        Sound_Raw,
        Bitmap_Raw,
        Unicode_Raw,
        RawDataOffset,
        Raw_Tag_Block,
        Enumerator,
        EnumerableIndex,
        TagBlockIndex,
        LongInteger,
        ShortInteger,
        ByteInteger,
        RealFloat,
        RealFraction,
        Padding,
        String,
        StringID,
        Pointer,
        TagBlock,
        TagReference,
        TagIdent,
        HaloTagType,
        Syntax_Block,
        Model_Bounds
    };
}
