// Stand-in for 2D Toolkit (tk2d): the text mesh. It keeps its text, colour and scale; nothing is drawn, and
// its mesh (on its MeshFilter, so renderer bounds follow it) is sized from the text with fixed font metrics
// (a width per character, a height per line).
using UnityEngine;

[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
public class tk2dTextMesh : MonoBehaviourAG
{
	[SerializeField] string _text = "";
	[SerializeField] Color _color = Color.white;
	[SerializeField] Vector3 _scale = Vector3.one;
	// Font metrics, in mesh units before scale.
	public float characterWidth = 10f;
	public float lineHeight = 16f;
	Mesh _mesh;

	public string text { get { return _text; } set { _text = value ?? ""; Commit(); } }
	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; Commit(); } }

	void Awake()
	{
		Commit();
	}

	/// <summary>Sizes this text mesh's own mesh (made on first use) to the text.</summary>
	public void Commit()
	{
		MeshFilter filter = GetComponent<MeshFilter>();
		if (filter == null) return;
		if (_mesh == null) filter.sharedMesh = _mesh = new Mesh();
		_mesh.bounds = GetEstimatedMeshBoundsForString(_text);
	}

	public void SetAlpha(float alpha)
	{
		_color.a = alpha;
	}

	/// <summary>Bounds of the mesh that would show the string: the longest line's width by the lines' height, centred.</summary>
	public Bounds GetEstimatedMeshBoundsForString(string str)
	{
		if (string.IsNullOrEmpty(str)) return new Bounds(Vector3.zero, Vector3.zero);
		string[] lines = str.Split('\n');
		int longest = 0;
		foreach (string line in lines) longest = System.Math.Max(longest, line.Length);
		return new Bounds(Vector3.zero, new Vector3(longest * characterWidth * Mathf.Abs(_scale.x), lines.Length * lineHeight * Mathf.Abs(_scale.y), 0));
	}
}
