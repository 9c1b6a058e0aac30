/*
 * Works out which board cell a piece stands on and stores it in cellID as a letter followed by a
 * digit. Start does this once, only for objects tagged "fiqur", and picks the 2D or 3D mapping
 * from the active scene's build index (1 or 2). The play scripts call the same methods again after
 * a piece moves so that its label follows it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OnFiqurClick : MonoBehaviour
{
	private int sceneID;

	/// <summary>
	/// Holds "??" until a mapping runs. The play scripts read it as the piece's square at the
	/// moment the piece is selected.
	/// </summary>
	public string cellID = "??";

	private void Start()
	{
		if (gameObject.tag == "fiqur")
		{
			sceneID = SceneManager.GetActiveScene().buildIndex;
			if (sceneID == 1)
			{
				IdentifyCellID_2D();
			}
			else if (sceneID == 2)
			{
				IdentifyCellID_3D();
			}
		}
	}

	/// <summary>
	/// Takes the letter from localPosition.x and the digit from localPosition.y, with the eight
	/// bands split at 0, ±80, ±180 and ±280. Example: (-120, 50) gives "C" and then "5", so the
	/// label is "C5".
	/// </summary>
	public void IdentifyCellID_2D()
	{
		float y = transform.localPosition.y;
		float x = transform.localPosition.x;
		if (x < -280f)
		{
			cellID = "A";
		}
		else if (x > -280f && x < -180f)
		{
			cellID = "B";
		}
		else if (x > -180f && x < -80f)
		{
			cellID = "C";
		}
		else if (x > -80f && x < 0f)
		{
			cellID = "D";
		}
		else if (x > 0f && x < 80f)
		{
			cellID = "E";
		}
		else if (x > 80f && x < 180f)
		{
			cellID = "F";
		}
		else if (x > 180f && x < 280f)
		{
			cellID = "G";
		}
		else if (x > 280f)
		{
			cellID = "H";
		}
		if (y < -280f)
		{
			cellID += "1";
		}
		else if (y > -280f && y < -180f)
		{
			cellID += "2";
		}
		else if (y > -180f && y < -80f)
		{
			cellID += "3";
		}
		else if (y > -80f && y < 0f)
		{
			cellID += "4";
		}
		else if (y > 0f && y < 80f)
		{
			cellID += "5";
		}
		else if (y > 80f && y < 180f)
		{
			cellID += "6";
		}
		else if (y > 180f && y < 280f)
		{
			cellID += "7";
		}
		else if (y > 280f)
		{
			cellID += "8";
		}
	}

	/// <summary>
	/// Uses the same scheme in 3D, with x giving the letter and z the digit, split at 0, ±0.12,
	/// ±0.21 and ±0.4. Example: x 0.15 and z -0.3 give "F2".
	/// </summary>
	public void IdentifyCellID_3D()
	{
		float x = transform.localPosition.x;
		float z = transform.localPosition.z;
		if (x < -0.4f)
		{
			cellID = "A";
		}
		else if (x > -0.4f && x < -0.21f)
		{
			cellID = "B";
		}
		else if (x > -0.21f && x < -0.12f)
		{
			cellID = "C";
		}
		else if (x > -0.12f && x < 0f)
		{
			cellID = "D";
		}
		else if (x > 0f && x < 0.12f)
		{
			cellID = "E";
		}
		else if (x > 0.12f && x < 0.21f)
		{
			cellID = "F";
		}
		else if (x > 0.21f && x < 0.4f)
		{
			cellID = "G";
		}
		else if (x > 0.4f)
		{
			cellID = "H";
		}
		if (z < -0.4f)
		{
			cellID += "1";
		}
		else if (z > -0.4f && z < -0.21f)
		{
			cellID += "2";
		}
		else if (z > -0.21f && z < -0.12f)
		{
			cellID += "3";
		}
		else if (z > -0.12f && z < 0f)
		{
			cellID += "4";
		}
		else if (z > 0f && z < 0.12f)
		{
			cellID += "5";
		}
		else if (z > 0.12f && z < 0.21f)
		{
			cellID += "6";
		}
		else if (z > 0.21f && z < 0.4f)
		{
			cellID += "7";
		}
		else if (z > 0.4f)
		{
			cellID += "8";
		}
	}
}
