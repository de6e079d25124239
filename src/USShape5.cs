/*
 * Draws a filled five-pointed shape as an NGUI widget. Each outer point lies on a spoke at a
 * fraction of half the widget's width and height, and each vertex gets its own colour. The sprite
 * half works like UISprite: the atlas and spriteName setters and GetAtlasSprite resolve a sprite
 * lazily and store its texture-space centre in mUV. BuildShape and SetColors change the data that
 * OnFill turns into three quads on each rebuild.
 */
using UnityEngine;
using System.Collections.Generic;
using XLua;

[ExecuteInEditMode]
[LuaCallCSharp(GenFlag.No)]
public class USShape5 : UIWidget {
    [HideInInspector][SerializeField] UIAtlas mAtlas;
    [HideInInspector][SerializeField] string mSpriteName;
    [System.NonSerialized] protected UISpriteData mSprite;
    bool mSpriteSet = false;

    [SerializeField]
    Vector2 mUV = Vector2.zero;
    /// <summary>
    /// These are five fractions, one per outer point, running clockwise from the top. OnFill clamps
    /// values above 1 in place but leaves negatives, which put the point on the far side of the
    /// centre.
    /// </summary>
    public float[] mShapeVerts = new float[] { 1f, 1f, 1f, 1f, 1f };
    public Color[] mShapeColors = new Color[] { Color.white, Color.white, Color.white, Color.white, Color.white, Color.white };

    /// <summary>
    /// USShape shape
    /// </summary>
    public void SetColors(string[] colors) {
        // colors[0] is the centre and colors[1] to colors[5] the five outer points.
        for (int i = 0; i < 6; i++) {
            // colors needs at least six entries; unlike BuildShape, this method doesn't call
            // MarkAsChanged.
            mShapeColors[i] = NGUIText.ParseColor(colors[i]);
        }
    }

    public void BuildShape(float[] shapeVerts) {
        // The array is kept by reference, so OnFill's clamping writes back into the caller's
        // array. It needs at least five entries.
        mShapeVerts = shapeVerts;
        MarkAsChanged();
    }

    //==============UISprite
    public override Material material {
        get {
            return (mAtlas != null) ? mAtlas.spriteMaterial : null;
        }
    }

    public UIAtlas atlas {
        get {
            return mAtlas;
        }
        set {
            if (mAtlas != value) {
                // The widget leaves its panel before the atlas changes, and the cached sprite is
                // dropped so it is resolved again from the new atlas.
                RemoveFromPanel();

                mAtlas = value;
                mSpriteSet = false;
                mSprite = null;

                // Automatically choose the first sprite
                if (string.IsNullOrEmpty(mSpriteName) && mAtlas != null && mAtlas.spriteList.Count > 0) {
                    SetAtlasSprite(mAtlas.spriteList[0]);
                    mSpriteName = mSprite.name;
                }

                // Re-link the sprite
                if (!string.IsNullOrEmpty(mSpriteName)) {
                    string sprite = mSpriteName;
                    // Clearing the name first lets the spriteName setter see a change, because it
                    // ignores a value equal to the current name.
                    mSpriteName = "";
                    spriteName = sprite;
                    MarkAsChanged();
                    if (mSprite != null) {
                        Rect ss = new Rect(mSprite.x, mSprite.y, mSprite.width, mSprite.height);
                        ss = NGUIMath.ConvertToTexCoords(ss, mainTexture.width, mainTexture.height);
                        // mUV is the centre of the sprite rectangle in texture coordinates; for a
                        // 20x20 sprite at (40,60) on a 200x200 texture it is (0.25, 0.65).
                        mUV.Set(ss.x + ss.width * 0.5f, ss.y + ss.height * 0.5f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sprite within the atlas used to draw this widget.
    /// </summary>

    public string spriteName {
        get {
            return mSpriteName;
        }
        set {
            if (string.IsNullOrEmpty(value)) {
                if (!string.IsNullOrEmpty(mSpriteName)) {
                    mSpriteName = "";
                    mSprite = null;
                    mChanged = true;
                    mSpriteSet = false;
                }
            } else if (mSpriteName != value) {
                mSpriteName = value;
                mSprite = null;
                mChanged = true;
                mSpriteSet = false;
                // mUV is updated only when the atlas has a sprite of that name; otherwise it keeps
                // its previous value.
                UISpriteData sp = (mAtlas != null) ? mAtlas.GetSprite(value) : null;
                if (sp != null) {
                    Rect ss = new Rect(sp.x, sp.y, sp.width, sp.height);
                    ss = NGUIMath.ConvertToTexCoords(ss, mainTexture.width, mainTexture.height);
                    mUV.Set(ss.x + ss.width * 0.5f, ss.y + ss.height * 0.5f);
                }
            }
        }
    }

    /// <summary>
    /// Automatically upgrade the sprite's name to sprite reference, if possible.
    /// </summary>
    protected override void OnUpdate() {
        base.OnUpdate();
        // Clearing mSprite here makes the next GetAtlasSprite look the sprite up again by name.
        if (mChanged || !mSpriteSet) {
            mSpriteSet = true;
            mSprite = null;
            mChanged = true;
        }
    }

    /// <summary>
    /// Sprite used for drawing.
    /// </summary>
    public bool isValid { get { return GetAtlasSprite() != null; } }
    public UISpriteData GetAtlasSprite() {
        if (!mSpriteSet)
            mSprite = null;

        if (mSprite == null && mAtlas != null) {
            if (!string.IsNullOrEmpty(mSpriteName)) {
                UISpriteData sp = mAtlas.GetSprite(mSpriteName);
                // A name the atlas doesn't contain gives null, with no fallback to the first
                // sprite.
                if (sp == null)
                    return null;
                SetAtlasSprite(sp);
            }

            if (mSprite == null && mAtlas.spriteList.Count > 0) {
                UISpriteData sp = mAtlas.spriteList[0];
                if (sp == null) {
                    return null;
                }

                SetAtlasSprite(sp);

                if (mSprite == null) {
                    Debug.LogError(mAtlas.name + " seems to have a null sprite!");
                    return null;
                }
                mSpriteName = mSprite.name;
            }
        }
        return mSprite;
    }

    protected void SetAtlasSprite(UISpriteData sp) {
        mChanged = true;
        mSpriteSet = true;
        if (sp != null) {
            mSprite = sp;
            mSpriteName = mSprite.name;
            Rect ss = new Rect(mSprite.x, mSprite.y, mSprite.width, mSprite.height);
            ss = NGUIMath.ConvertToTexCoords(ss, mainTexture.width, mainTexture.height);
            mUV.Set(ss.x + ss.width * 0.5f, ss.y + ss.height * 0.5f);
        } else {
            // With null, the replaced sprite's name is kept (or emptied if there was none) and the
            // sprite itself is cleared.
            mSpriteName = (mSprite != null) ? mSprite.name : "";
            mSprite = sp;
        }
    }

    public override Vector4 drawingDimensions {
        get {
            Vector2 offset = pivotOffset;

            // For a 100x60 widget with its pivot in the middle, the offset is (0.5, 0.5), so x
            // runs from -50 to 50 and y from -30 to 30. The draw region then narrows these by
            // interpolation, and full-range entries skip the Lerp.
            float x0 = -offset.x * mWidth;
            float y0 = -offset.y * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;

            return new Vector4(
                mDrawRegion.x == 0f ? x0 : Mathf.Lerp(x0, x1, mDrawRegion.x),
                mDrawRegion.y == 0f ? y0 : Mathf.Lerp(y0, y1, mDrawRegion.y),
                mDrawRegion.z == 1f ? x1 : Mathf.Lerp(x0, x1, mDrawRegion.z),
                mDrawRegion.w == 1f ? y1 : Mathf.Lerp(y0, y1, mDrawRegion.w));
        }
    }

    public override void OnFill(List<Vector3> verts, List<Vector2> uvs, List<Color> cols) {
        Vector4 v = drawingDimensions;
        Vector3 center = new Vector3(v.x + (v.z - v.x) * 0.5f, v.y + (v.w - v.y) * 0.5f, 0f);


        Vector3[] verts5 = new Vector3[6];
        verts5[0].Set(0, 0, 0);
        float ang = 0;
        for (int i = 0; i < 5; i++) {

            Vector3 onVert = new Vector3();
            // Angle 0 gives (0, 1), straight up. Each 72-degree step moves clockwise, so the
            // second point is at about (0.95, 0.31).
            onVert.Set(Mathf.Sin(ang), Mathf.Cos(ang), 0);

            if (mShapeVerts[i] > 1) {
                mShapeVerts[i] = 1;
            }

            // The point is scaled by its fraction and then by half the size: fraction 0.5 on a
            // 100x100 widget puts the first point 25 units above the centre.
            verts5[i + 1] = onVert * mShapeVerts[i];
            verts5[i + 1].x = verts5[i + 1].x * mWidth / 2;
            verts5[i + 1].y = verts5[i + 1].y * mHeight / 2;
            verts5[i + 1] = verts5[i + 1] + center;

            ang += 2 * Mathf.PI / 5;
        }

        // NGUI fills quads of four vertices, so the five triangles sharing vertex 0 are packed as
        // 0-1-2-3, 0-3-4-5 and 0-5-1-0. The last quad repeats vertex 0, so it collapses to a
        // single triangle.
        verts.Add(verts5[0]);
        verts.Add(verts5[1]);
        verts.Add(verts5[2]);
        verts.Add(verts5[3]);

        verts.Add(verts5[0]);
        verts.Add(verts5[3]);
        verts.Add(verts5[4]);
        verts.Add(verts5[5]);

        verts.Add(verts5[0]);
        verts.Add(verts5[5]);
        verts.Add(verts5[1]);
        verts.Add(verts5[0]);

        for (int i = 0; i < 12; i++) {
            // Every vertex samples the same UV, the sprite's centre, so the texture adds a single
            // colour to the whole shape.
            uvs.Add(mUV);
        }

        Color c0 = color;
        c0.a = finalAlpha;
        Color32 fc0 = atlas.premultipliedAlpha ? NGUITools.ApplyPMA(c0) : c0;

        // The colours follow the same vertex order, and each is multiplied by the widget colour.
        cols.Add(mShapeColors[0] * color);
        cols.Add(mShapeColors[1] * color);
        cols.Add(mShapeColors[2] * color);
        cols.Add(mShapeColors[3] * color);

        cols.Add(mShapeColors[0] * color);
        cols.Add(mShapeColors[3] * color);
        cols.Add(mShapeColors[4] * color);
        cols.Add(mShapeColors[5] * color);

        cols.Add(mShapeColors[0] * color);
        cols.Add(mShapeColors[5] * color);
        cols.Add(mShapeColors[1] * color);
        cols.Add(mShapeColors[0] * color);
    }
}
