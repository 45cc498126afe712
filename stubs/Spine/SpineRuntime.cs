// Stand-in for the Spine runtime (spine-csharp): atlas, attachment, slot and skeleton types as inert data holders.
using System;

namespace Spine
{
    public class AtlasPage
    {
        public string name;
        public int width;
        public int height;
        public TextureWrap uWrap;
        public TextureWrap vWrap;
        public object rendererObject;
    }

    public class AtlasRegion
    {
        public AtlasPage page;
        public int width;
        public int height;
        public int originalWidth;
        public int originalHeight;
        public bool rotate;
    }

    public interface IHasRendererObject
    {
        object RendererObject { get; }
    }

    public abstract class Attachment
    {
        protected Attachment(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// A quad image. offset and y are fields of the game's assembly (SkinChanger writes them directly).
    /// </summary>
    public class RegionAttachment : Attachment, IHasRendererObject
    {
        internal float x;
        internal float y;
        internal float rotation;
        internal float scaleX = 1f;
        internal float scaleY = 1f;
        internal float width;
        internal float height;
        internal float regionWidth;
        internal float regionHeight;
        internal float[] offset = new float[8];
        internal float[] uvs = new float[8];

        public RegionAttachment(string name) : base(name)
        {
        }

        public float X { get { return x; } set { x = value; } }
        public float Y { get { return y; } set { y = value; } }
        public float Rotation { get { return rotation; } set { rotation = value; } }
        public float ScaleX { get { return scaleX; } set { scaleX = value; } }
        public float ScaleY { get { return scaleY; } set { scaleY = value; } }
        public float Width { get { return width; } set { width = value; } }
        public float Height { get { return height; } set { height = value; } }
        public float RegionWidth { get { return regionWidth; } set { regionWidth = value; } }
        public float RegionHeight { get { return regionHeight; } set { regionHeight = value; } }
        public string Path { get; set; }
        public object RendererObject { get; set; }

        /// <summary>
        /// Keeps the texture coordinates of the four corners; rotate turns them a quarter.
        /// </summary>
        public void SetUVs(float u, float v, float u2, float v2, bool rotate)
        {
            float[] corners = { u, v2, u, v, u2, v, u2, v2 };
            int shift = rotate ? 2 : 0;
            for (int i = 0; i < 8; i++)
            {
                uvs[i] = corners[(i + shift) % 8];
            }
        }
    }

    public abstract class VertexAttachment : Attachment
    {
        protected VertexAttachment(string name) : base(name)
        {
        }

        public int[] Bones { get; set; }
        public float[] Vertices { get; set; }
        public int WorldVerticesLength { get; set; }
    }

    public class MeshAttachment : VertexAttachment, IHasRendererObject
    {
        internal float[] uvs;

        public MeshAttachment(string name) : base(name)
        {
        }

        public string Path { get; set; }
        public object RendererObject { get; set; }
        public int[] Edges { get; set; }
        public int[] Triangles { get; set; }
        public int HullLength { get; set; }
        public float RegionU { get; set; }
        public float RegionV { get; set; }
        public float RegionU2 { get; set; }
        public float RegionV2 { get; set; }
        public bool RegionRotate { get; set; }
        public float[] RegionUVs { get; set; }

        /// <summary>
        /// Maps RegionUVs (0..1 within the region) into the region's place on its page.
        /// </summary>
        public void UpdateUVs()
        {
            float[] regionUVs = RegionUVs ?? new float[0];
            uvs = new float[regionUVs.Length];
            float w = RegionU2 - RegionU;
            float h = RegionV2 - RegionV;
            for (int i = 0; i + 1 < regionUVs.Length; i += 2)
            {
                if (RegionRotate)
                {
                    uvs[i] = RegionU + regionUVs[i + 1] * w;
                    uvs[i + 1] = RegionV + h - regionUVs[i] * h;
                }
                else
                {
                    uvs[i] = RegionU + regionUVs[i] * w;
                    uvs[i + 1] = RegionV + regionUVs[i + 1] * h;
                }
            }
        }
    }

    /// <summary>
    /// Only the attachment is kept; the runtime's Slot also carries its bone, color and other
    /// state.
    /// </summary>
    public class Slot
    {
        public Attachment Attachment { get; set; }
    }

    /// <summary>
    /// Holds nothing in this stub, whereas the runtime's Skeleton carries bones, slots, skins and
    /// their update methods.
    /// </summary>
    public class Skeleton
    {
    }

    /// <summary>
    /// Holds nothing here; the runtime's AnimationState queues animations on tracks and applies
    /// them to a skeleton.
    /// </summary>
    public class AnimationState
    {
    }
}
