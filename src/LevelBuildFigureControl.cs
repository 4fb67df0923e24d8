/*
 * Lets the player drag a figure from the panel onto a grid and records which grid cells it fills.
 * A panel tap calls CreateCopy, which leaves a copy in the panel and puts this figure under touch
 * control. Update then moves it with the first touch, and when the touch ends SetFigureToField
 * either snaps it and marks its cells with 1 in the fill matrix or destroys it. BlockClick and
 * UnsetFigureFromField set those cells back to 0. The matrix is the array held by LevelBuildField,
 * so these writes are what the level saver reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelBuildFigureControl : MonoBehaviour {
	private enum FigurePosition {OnBoard, OnHomePosition, OnMouseControl, OnHomeRun};
	private FigurePosition currentPosition = FigurePosition.OnHomePosition;

	public GameObject Ground;
	public GameObject Figure;


	public static bool FigureTaken
	{
		get
		{
			return figureTaken;
		}
	}
	/// <summary>
	/// Static, so all figures share one flag, and the Start of any instance resets it to false.
	/// </summary>
	private static bool figureTaken = false;

	private Touch _touch;

	public GameObject GameFieldContainer;
	public GameObject FigureContainer;
	public GameObject FiguresOnField;

	private Camera camera;

	private Vector3 FigureCenter;

	public Vector3 HomePosition;
	public Vector3 HomeScale;

	/// <summary>
	/// Holds a reference to LevelBuildField's array, not a copy, so setting cells here changes the
	/// field's own matrix.
	/// </summary>
	private int[,] GameFieldFillMatrix;

	LevelBuilderFiguresSound FiguresSound;
	private bool figureSorted;

	void Start()
	{
		figureTaken = false;
		FiguresSound = GameObject.Find("FiguresSound").GetComponent<LevelBuilderFiguresSound>();
		this.GameFieldContainer = GameObject.Find ("GameFieldContainer");
		InitFigure ();

	}

	public void InitFigure()
	{
		camera = GameObject.Find("Main Camera").GetComponent<Camera>();
		this.GameFieldFillMatrix = GameObject.Find ("GameField").GetComponent<LevelBuildField> ().GameFieldFillMatrix;
		this.HomePosition = this.Figure.transform.localPosition;
		this.HomeScale = this.Figure.transform.localScale;
		this.FigureCenter = CalcCenterByChields ();
	}


	/// <summary>
	/// Takes the largest local x and y among the blocks, starting from 0 so negative positions
	/// never count, adds -6 to y and halves both. Blocks at x 0, 1, 2 and y 0, 1 give (1, -2.5, 0).
	/// Update subtracts this from the touch point.
	/// </summary>
	public Vector3 CalcCenterByChields()
	{
		float xCoordends = 0;
		float yCoordends = 0;

		foreach (Transform child in Figure.transform) 
		{
			if (xCoordends < child.transform.localPosition.x)
			{
				xCoordends = child.transform.localPosition.x;
			}
			if (yCoordends < child.transform.localPosition.y)
			{
				yCoordends = child.transform.localPosition.y;
			}
		}
		yCoordends += -6;

		return new Vector3 (xCoordends/2, yCoordends/2, 0);
	}

	public void CreateCopy()
	{
		// A figure already on the board is lifted instead of copied; lifting sets the state to
		// OnMouseControl, so the copy block below is skipped.
		if (currentPosition == FigurePosition.OnBoard) 
		{
			// UnsetFigureFromFieldToNewPosition plays the remove sound.
			this.UnsetFigureFromFieldToNewPosition ();
		}
		if (this.currentPosition == FigurePosition.OnHomePosition) 
		{
			FiguresSound.PlayHoldSound ();
			// The copy takes this figure's place in the panel container and gets this name, so it
			// carries no "(Clone)" suffix. This object is detached and becomes the dragged one,
			// with its collider off so panel raycasts pass through it.
			GameObject FigureCopy = Instantiate (this.gameObject, this.transform.position, this.transform.rotation);
			FigureCopy.name = this.gameObject.name;
			FigureCopy.transform.parent = this.FigureContainer.transform;
			this.transform.parent = null;
			this.transform.localScale = new Vector3 (1f, 1f, 1f);
			this.GetComponent<Collider> ().enabled = false;
			Ground.SetActive (false);
			this.Figure.transform.localScale = new Vector3 (1f, 1f, 1f);
			// The Figure child takes the same name; LevelBuildSaveLevel writes these names into
			// the save file.
			this.Figure.transform.name = FigureCopy.name;
			this.currentPosition = FigurePosition.OnMouseControl;
			figureTaken = true;
		}
		
	}

	public void BlockClick()
	{
		this.UnsetFigureFromFieldToNewPosition ();
	}

	public List<Vector2?> GetFigureCoords()
	{
		List<Vector2?> CoordsList = new List<Vector2?>();

		foreach (Transform child in Figure.transform) 
		{
			CoordsList.Add(child.GetComponent<FigureBlockControl>().GetCoords());
		} 
		return CoordsList;
	}

	public void Align()
	{
		FiguresSound.PlayPlaceSound ();
		Figure.transform.parent = GameFieldContainer.transform;
		// Rounds in GameFieldContainer's local space, so the figure lands on whole-unit x and y,
		// with z at -3.
		Figure.transform.localPosition = new Vector3 (Mathf.Round (Figure.transform.localPosition.x), Mathf.Round (Figure.transform.localPosition.y), -3f);
	}

	/// <summary>
	/// Fails if any block has no coords or sits on a cell that is not 0; the matrix is fetched
	/// again for each block.
	/// </summary>
	public bool CheckPosition()
	{
		foreach (Transform child in Figure.transform) 
		{
			if (child.GetComponent<FigureBlockControl> ().GetCoords () == null) 
			{
				return false;
			}

			int xIndex = Mathf.RoundToInt (child.GetComponent<FigureBlockControl> ().GetCoords ().Value.x);
			int yIndex = Mathf.RoundToInt (child.GetComponent<FigureBlockControl> ().GetCoords ().Value.y);

			this.GameFieldFillMatrix = GameObject.Find ("GameField").GetComponent<LevelBuildField> ().GameFieldFillMatrix;

			if (GameFieldFillMatrix [xIndex, yIndex] != 0) 
			{
				Debug.Log (GameFieldFillMatrix [xIndex, yIndex]);
				Debug.Log ("OtherFigureDetected");
				return false;
			}
		} 
		return true;
	}

	public void SetFigureToField()
	{
		if (CheckPosition ()) 
		{
			// Coords are read after Align has snapped the figure, so the marked cells follow the
			// rounded position.
			Align ();
			this.currentPosition = FigurePosition.OnBoard;
			foreach (Transform child in Figure.transform) {
				this.GameFieldFillMatrix [Mathf.RoundToInt (child.GetComponent<FigureBlockControl> ().GetCoords ().Value.x), Mathf.RoundToInt (child.GetComponent<FigureBlockControl> ().GetCoords ().Value.y)] = 1;
			}
			// Setting the parent keeps the snapped world position; the children of FiguresOnField
			// are what the saver counts.
			Figure.transform.parent = FiguresOnField.transform;
		} 
		else 
		{
			FiguresSound.PlayWrongPlaceSound ();
			this.currentPosition = FigurePosition.OnHomePosition;
			// On a bad drop the dragged figure is destroyed, and the copy made by CreateCopy stays
			// in the panel.
			StartCoroutine (this.DestroyFigure ());
		}
		figureTaken = false;
	}

	public void UnsetFigureFromField()
	{
		foreach (Transform child in Figure.transform) 
		{

			this.GameFieldFillMatrix [Mathf.RoundToInt (child.GetComponent<FigureBlockControl> ().GetCoords ().Value.x), Mathf.RoundToInt (child.GetComponent<FigureBlockControl> ().GetCoords ().Value.y)] = 0;
		}
		currentPosition = FigurePosition.OnHomeRun;
		StartCoroutine (this.DestroyFigure ());
		figureTaken = false;
	}

	/// <summary>
	/// Frees the cells but keeps the figure under touch control without destroying it, so Update
	/// drags it again.
	/// </summary>
	public void UnsetFigureFromFieldToNewPosition()
	{
		FiguresSound.PlayRemoveSound ();
		foreach (Transform child in Figure.transform) 
		{

			this.GameFieldFillMatrix [Mathf.RoundToInt (child.GetComponent<FigureBlockControl> ().GetCoords ().Value.x), Mathf.RoundToInt (child.GetComponent<FigureBlockControl> ().GetCoords ().Value.y)] = 0;
		}
		currentPosition = FigurePosition.OnMouseControl;
		figureTaken = true;
	}

	void Update () 
	{
		if (Input.touchCount > 0)
		{
			// With no finger down, the last touch is kept, so its phase stays as it was last read.
			this._touch = Input.GetTouch (0);
		}

		if (this.currentPosition == FigurePosition.OnMouseControl) 
		{
			if (!figureSorted) 
			{
				// figureSorted makes this run once per drag; order 1 draws the dragged blocks
				// above order 0.
				ChangeBlocksSortingLayer (1);
			}

			Figure.transform.position = new Vector3 (
				this.camera.ScreenToWorldPoint (this._touch.position).x,
				this.camera.ScreenToWorldPoint (this._touch.position).y,
				this.transform.position.z) - FigureCenter;

			if (this._touch.phase == TouchPhase.Ended) 
			{
				SetFigureToField ();
				ChangeBlocksSortingLayer (0);
			}
		}
	}

	IEnumerator DestroyFigure() 
	{
		Destroy (this.Figure.transform.gameObject);
		yield return null;
	}

	void ChangeBlocksSortingLayer(int index) 
	{
		foreach (Transform child in Figure.transform)
		{
			child.GetComponentInChildren<SpriteRenderer> ().sortingOrder = index;
		}
		figureSorted = (index > 0);
	}

}
