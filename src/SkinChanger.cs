/*
 * Lazily created singleton that replaces a Spine slot's region or mesh attachment with a copy
 * drawn from a whole Texture2D. Each Create method returns null when the slot, its current
 * attachment of the matching type, or the texture is missing. Otherwise it copies the old
 * attachment's geometry, points the copy at a fresh AtlasRegion covering the whole texture, and
 * builds a "Sprites/Default" material holding the texture. That material becomes the region page's
 * renderer object, and the copy is installed on the slot. Both Create methods return the new
 * material to the caller.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using Spine.Unity.Modules;

public class SkinChanger
{
    private static SkinChanger instance;
    private SkinChanger() { }
    public static SkinChanger Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SkinChanger();
            }
            return instance;
        }
    }
    public Material CreateRegionAttachmentByTexture(Slot slot, Texture2D texture)
    {
        if (slot == null) { return null; }
        
        // The "as" cast gives null for any other attachment type, so a slot holding a mesh returns
        // null here and is left unchanged.
        RegionAttachment oldAttachment = slot.Attachment as RegionAttachment;
        if (oldAttachment == null || texture == null) { return null; }
       
        RegionAttachment newAttachment = new RegionAttachment(oldAttachment.Name);
        newAttachment.RendererObject = CreateRegion(texture);
        newAttachment.Width = oldAttachment.Width;
        newAttachment.Height = oldAttachment.Height;
        newAttachment.offset = oldAttachment.offset;
        newAttachment.Path = oldAttachment.Path;
        newAttachment.RegionWidth = texture.width;
        newAttachment.RegionHeight = texture.height;
        newAttachment.X = oldAttachment.X;
        newAttachment.y = oldAttachment.Y;
        newAttachment.Rotation = oldAttachment.Rotation;
        newAttachment.ScaleX = oldAttachment.ScaleX;
        newAttachment.ScaleY = oldAttachment.ScaleY;
        // The UVs cover the full texture, unrotated, with U running from 0 to 1 and V from 1 to 0.
        newAttachment.SetUVs(0, 1, 1, 0, false);

        // Each call creates a new Material, and it is returned to the caller.
        Material material = new Material(Shader.Find("Sprites/Default"));
        material.mainTexture = texture;

        (newAttachment.RendererObject as AtlasRegion).page.rendererObject = material;
        // The attachment is installed only after its region page has its material, so the slot
        // never holds a half-built attachment.
        slot.Attachment = newAttachment;
        return material;
    }

    public Material CreateMeshAttachmentByTexture(Slot slot, Texture2D texture)
    {
        if (slot == null) { return null; }
        
        MeshAttachment oldAttachment = slot.Attachment as MeshAttachment;
        if (oldAttachment == null || texture == null) { return null; }
        
        MeshAttachment newAttachment = new MeshAttachment(oldAttachment.Name);
        newAttachment.RendererObject = CreateRegion(texture);
        newAttachment.Path = oldAttachment.Path;
        newAttachment.Bones = oldAttachment.Bones;
        newAttachment.Edges = oldAttachment.Edges;
        newAttachment.Triangles = oldAttachment.Triangles;
        newAttachment.Vertices = oldAttachment.Vertices;
        newAttachment.WorldVerticesLength = oldAttachment.WorldVerticesLength;
        newAttachment.HullLength = oldAttachment.HullLength;
        // The region is set to the whole texture, unrotated, before UpdateUVs runs, because
        // UpdateUVs derives the final UVs from these bounds.
        newAttachment.RegionRotate = false;
        newAttachment.RegionU = 0;
        newAttachment.RegionV = 1;
        newAttachment.RegionU2 = 1;
        newAttachment.RegionV2 = 0;

        // Reusing the old RegionUVs keeps the mesh's vertex-to-texture layout, now applied to the
        // new full-texture region.
        newAttachment.RegionUVs = oldAttachment.RegionUVs;

        newAttachment.UpdateUVs();

        Material material = new Material(Shader.Find("Sprites/Default"));
        material.mainTexture = texture;

        (newAttachment.RendererObject as AtlasRegion).page.rendererObject = material;
        slot.Attachment = newAttachment;
        return material;
    }

    /// <summary>
    /// The region spans the entire texture, with its size and original size equal to the texture
    /// size and no rotation. It gets its own page named after the texture with clamped wrapping.
    /// The page's rendererObject is left for the Create methods to set.
    /// </summary>
    private AtlasRegion CreateRegion(Texture2D texture)
    {
        AtlasRegion region = new AtlasRegion();
        region.width = texture.width;
        region.height = texture.height;
        region.originalWidth = texture.width;
        region.originalHeight = texture.height;
        region.rotate = false;
        region.page = new AtlasPage();
        region.page.name = texture.name;
        region.page.width = texture.width;
        region.page.height = texture.height;
        region.page.uWrap = TextureWrap.ClampToEdge;
        region.page.vWrap = TextureWrap.ClampToEdge;
        
        return region;
    }
}
