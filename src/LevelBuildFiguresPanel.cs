/*
 * Scrolls the figure panel sideways and passes taps on it to a figure. TapSwapDetect reads the
 * first touch each frame and marks it a tap while it is stationary or a swap once it moves. A
 * touch that begins on the panel's own collider puts the panel in MouseMove. In that state a swap
 * drags the panel between two limits, and a tap calls CreateCopy on the figure under the finger,
 * once per touch. An ended touch stops the panel and clears the input type.
 */
using UnityEngine;

public class LevelBuildFiguresPanel : MonoBehaviour {
	private enum MouseInputType {Tap, Swap, Zero};
	private enum FigurePanelState {Stoped, MouseMove};

	private FigurePanelState State;
	private MouseInputType MouseInput;

	public Camera camera;

	private Vector3 FirstMousePosition;
	private Vector3 CurrentMousePosition;
	private Vector3 FirstPanelPosition;

	public Vector3 LeftPanelPosition;
	public Vector3 RightPanelPosition;

	// Use this for initialization
	void Start () {
	
	}

	private Touch _touch;
	private bool cloned = false;
	private bool CountTime;
	private bool Detect;

	private float StartTime;
	private float DeltaTime;
	private float DetectTime;

	private Vector3 StartMousePosition;
	private Vector3 DetectMousePosition;

	// Update is called once per frame
	void Update () 
	{
		TapSwapDetect ();

		if (_touch.phase == TouchPhase.Began && State != FigurePanelState.MouseMove) 
		{
			Ray ray = this.camera.ScreenPointToRay (_touch.position);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit))
			{
				if (hit.collider.gameObject == transform.gameObject)
				{
					State = FigurePanelState.MouseMove;
					FirstMousePosition = this.camera.ScreenToWorldPoint (_touch.position);
					FirstPanelPosition = this.transform.position;
				}
			}
		}
		//--------------DETECT ENDING TOUCH -----------------------------------
		if (_touch.phase == TouchPhase.Ended) 
		{
			State = FigurePanelState.Stoped;
			this.MouseInput = MouseInputType.Zero;
			// Resetting cloned lets the next tap pick up another figure; it runs on every ended
			// touch, as a copy already leaves the panel stopped.
			cloned = false;
		}

		if (State == FigurePanelState.MouseMove) 
		{
			Debug.Log ("Mouse move");
			CurrentMousePosition = new Vector3 (this.camera.ScreenToWorldPoint (_touch.position).x, this.transform.position.y, this.transform.position.z);

			if (this.MouseInput == MouseInputType.Swap) 
			{
				//------SWAP-------
				if (this.transform.position.x <= LeftPanelPosition.x & this.transform.position.x >= RightPanelPosition.x) 
				{
					this.transform.position = new Vector3 (FirstPanelPosition.x + (CurrentMousePosition.x - FirstMousePosition.x), this.transform.position.y, this.transform.position.z);
				}
				if (this.transform.position.x >= LeftPanelPosition.x) 
				{
					this.transform.position = LeftPanelPosition;
				}
				if (this.transform.position.x <= RightPanelPosition.x) 
				{
					this.transform.position = RightPanelPosition;
				}
			}
			else if (this.MouseInput == MouseInputType.Tap && !cloned)
				//------------CREATE COPY-------------------
			{
				cloned = true;
				Debug.Log("Clone figure");
				// The panel's collider is switched off for this raycast so the ray can hit a
				// figure's collider instead, then switched back on.
				this.GetComponent<Collider> ().enabled = false;
				Ray ray = this.camera.ScreenPointToRay (_touch.position);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) 
				{
					hit.collider.transform.GetComponent<LevelBuildFigureControl> ().CreateCopy ();
				}
				this.GetComponent<Collider> ().enabled = true;
				MouseInput = MouseInputType.Zero;
				State = FigurePanelState.Stoped;
			}
		}
	}

	private void TapSwapDetect ()
	{
		if (Input.touchCount > 0)
		{
			this._touch = Input.GetTouch (0);
			StartMousePosition = this._touch.position;
			StartTime = Time.time;
			CountTime = true;
		}
		// Phase checks use the kept touch even with no finger down; Began and Ended leave
		// MouseInput unchanged.
		if (this._touch.phase == TouchPhase.Stationary) 
		{
			this.MouseInput = MouseInputType.Tap;
		} 
		else if (this._touch.phase == TouchPhase.Moved) 
		{
			this.MouseInput = MouseInputType.Swap;
		}
	}
}
