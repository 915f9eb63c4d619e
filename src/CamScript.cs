/*
 * Holds the vector renderers and, after the camera renders, draws each through one blending line
 * material, dropping entries that now compare equal to null.
 */
using UnityEngine;
using System.Collections.Generic;

public class CamScript : MonoBehaviour {

	public List<VectorRenderer> renderers = new List<VectorRenderer>();

	Material lineMat;

	void Awake () 
	{
		GlobalArcadey.cam = this;
		lineMat = new Material("Shader \"Lines/Colored Blended\" { SubShader { Pass { Blend SrcAlpha OneMinusSrcAlpha ZWrite Off Cull Off Fog { Mode Off } BindChannels { Bind \"vertex\", vertex Bind \"color\", color } } } }");
	}

	void OnPostRender () 
	{
		lineMat.SetPass(0);
		for(int i = 0; i < renderers.Count; i ++)
		{
			if(renderers[i] == null)
			{
				renderers.RemoveAt(i);
				// Stepping back keeps the entry shifted into this slot from being skipped.
				i --;
			}
			else
			{
				renderers[i].Draw();
			}
		}
	}
}
