// Stand-in for NGUI: widgets (UIRect, UIWidget with its geometry, UITexture, UILabel) and atlases (UIAtlas, UISpriteData).
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	protected bool mChanged = true;
	public float finalAlpha = 1f;
	public abstract float alpha { get; set; }

	protected virtual void OnUpdate() { }

	protected void Update() { OnUpdate(); }
}

public class UIGeometry
{
	public readonly List<Vector3> verts = new List<Vector3>();
	public readonly List<Vector2> uvs = new List<Vector2>();
	public readonly List<Color> cols = new List<Color>();
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	protected Color mColor = Color.white;
	protected Pivot mPivot = Pivot.Center;
	protected int mWidth = 100, mHeight = 100;
	protected Vector4 mDrawRegion = new Vector4(0, 0, 1, 1);
	protected Material mMat;
	// What the last OnFill produced; rebuilt at LateUpdate after a change.
	public readonly UIGeometry geometry = new UIGeometry();

	public Color color { get { return mColor; } set { mColor = value; mChanged = true; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; mChanged = true; } }
	public virtual Pivot pivot { get { return mPivot; } set { mPivot = value; mChanged = true; } }
	// (0,0) is the bottom-left corner, (1,1) the top-right.
	public Vector2 pivotOffset { get { return new Vector2((int)mPivot % 3 * 0.5f, 1f - (int)mPivot / 3 * 0.5f); } }
	public virtual Material material { get { return mMat; } set { mMat = value; mChanged = true; } }

	public virtual Texture mainTexture
	{
		get { Material mat = material; return mat != null ? mat.mainTexture : null; }
		set { throw new NotSupportedException(GetType() + " takes its texture from its material"); }
	}

	public virtual Vector4 drawingDimensions
	{
		get
		{
			Vector2 o = pivotOffset;
			float x0 = -o.x * mWidth, y0 = -o.y * mHeight;
			return new Vector4(x0 + mDrawRegion.x * mWidth, y0 + mDrawRegion.y * mHeight, x0 + mDrawRegion.z * mWidth, y0 + mDrawRegion.w * mHeight);
		}
	}

	public virtual void OnFill(List<Vector3> verts, List<Vector2> uvs, List<Color> cols) { }

	/// <summary>
	/// There is no panel or draw call here, so this only empties the geometry and marks a rebuild,
	/// whereas NGUI also takes the widget out of its panel's draw calls.
	/// </summary>
	public void RemoveFromPanel()
	{
		Clear();
		mChanged = true;
	}

	public virtual void MarkAsChanged() { mChanged = true; }

	void Clear()
	{
		geometry.verts.Clear();
		geometry.uvs.Clear();
		geometry.cols.Clear();
	}

	// Only a widget with a material is drawn, so only such a widget fills geometry.
	protected void LateUpdate()
	{
		if (!mChanged)
			return;
		mChanged = false;
		finalAlpha = alpha;
		Clear();
		if (material != null)
			OnFill(geometry.verts, geometry.uvs, geometry.cols);
	}
}

public class UITexture : UIWidget
{
	Texture mTexture;
	Rect mRect = new Rect(0, 0, 1, 1);

	public Rect uvRect { get { return mRect; } set { mRect = value; mChanged = true; } }
	public override Texture mainTexture { get { return mTexture; } set { mTexture = value; mChanged = true; } }

	// Sizes the widget to the texture's pixels inside uvRect.
	public void MakePixelPerfect()
	{
		if (mTexture == null)
			return;
		mWidth = (int)Math.Round(mTexture.width * mRect.width);
		mHeight = (int)Math.Round(mTexture.height * mRect.height);
		mChanged = true;
	}
}

public class UILabel : UIWidget
{
	public int fontSize = 16;
	string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; mChanged = true; } }

	// Half the font size per ASCII character and the full size per other character; one font size per line.
	public Vector2 printedSize
	{
		// NGUI measures printed text with the font's own glyph widths and spacing, while this
		// gives a fixed width per character.
		get
		{
			if (mText.Length == 0)
				return Vector2.zero;
			string[] lines = mText.Split('\n');
			float width = 0;
			foreach (string line in lines)
			{
				float w = 0;
				foreach (char c in line)
					w += c < 128 ? fontSize * 0.5f : fontSize;
				width = Math.Max(width, w);
			}
			return new Vector2(width, lines.Length * fontSize);
		}
	}
}

/// <summary>
/// This atlas derives from Object, whereas in NGUI an atlas is a MonoBehaviour that sits on a
/// GameObject.
/// </summary>
public class UIAtlas : UnityEngine.Object
{
	public Material spriteMaterial { get; set; }
	public List<UISpriteData> spriteList { get; set; } = new List<UISpriteData>();
	public bool premultipliedAlpha { get { return spriteMaterial != null && spriteMaterial.shader != null && spriteMaterial.shader.name.Contains("Premultiplied"); } }

	public UISpriteData GetSprite(string name) { return spriteList.Find(s => s.name == name); }
}

public class UISpriteData
{
	public string name = "Sprite";
	public int x, y, width, height;
}
