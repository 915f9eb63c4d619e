/*
 * Renders a number or a short upper-case message as line-drawn glyphs. SetScore destroys the
 * current child objects and creates one child per character, each with its own VectorRenderer fed
 * a polyline from GetLines. Characters sit 0.6 units apart along local x, and each glyph fills a
 * 0.5 by 1 box in the x–z plane, which leaves a 0.1 gap between glyphs. ToggleReset flips the text
 * between "PRESS BUTTON" and blank, and Start blanks the display once on load.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreDisplay : MonoBehaviour {

	VectorRenderer vecRen;

	/// <summary>
	/// Child glyph objects now on show, one per character of spellString; they are destroyed and
	/// replaced whenever the text changes.
	/// </summary>
	List<GameObject> characters;
	/// <summary>
	/// Text now on show. The starting value matches no integer's text, so the first SetScore call
	/// always rebuilds.
	/// </summary>
	string spellString = "0123456789";

	// Use this for initialization
	void Start () 
	{
		vecRen = GetComponent<VectorRenderer>();

		characters = new List<GameObject>();
		// -2 means blank, so no glyphs are created until a real score arrives.
		SetScore(-2);
	}
	
	public void ToggleReset()
	{
		// Alternates on each call: blank after the prompt, and the prompt after anything else,
		// including a shown number.
		if(spellString == "PRESS BUTTON")
		{
			SetScore(-2);
		}
		else
		{
			SetScore(-1);
		}
	}

	public void SetScore(int score)
	{
		// Skips the rebuild when this number's text is already on show, so calling this every
		// frame with an unchanged score creates no objects. Example: while "42" is shown,
		// SetScore(42) returns here.
		if(score.ToString() == spellString)
		{
			return;
		}

		for(int i = 0; i < characters.Count; i ++)
		{
			Destroy(characters[i]);
		}

		characters = new List<GameObject>();

		spellString = score.ToString();
		// -1 and -2 are reserved codes that replace the digit text with the prompt or with
		// nothing; an empty string makes the loop below create no glyphs.
		if(score == -1)
		{
			spellString = "PRESS BUTTON";
		}
		if(score == -2)
		{
			spellString = string.Empty;
		}
		for(int i = 0; i < spellString.Length; i ++)
		{
			GameObject chara = new GameObject();

			// Setting the parent first makes the position and zero rotation below relative to this
			// display, so the glyphs follow it.
			chara.transform.parent = transform;
			// Example: the third character (i = 2) starts at x = 1.2.
			chara.transform.localPosition = new Vector3(i * 0.6f, 0, 0);
			chara.transform.localEulerAngles = Vector3.zero;

			chara.AddComponent<VectorRenderer>();
			// SetPoints runs before the new renderer's Start, and Start only replaces points for
			// the "ship" and "border" draw types, so these glyph lines are kept.
			chara.GetComponent<VectorRenderer>().SetPoints(GetLines(spellString.Substring(i, 1)));

			characters.Add(chara);
		}
	}

	/// <summary>
	/// Returns the glyph for one character as a polyline. Consecutive points are joined by line
	/// segments, so a stroke that begins elsewhere has to retrace an existing segment to get there.
	/// Characters without a shape, such as the space in the prompt, get an empty array, which draws
	/// nothing and leaves a blank slot.
	/// </summary>
	Vector3[] GetLines(string chara)
	{
		if(chara == "0")
		{
			Vector3[] points = new Vector3[6];
			
			points[0] = new Vector3(0f, 0f, 0f);
			points[1] = new Vector3(0.5f, 0f, 0f);
			points[2] = new Vector3(0.5f, 0f, 0.9f);
			points[3] = new Vector3(0.4f, 0f, 1f);
			points[4] = new Vector3(0f, 0f, 1f);
			points[5] = new Vector3(0f, 0f, 0f);
			return points;
		}
		if(chara == "1")
		{
			Vector3[] points = new Vector3[5];
			
			points[0] = new Vector3(0f, 0f, 0f);
			points[1] = new Vector3(0.5f, 0f, 0f);
			// Doubles back along the base from x 0.5 to 0.25 to reach the foot of the upright
			// stroke.
			points[2] = new Vector3(0.25f, 0f, 0f);
			points[3] = new Vector3(0.25f, 0f, 1f);
			points[4] = new Vector3(0.1f, 0f, 1f);
			return points;
		}
		if(chara == "2")
		{
			Vector3[] points = new Vector3[7];
			
			points[0] = new Vector3(0.5f, 0f, 0f);
			points[1] = new Vector3(0f, 0f, 0f);
			points[2] = new Vector3(0f, 0f, 0.4f);
			points[3] = new Vector3(0.5f, 0f, 0.4f);
			points[4] = new Vector3(0.5f, 0f, 0.9f);
			points[5] = new Vector3(0.4f, 0f, 1f);
			points[6] = new Vector3(0f, 0f, 1f);
			return points;
		}
		if(chara == "3")
		{
			Vector3[] points = new Vector3[8];
			
			points[0] = new Vector3(0f, 0f, 1f);
			points[1] = new Vector3(0.5f, 0f, 1f);
			points[2] = new Vector3(0.5f, 0f, 0.6f);
			points[3] = new Vector3(0.2f, 0f, 0.6f);
			points[4] = new Vector3(0.5f, 0f, 0.6f);
			points[5] = new Vector3(0.5f, 0f, 0.1f);
			points[6] = new Vector3(0.4f, 0f, 0f);
			points[7] = new Vector3(0f, 0f, 0f);
			return points;
		}
		if(chara == "4")
		{
			Vector3[] points = new Vector3[6];

			points[0] = new Vector3(0.5f, 0f, 0f);
			points[1] = new Vector3(0.5f, 0f, 1f);
			points[2] = new Vector3(0.5f, 0f, 0.4f);
			points[3] = new Vector3(0.1f, 0f, 0.4f);
			points[4] = new Vector3(0f, 0f, 0.5f);
			points[5] = new Vector3(0f, 0f, 1f);
			return points;
		}
		if(chara == "5")
		{
			Vector3[] points = new Vector3[7];

			points[0] = new Vector3(0.5f, 0f, 1f);
			points[1] = new Vector3(0f, 0f, 1f);
			points[2] = new Vector3(0f, 0f, 0.6f);
			points[3] = new Vector3(0.4f, 0f, 0.6f);
			points[4] = new Vector3(0.5f, 0f, 0.5f);
			points[5] = new Vector3(0.5f, 0f, 0f);
			points[6] = new Vector3(0f, 0f, 0f);
			return points;
		}
		if(chara == "6")
		{
			Vector3[] points = new Vector3[8];

			points[0] = new Vector3(0.5f, 0f, 1f);
			points[1] = new Vector3(0f, 0f, 1f);
			points[2] = new Vector3(0f, 0f, 0.6f);
			points[3] = new Vector3(0.5f, 0f, 0.6f);
			points[4] = new Vector3(0.5f, 0f, 0f);
			points[5] = new Vector3(0.1f, 0f, 0f);
			points[6] = new Vector3(0f, 0f, 0.1f);
			points[7] = new Vector3(0f, 0f, 0.6f);
			return points;
		}
		if(chara == "7")
		{
			Vector3[] points = new Vector3[5];

			points[0] = new Vector3(0f, 0f, 1f);
			points[1] = new Vector3(0.5f, 0f, 1f);


			points[2] = new Vector3(0.5f, 0f, 0.6f);
			points[3] = new Vector3(0.25f, 0f, 0.5f);
			points[4] = new Vector3(0.25f, 0f, 0f);
			return points;
		}
		if(chara == "8")
		{
			Vector3[] points = new Vector3[12];
			
			points[0] = new Vector3(0.1f, 0f, 1f);
			points[1] = new Vector3(0.4f, 0f, 1f);
			points[2] = new Vector3(0.5f, 0f, 0.9f);
			points[3] = new Vector3(0.5f, 0f, 0.6f);
			points[4] = new Vector3(0.1f, 0f, 0.6f);
			// Points 5 and 6 retrace the left side of the upper loop to get back to its corner
			// before the lower loop is drawn.
			points[5] = new Vector3(0.1f, 0f, 1f);
			points[6] = new Vector3(0.1f, 0f, 0.6f);
			points[7] = new Vector3(0f, 0f, 0.5f);
			points[8] = new Vector3(0f, 0f, 0.1f);
			points[9] = new Vector3(0.1f, 0f, 0f);
			points[10] = new Vector3(0.5f, 0f, 0f);
			points[11] = new Vector3(0.5f, 0f, 0.6f);
			return points;
		}
		if(chara == "9")
		{
			Vector3[] points = new Vector3[6];
			
			points[0] = new Vector3(0.5f, 0f, 0f);
			points[1] = new Vector3(0.5f, 0f, 1f);
			points[2] = new Vector3(0f, 0f, 1f);
			points[3] = new Vector3(0f, 0f, 0.7f);
			points[4] = new Vector3(0.1f, 0f, 0.6f);
			points[5] = new Vector3(0.5f, 0f, 0.6f);
			return points;
		}




		if(chara == "P")
		{
			Vector3[] points = new Vector3[6];

			points[0] = new Vector3(0f, 0f, 0f);
			points[1] = new Vector3(0f, 0f, 1f);
			points[2] = new Vector3(0.5f, 0f, 1f);
			points[3] = new Vector3(0.5f, 0f, 0.6f);
			points[4] = new Vector3(0.4f, 0f, 0.5f);
			points[5] = new Vector3(0f, 0f, 0.5f);
			return points;
		}
		if(chara == "R")
		{
			Vector3[] points = new Vector3[9];

			points[0] = new Vector3(0f, 0f, 0f);
			points[1] = new Vector3(0f, 0f, 1f);
			points[2] = new Vector3(0.5f, 0f, 1f);
			points[3] = new Vector3(0.5f, 0f, 0.6f);
			points[4] = new Vector3(0.4f, 0f, 0.5f);
			points[5] = new Vector3(0.3f, 0f, 0.5f);
			// Goes out to the foot of the leg and back to (0.3, 0.5), so the line can carry on to
			// the left end of the middle bar.
			points[6] = new Vector3(0.5f, 0f, 0f);
			points[7] = new Vector3(0.3f, 0f, 0.5f);
			points[8] = new Vector3(0f, 0f, 0.5f);
			return points;
		}




		if(chara == "E")
		{
			Vector3[] points = new Vector3[8];
			
			points[0] = new Vector3(0.5f, 0f, 1f);
			points[1] = new Vector3(0.1f, 0f, 1f);
			points[2] = new Vector3(0f, 0f, 0.9f);
			points[3] = new Vector3(0f, 0f, 0.6f);
			points[4] = new Vector3(0.4f, 0f, 0.6f);
			points[5] = new Vector3(0f, 0f, 0.6f);
			points[6] = new Vector3(0f, 0f, 0f);
			points[7] = new Vector3(0.5f, 0f, 0f);
			return points;
		}
		if(chara == "S")
		{
			Vector3[] points = new Vector3[8];
			
			points[0] = new Vector3(0.5f, 0f, 1f);
			points[1] = new Vector3(0.1f, 0f, 1f);
			points[2] = new Vector3(0f, 0f, 0.9f);
			points[3] = new Vector3(0f, 0f, 0.6f);
			points[4] = new Vector3(0.5f, 0f, 0.6f);
			points[5] = new Vector3(0.5f, 0f, 0.1f);
			points[6] = new Vector3(0.4f, 0f, 0f);
			points[7] = new Vector3(0f, 0f, 0f);
			return points;
		}
		
		if(chara == "B")
		{
			Vector3[] points = new Vector3[12];

			points[0] = new Vector3(0.4f, 0f, 1f);
			points[1] = new Vector3(0.1f, 0f, 1f);
			points[2] = new Vector3(0f, 0f, 0.9f);
			points[3] = new Vector3(0f, 0f, 0.6f);
			points[4] = new Vector3(0.4f, 0f, 0.6f);
			points[5] = new Vector3(0.4f, 0f, 1f);
			points[6] = new Vector3(0.4f, 0f, 0.6f);
			points[7] = new Vector3(0.5f, 0f, 0.5f);
			points[8] = new Vector3(0.5f, 0f, 0.1f);
			points[9] = new Vector3(0.4f, 0f, 0f);
			points[10] = new Vector3(0f, 0f, 0f);
			points[11] = new Vector3(0f, 0f, 0.6f);
			return points;
		}
		if(chara == "U")
		{
			Vector3[] points = new Vector3[5];

			points[0] = new Vector3(0.5f, 0f, 1f);
			points[1] = new Vector3(0.5f, 0f, 0f);
			points[2] = new Vector3(0.1f, 0f, 0f);
			points[3] = new Vector3(0f, 0f, 0.1f);
			points[4] = new Vector3(0f, 0f, 1f);
			return points;
		}
		if(chara == "T")
		{
			Vector3[] points = new Vector3[4];
			
			points[0] = new Vector3(0f, 0f, 1f);
			points[1] = new Vector3(0.5f, 0f, 1f);
			points[2] = new Vector3(0.25f, 0f, 1f);
			points[3] = new Vector3(0.25f, 0f, 0f);
			return points;
		}
		if(chara == "O")
		{
			// O uses the same shape as zero.
			return GetLines("0");
		}
		if(chara == "N")
		{
			Vector3[] points = new Vector3[4];
			
			points[0] = new Vector3(0f, 0f, 0f);
			points[1] = new Vector3(0f, 0f, 1f);
			points[2] = new Vector3(0.5f, 0f, 0f);
			points[3] = new Vector3(0.5f, 0f, 1f);
			return points;
		}
		return new Vector3[0];
	}
}
