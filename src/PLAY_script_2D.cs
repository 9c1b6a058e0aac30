/*
 * Drives the 2D board: each frame it turns a tap or click into a 2D raycast and hands the hit
 * object to MainGameplayLogic, which acts on the object's tag. Two flags hold the selection: a
 * board piece (currentFiqur) or an inventory slot (currentInventory_Slot), and the handlers never
 * leave both set. Moves, captures, placements and deletions write to the move list and then start
 * the undo save on script2d_instance. selectionSquare and fadeSquare are parked at Vector3.back
 * whenever they are not shown.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PLAY_script_2D : MonoBehaviour
{
	public AudioSource moveSound;

	/// <summary>
	/// True while a board piece is selected. The handlers clear it whenever takenFromInv_Bool
	/// becomes true, and the reverse also holds.
	/// </summary>
	[HideInInspector]
	public bool takenFromBoard_Bool;

	[HideInInspector]
	public bool takenFromInv_Bool;

	public static GameObject currentFiqur;

	/// <summary>
	/// Cell label of the selected piece at the moment it was picked. HistoryWrite prints it as the
	/// origin of the move.
	/// </summary>
	public static string currentFiqurID;

	public GameObject ag_inventory;

	public GameObject qara_inventory;

	public Text movesList;

	[HideInInspector]
	public int historyMovesCounter;

	/// <summary>
	/// Indexed by takenIndex from HistoryWrite: 0–4 for ag pieces and 5–9 for qara pieces. Both
	/// arrays need at least ten entries, and counterTexts must be at least as long as
	/// takenCounterNumbers for ResetMovesList.
	/// </summary>
	public Text[] counterTexts;

	public int[] takenCounterNumbers;

	[HideInInspector]
	public GameObject currentInventory_Slot;

	/// <summary>
	/// True while the ag inventory panel is the one shown. SwitchInventoryColor flips it.
	/// </summary>
	private bool inventoryAglarBool = true;

	public Color32 invSelectColor;

	public Transform selectionSquare;

	public Transform fadeSquare;

	public static Sprite takenFiqur;

	/// <summary>
	/// Selects touch input over mouse input. Start clears it on every platform except Android.
	/// </summary>
	private bool isAndroid = true;

	public Scripts_for_2D script2d_instance;

	private string cellID = string.Empty;

	private RaycastHit2D hit;

	private int takenIndex;

	private void Start()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			isAndroid = false;
		}
	}

	/// <summary>
	/// On Android only the first touch is read, and only in the frame it ends, so a tap acts on
	/// release. Elsewhere the left button acts on press. A zero-direction 2D raycast returns the
	/// collider under that screen point, if there is one.
	/// </summary>
	private void MyInput()
	{
		if (isAndroid)
		{
			if (Input.touchCount <= 0)
			{
				return;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
				if (hit.collider)
				{
					MainGameplayLogic(hit.collider.gameObject);
				}
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (hit.collider)
			{
				MainGameplayLogic(hit.collider.gameObject);
			}
		}
	}

	/// <summary>
	/// Dispatches on the tag "fiqur", "cells", "inv" or "table" and ignores any other tag. What
	/// each click does depends on the two selection flags.
	/// </summary>
	public void MainGameplayLogic(GameObject underCursor)
	{
		if (underCursor.tag == "fiqur")
		{
			// Read before any branch runs, so it holds the clicked piece's square. That value
			// becomes currentFiqurID if the piece ends up selected.
			cellID = underCursor.GetComponent<OnFiqurClick>().cellID;
			if (takenFromBoard_Bool && !takenFromInv_Bool)
			{
				if (currentFiqur == underCursor)
				{
					currentFiqur = null;
					currentFiqurID = string.Empty;
					takenFromBoard_Bool = false;
					selectionSquare.position = Vector3.back;
				}
				else if (currentFiqur.layer != underCursor.layer)
				{
					// A piece on a different layer from the selected one is captured: the selected
					// piece moves onto its square and the clicked piece is destroyed.
					moveSound.Play();
					TakeOpponentFigure(underCursor, cellID);
					StartCoroutine(script2d_instance.UndoSave(false, 0.1f));
				}
				else
				{
					// Same layer: the selection moves to the clicked piece.
					currentFiqur = underCursor;
					currentFiqurID = cellID;
					selectionSquare.localPosition = currentFiqur.transform.localPosition;
					takenFromBoard_Bool = true;
				}
			}
			else if (!takenFromBoard_Bool && !takenFromInv_Bool)
			{
				currentFiqur = underCursor;
				currentFiqurID = cellID;
				selectionSquare.localPosition = currentFiqur.transform.localPosition;
				takenFromBoard_Bool = true;
			}
			// This is a separate if, not an else. It matches only when an inventory slot was
			// selected, and it turns the click into a board selection of this piece.
			if (!takenFromBoard_Bool && takenFromInv_Bool)
			{
				selectionSquare.transform.position = underCursor.transform.position;
				currentInventory_Slot = null;
				currentFiqur = underCursor;
				currentFiqurID = cellID;
				takenFromInv_Bool = false;
				takenFromBoard_Bool = true;
			}
		}
		else if (underCursor.tag == "cells")
		{
			if (!takenFromInv_Bool && takenFromBoard_Bool)
			{
				if (currentFiqur)
				{
					// Moves to an empty cell with z forced to 0 and recomputes the piece's label.
					// History is written before currentFiqur is cleared because HistoryWrite reads
					// its name and currentFiqurID.
					moveSound.Play();
					Vector3 position = new Vector3(underCursor.transform.localPosition.x, underCursor.transform.localPosition.y, 0f);
					currentFiqur.transform.localPosition = position;
					selectionSquare.position = Vector3.back;
					currentFiqur.GetComponent<OnFiqurClick>().IdentifyCellID_2D();
					HistoryWrite(underCursor.transform, cellID, false);
					currentFiqur = null;
					currentFiqurID = string.Empty;
					takenFromBoard_Bool = false;
					StartCoroutine(script2d_instance.UndoSave(false, 0.1f));
				}
			}
			else if (takenFromInv_Bool && !takenFromBoard_Bool)
			{
				moveSound.Play();
				selectionSquare.position = Vector3.back;
				// Copies the selected slot object onto the cell under this transform. The tag
				// makes the copy a board piece, and resetting the name removes Unity's "(Clone)"
				// suffix so HistoryWrite's name lookups still match.
				GameObject newPiece = Object.Instantiate(currentInventory_Slot.gameObject, underCursor.transform.position, Quaternion.identity, transform);
				newPiece.tag = "fiqur";
				newPiece.name = currentInventory_Slot.name;
				currentFiqur = null;
				currentFiqurID = string.Empty;
				currentInventory_Slot = null;
				takenFromInv_Bool = false;
				StartCoroutine(script2d_instance.UndoSave(false, 0.1f));
			}
			else if (!takenFromInv_Bool && !takenFromBoard_Bool)
			{
				// Nothing is selected, so the clicked cell just blinks.
				StartCoroutine(CellFade(underCursor.transform.position));
			}
		}
		else if (underCursor.tag == "inv")
		{
			if (!takenFromBoard_Bool && !takenFromInv_Bool)
			{
				currentInventory_Slot = underCursor;
				selectionSquare.position = underCursor.transform.position;
				takenFromInv_Bool = true;
			}
			else if (takenFromInv_Bool && !takenFromBoard_Bool)
			{
				if (currentInventory_Slot != underCursor)
				{
					currentInventory_Slot = underCursor;
					selectionSquare.position = underCursor.transform.position;
					takenFromInv_Bool = true;
				}
				else
				{
					currentFiqur = null;
					selectionSquare.position = Vector3.back;
					currentInventory_Slot = null;
					takenFromInv_Bool = false;
				}
			}
			else if (!takenFromInv_Bool && takenFromBoard_Bool)
			{
				currentFiqur = null;
				currentFiqurID = string.Empty;
				takenFromBoard_Bool = false;
				selectionSquare.transform.position = underCursor.transform.position;
				currentInventory_Slot = underCursor;
				takenFromInv_Bool = true;
			}
		}
		else
		{
			// Clicking the table deletes a selected board piece or cancels an inventory selection.
			if (underCursor.tag != "table")
			{
				return;
			}
			if (takenFromBoard_Bool && !takenFromInv_Bool)
			{
				DeleteFiqur();
			}
			else if (takenFromInv_Bool)
			{
				currentFiqur = null;
				currentFiqurID = string.Empty;
				selectionSquare.position = Vector3.back;
				currentInventory_Slot = null;
				takenFromBoard_Bool = false;
				takenFromInv_Bool = false;
			}
		}
	}

	/// <summary>
	/// Appends one numbered line to movesList and, for a capture, raises a taken counter. Example:
	/// as the third move, a piece picked on E2 and dropped on a cell object named E4 appends "\n
	/// 3. &lt;localized name&gt;  E2 - E4".
	/// </summary>
	private void HistoryWrite(Transform underTouch, string underTouchID, bool taking)
	{
		string[] lineParts = new string[7]
		{
			movesList.text,
			"\n  ",
			null,
			null,
			null,
			null,
			null
		};
		lineParts[2] = (++historyMovesCounter).ToString();
		lineParts[3] = ". ";
		switch (currentFiqur.name)
		{
		case "shah_ag":
			lineParts[4] = langSwitcher.ag_shah;
			break;
		case "vezir_ag":
			lineParts[4] = langSwitcher.ag_vezir;
			break;
		case "top_ag":
			lineParts[4] = langSwitcher.ag_top;
			break;
		case "fil_ag":
			lineParts[4] = langSwitcher.ag_fil;
			break;
		case "at_ag":
			lineParts[4] = langSwitcher.ag_at;
			break;
		case "piyada_ag":
			lineParts[4] = langSwitcher.ag_piyada;
			break;
		case "shah_qara":
			lineParts[4] = langSwitcher.qara_shah;
			break;
		case "vezir_qara":
			lineParts[4] = langSwitcher.qara_vezir;
			break;
		case "top_qara":
			lineParts[4] = langSwitcher.qara_top;
			break;
		case "fil_qara":
			lineParts[4] = langSwitcher.qara_fil;
			break;
		case "at_qara":
			lineParts[4] = langSwitcher.qara_at;
			break;
		case "piyada_qara":
			lineParts[4] = langSwitcher.qara_piyada;
			break;
		default:
			// Names that have no localized entry are printed as they are.
			lineParts[4] = currentFiqur.name;
			break;
		}
		lineParts[5] = "  ";
		lineParts[6] = currentFiqurID;
		string line = string.Concat(lineParts);
		// A plain move prints the target cell object's name. A capture prints the taken piece's
		// cellID followed by a colon.
		if (!taking)
		{
			movesList.text = line + " - " + underTouch.name;
		}
		else
		{
			movesList.text = line + " - " + underTouchID + ":";
			switch (underTouch.name)
			{
			case "shah_ag":
				takenIndex = 10;
				break;
			case "vezir_ag":
				takenIndex = 4;
				break;
			case "top_ag":
				takenIndex = 3;
				break;
			case "fil_ag":
				takenIndex = 2;
				break;
			case "at_ag":
				takenIndex = 1;
				break;
			case "piyada_ag":
				takenIndex = 0;
				break;
			case "shah_qara":
				takenIndex = 10;
				break;
			case "vezir_qara":
				takenIndex = 9;
				break;
			case "top_qara":
				takenIndex = 8;
				break;
			case "fil_qara":
				takenIndex = 7;
				break;
			case "at_qara":
				takenIndex = 6;
				break;
			case "piyada_qara":
				takenIndex = 5;
				break;
			}
			// Kings map to 10 and return here, so kings have no taken counter.
			if (takenIndex == 10)
			{
				return;
			}
			takenCounterNumbers[takenIndex]++;
			counterTexts[takenIndex].text = takenCounterNumbers[takenIndex].ToString();
		}
	}

	public void TakeOpponentFigure(GameObject underCursor, string underTouchID)
	{
		// Logs the capture first, while currentFiqur is still set and the captured object's name
		// can be read. The mover then takes the captured piece's x and y with z set to 0.
		HistoryWrite(underCursor.transform, underTouchID, true);
		Vector3 position = new Vector3(underCursor.transform.localPosition.x, underCursor.transform.localPosition.y, 0f);
		currentFiqur.transform.localPosition = position;
		currentFiqur.GetComponent<OnFiqurClick>().IdentifyCellID_2D();
		Object.Destroy(underCursor);
		selectionSquare.position = Vector3.back;
		currentFiqur = null;
		takenFromBoard_Bool = false;
	}

	/// <summary>
	/// Shows fadeSquare on the cell twice, 0.15 s on and 0.15 s off, about 0.45 s in all.
	/// </summary>
	private IEnumerator CellFade(Vector3 UnderCursorPos)
	{
		fadeSquare.position = UnderCursorPos;
		yield return new WaitForSeconds(0.15f);
		fadeSquare.position = Vector3.back;
		yield return new WaitForSeconds(0.15f);
		fadeSquare.position = UnderCursorPos;
		yield return new WaitForSeconds(0.15f);
		fadeSquare.position = Vector3.back;
	}

	/// <summary>
	/// Acts only while a board piece is selected. Otherwise it shows a toast through the
	/// ToastMessageScript on script2d_instance.
	/// </summary>
	public void DeleteFiqur()
	{
		if (takenFromBoard_Bool && !takenFromInv_Bool)
		{
			moveSound.Play();
			selectionSquare.position = Vector3.back;
			Object.Destroy(currentFiqur);
			takenFromBoard_Bool = false;
			StartCoroutine(script2d_instance.UndoSave(false, 0.1f));
		}
		else
		{
			script2d_instance.GetComponent<ToastMessageScript>().ShowToastOnUiThread(langSwitcher.nothingToDelete);
		}
	}

	public void Undo()
	{
		// Drops any selection before the saved state is restored through script2d_instance.
		selectionSquare.position = Vector3.back;
		currentFiqur = null;
		currentInventory_Slot = null;
		takenFromBoard_Bool = false;
		takenFromInv_Bool = false;
		script2d_instance.UndoLoad(false, 0.1f);
	}

	/// <summary>
	/// When undoreset is true, Scripts_for_2D.undoCounter is also zeroed. Every object tagged
	/// "fiqur" in the scene is destroyed, then the selection and the move list are reset.
	/// </summary>
	public void ClearTable(bool undoreset)
	{
		if (undoreset)
		{
			Scripts_for_2D.undoCounter = 0;
		}
		GameObject[] piecesOnBoard = GameObject.FindGameObjectsWithTag("fiqur");
		foreach (GameObject piece in piecesOnBoard)
		{
			Object.Destroy(piece);
		}
		currentInventory_Slot = null;
		currentFiqur = null;
		currentFiqurID = string.Empty;
		takenFromBoard_Bool = false;
		takenFromInv_Bool = false;
		ResetMovesList();
	}

	public void ResetMovesList()
	{
		// Restores the heading text from langSwitcher, and zeroes the move number and every taken
		// counter along with its label.
		movesList.text = langSwitcher.movesList;
		historyMovesCounter = 0;
		for (int i = 0; i < takenCounterNumbers.Length; i++)
		{
			takenCounterNumbers[i] = 0;
			counterTexts[i].text = "0";
		}
	}

	/// <summary>
	/// Shows one inventory panel and hides the other, switching between ag and qara.
	/// </summary>
	public void SwitchInventoryColor()
	{
		if (!inventoryAglarBool)
		{
			qara_inventory.SetActive(false);
			ag_inventory.SetActive(true);
			inventoryAglarBool = true;
		}
		else
		{
			qara_inventory.SetActive(true);
			ag_inventory.SetActive(false);
			inventoryAglarBool = false;
		}
	}

	private void Update()
	{
		// Input is polled once per frame.
		MyInput();
	}
}
