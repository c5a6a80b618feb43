// Stand-in for the NGUI toolkit's widgets: labels, sprites, textures, panels, anchors and inputs keep
// the values the scripts give them; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text { get; set; }
	public Color color { get; set; }
	public int depth { get; set; }
}

public class UISprite : MonoBehaviour
{
	public string spriteName { get; set; }
}

public class UITexture : MonoBehaviour
{
}

public class UIPanel : MonoBehaviour
{
	public int depth { get; set; }
	public Vector4 clipRange { get; set; }
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 pixelOffset { get; set; }
}

public class UIInput : MonoBehaviour
{
	public string value { get; set; }
}
