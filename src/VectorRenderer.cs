/*
 * Draws one polyline with immediate-mode GL. Draw joins each pair of consecutive points into a
 * segment, mapped through this object's transform when local is set and used as world coordinates
 * otherwise. Start can build a built-in shape, and it registers the renderer in
 * GlobalArcadey.cam.renderers.
 */
using UnityEngine;

public class VectorRenderer : MonoBehaviour {

	Vector3[] points;

	public bool draw = true;
	public Color col = new Color(1f, 1f, 1f, 1f);

	public string drawType = string.Empty;

	public bool local = true;

	// Use this for initialization
	void Start () 
	{
		if(drawType == "ship")
		{
			points = new Vector3[4];
			points[0] = new Vector3(-0.2f, 0, -0.2f);
			points[1] = new Vector3(0.2f, 0, -0.2f);
			points[2] = new Vector3(0, 0, 0.3f);
			points[3] = new Vector3(-0.2f, 0, -0.2f);
		}
		else if(drawType == "border")
		{
			points = new Vector3[5];
			// This ±5 square matches the bounds ShipScript clamps the ship to.
			points[0] = new Vector3(-5, 0, -5);
			points[1] = new Vector3(5, 0, -5);
			points[2] = new Vector3(5, 0, 5);
			points[3] = new Vector3(-5, 0, 5);
			points[4] = new Vector3(-5, 0, -5);
		}
		GlobalArcadey.cam.renderers.Add(this);
	}
	
	public void Draw()
	{
		if(!draw)
		{
			return;
		}
		if(points == null)
			return;
		GL.Begin(GL.LINES);
		GL.Color(col);


		if(local)
		{
			// Fewer than two points, including an empty array, draw no segments.
			for(int i = 0; i < points.Length-1; i ++)
			{
				GL.Vertex(transform.TransformPoint(points[i]));
				GL.Vertex(transform.TransformPoint(points[i+1]));
			}
		}else{
			for(int i = 0; i < points.Length-1; i ++)
			{
				GL.Vertex(points[i]);
				GL.Vertex(points[i+1]);
			}
		}

		GL.End();
	}

	public void SetPoints(Vector3[] pIn)
	{
		points = pIn;
	}
}
