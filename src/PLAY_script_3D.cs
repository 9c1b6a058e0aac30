/*
 * Drives the 3D board with the same selection logic as the 2D script: each frame a tap or click
 * becomes a physics ray, and MainGameplayLogic acts on the hit object's tag using the board and
 * inventory selection flags. Pieces move by world position, and their labels come from
 * IdentifyCellID_3D. Each completed action writes the move list and starts the undo save on
 * script3d_instance. Pieces placed from the inventory whose name contains "at" are turned by
 * FlipHorses according to the shared flipped flag.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PLAY_script_3D : MonoBehaviour
{
	public AudioSource moveSound;

	public static GameObject currentFiqur;

	public static string currentFiqurID;

	public bool takenFromBoard_Bool;

	public bool takenFromInv_Bool;

	/// <summary>
	/// Static flag that FlipHorses reads to decide which way a placed piece faces.
	/// </summary>
	public static bool flipped;

	[HideInInspector]
	public GameObject currentInventory_Slot;

	public Color32 invSelectColor;

	public Transform selectionSquare;

	public Transform fadeSquare;

	public Scripts_for_3D script3d_instance;

	private string cellID = string.Empty;

	private RaycastHit hit;

	private Ray ray;

	private bool isAndroid = true;

	public Text movesList;

	[HideInInspector]
	public int historyMovesCounter;

	public Text[] counterTexts;

	/// <summary>
	/// Indexed by takenIndex: 0–4 for ag pieces and 5–9 for qara pieces. Both arrays need at least
	/// ten entries, and counterTexts must be at least as long.
	/// </summary>
	public int[] takenCounterNumbers;

	private int takenIndex;

	private void Start()
	{
		hit = default(RaycastHit);
		if (Application.platform != RuntimePlatform.Android)
		{
			isAndroid = false;
		}
	}

	/// <summary>
	/// Rays reach at most 10 units, and only a hit collider is passed on. Android acts when the
	/// first touch ends; other platforms act on the mouse press.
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
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				if (Physics.Raycast(ray, out hit, 10f))
				{
					MainGameplayLogic(hit.collider.gameObject);
				}
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 10f))
			{
				MainGameplayLogic(hit.collider.gameObject);
			}
		}
	}

	/// <summary>
	/// Uses the same tag dispatch as the 2D script, and ignores anything not tagged "fiqur",
	/// "cells", "inv" or "table".
	/// </summary>
	private void MainGameplayLogic(GameObject underCursor)
	{
		if (underCursor.tag == "fiqur")
		{
			cellID = underCursor.GetComponent<OnFiqurClick>().cellID;
			if (takenFromBoard_Bool && !takenFromInv_Bool)
			{
				if (currentFiqur == underCursor)
				{
					selectionSquare.position = Vector3.back;
					currentFiqur = null;
					currentFiqurID = string.Empty;
					takenFromBoard_Bool = false;
				}
				else if (currentFiqur.layer != underCursor.layer)
				{
					// A piece on a different layer from the selected one is captured, and the undo
					// state is saved afterwards.
					moveSound.Play();
					TakeOpponentFigure(underCursor, cellID);
					StartCoroutine(script3d_instance.UndoSave(false, 0.1f));
				}
				else
				{
					currentFiqur = underCursor;
					currentFiqurID = cellID;
					selectionSquare.localPosition = currentFiqur.transform.localPosition;
					takenFromBoard_Bool = true;
				}
			}
			else if (!takenFromBoard_Bool && !takenFromInv_Bool)
			{
				selectionSquare.transform.position = underCursor.transform.position;
				currentFiqur = underCursor;
				currentFiqurID = cellID;
				takenFromBoard_Bool = true;
			}
			// This is a separate if. It turns an inventory selection into a board selection of the
			// clicked piece.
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
					// Moves the piece to the cell's world position and recomputes its label.
					// History is written before currentFiqur and currentFiqurID are cleared,
					// because HistoryWrite reads both.
					moveSound.Play();
					currentFiqur.transform.position = underCursor.transform.position;
					selectionSquare.transform.position = Vector3.back;
					currentFiqur.GetComponent<OnFiqurClick>().IdentifyCellID_3D();
					HistoryWrite(underCursor.transform, cellID, false);
					currentFiqur = null;
					currentFiqurID = string.Empty;
					takenFromBoard_Bool = false;
					StartCoroutine(script3d_instance.UndoSave(false, 0.1f));
				}
			}
			else if (takenFromInv_Bool && !takenFromBoard_Bool)
			{
				moveSound.Play();
				selectionSquare.transform.position = Vector3.back;
				// Copies the slot object under this transform and retags it as a board piece. The
				// copied name removes Unity's "(Clone)" suffix so the name checks below and in
				// HistoryWrite still match.
				GameObject newPiece = Object.Instantiate(currentInventory_Slot.gameObject, underCursor.transform.position, Quaternion.identity, transform);
				newPiece.tag = "fiqur";
				newPiece.name = currentInventory_Slot.name;
				if (newPiece.name.Contains("at"))
				{
					FlipHorses(newPiece.transform);
				}
				currentFiqur = null;
				currentFiqurID = string.Empty;
				currentInventory_Slot = null;
				takenFromInv_Bool = false;
				StartCoroutine(script3d_instance.UndoSave(false, 0.1f));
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
				selectionSquare.transform.position = underCursor.transform.position;
				currentInventory_Slot = underCursor;
				takenFromInv_Bool = true;
			}
			else if (takenFromInv_Bool && !takenFromBoard_Bool)
			{
				if (currentInventory_Slot != underCursor)
				{
					selectionSquare.transform.position = underCursor.transform.position;
					currentInventory_Slot = underCursor;
					takenFromInv_Bool = true;
				}
				else
				{
					selectionSquare.transform.position = Vector3.back;
					currentFiqur = null;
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
				selectionSquare.transform.position = Vector3.back;
				currentFiqur = null;
				currentFiqurID = string.Empty;
				currentInventory_Slot = null;
				takenFromBoard_Bool = false;
				takenFromInv_Bool = false;
			}
		}
	}

	/// <summary>
	/// Hides the selection and logs the capture while both pieces still exist. It then moves the
	/// selected piece to the taken piece's position and destroys the taken piece.
	/// </summary>
	public void TakeOpponentFigure(GameObject underCursor, string underTouchID)
	{
		selectionSquare.transform.position = Vector3.back;
		HistoryWrite(underCursor.transform, underTouchID, true);
		currentFiqur.transform.position = underCursor.transform.position;
		currentFiqur.GetComponent<OnFiqurClick>().IdentifyCellID_3D();
		Object.Destroy(underCursor);
		currentFiqur = null;
		takenFromBoard_Bool = false;
	}

	public void Undo()
	{
		selectionSquare.position = Vector3.back;
		currentFiqur = null;
		currentInventory_Slot = null;
		takenFromBoard_Bool = false;
		takenFromInv_Bool = false;
		// Drops any selection before the saved state is restored through script3d_instance.
		script3d_instance.UndoLoad(false, 0.1f);
	}

	public void ClearTable(bool undoreset)
	{
		// When undoreset is true, Scripts_for_3D.undoCounter is also zeroed. Every object tagged
		// "fiqur" in the scene is destroyed.
		if (undoreset)
		{
			Scripts_for_3D.undoCounter = 0;
		}
		GameObject[] piecesOnBoard = GameObject.FindGameObjectsWithTag("fiqur");
		foreach (GameObject piece in piecesOnBoard)
		{
			Object.Destroy(piece);
		}
		selectionSquare.position = Vector3.back;
		currentInventory_Slot = null;
		currentFiqur = null;
		currentFiqurID = string.Empty;
		takenFromBoard_Bool = false;
		takenFromInv_Bool = false;
		ResetMovesList();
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
	/// Builds the same line format as the 2D history. It appends the previous text, a newline, the
	/// move number, the localized piece name and the origin label. It ends with the target cell's
	/// name or, for a capture, the taken piece's label and a colon.
	/// </summary>
	private void HistoryWrite(Transform underTouch, string underCursorID, bool taking)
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
			lineParts[4] = currentFiqur.name;
			break;
		}
		lineParts[5] = "  ";
		lineParts[6] = currentFiqurID;
		string line = string.Concat(lineParts);
		if (!taking)
		{
			movesList.text = line + " - " + underTouch.name;
		}
		else
		{
			movesList.text = line + " - " + underCursorID + ":";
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
			// Kings map to 10 and return here without being counted.
			if (takenIndex == 10)
			{
				return;
			}
			takenCounterNumbers[takenIndex]++;
			counterTexts[takenIndex].text = takenCounterNumbers[takenIndex].ToString();
		}
	}

	public void ResetMovesList()
	{
		// Restores the heading text and zeroes the move number and every taken counter.
		movesList.text = langSwitcher.movesList;
		historyMovesCounter = 0;
		for (int i = 0; i < takenCounterNumbers.Length; i++)
		{
			takenCounterNumbers[i] = 0;
			counterTexts[i].text = "0";
		}
	}

	/// <summary>
	/// Sets an absolute rotation, so repeated calls do not add up. With flipped false, layer 8
	/// faces yaw 0 and other layers yaw 180; with flipped true the two are swapped.
	/// </summary>
	public void FlipHorses(Transform horse)
	{
		if (!flipped)
		{
			if (horse.gameObject.layer == 8)
			{
				horse.eulerAngles = new Vector3(0f, 0f, 0f);
			}
			else
			{
				horse.eulerAngles = new Vector3(0f, 180f, 0f);
			}
		}
		else if (horse.gameObject.layer == 8)
		{
			horse.eulerAngles = new Vector3(0f, 180f, 0f);
		}
		else
		{
			horse.eulerAngles = new Vector3(0f, 0f, 0f);
		}
	}

	public void DeleteFiqur()
	{
		// Acts only while a board piece is selected. Otherwise it shows a toast through the
		// ToastMessageScript on script3d_instance.
		if (takenFromBoard_Bool && !takenFromInv_Bool)
		{
			moveSound.Play();
			selectionSquare.transform.position = Vector3.back;
			Object.Destroy(currentFiqur);
			takenFromBoard_Bool = false;
			StartCoroutine(script3d_instance.UndoSave(false, 0.1f));
		}
		else
		{
			script3d_instance.GetComponent<ToastMessageScript>().ShowToastOnUiThread(langSwitcher.nothingToDelete);
		}
	}

	private void Update()
	{
		// Input is polled once per frame.
		MyInput();
	}
}
