/*
 * Records the mouse position on press and, on release, classifies the drag as a swipe direction
 * shown in the TextMesh.
 */
using UnityEngine;

public class TouchTest : MonoBehaviour {
	private enum SwipeDirections {Up, Down, Left, Right, Tap ,None};
	
	public TextMesh output;
	[Range(0.0f, 1.0f)]
	public float SwapSensetivity;
	
	private Vector3 StartPosition;
	private Vector3 EndPosition;


	
	void Update ()
	{
					
		if (Input.GetMouseButtonDown(0))
		{
		
			StartPosition = Input.mousePosition;

		
		}

        if (Input.GetMouseButtonUp(0))
        {
           
            EndPosition = Input.mousePosition;
			output.text = GetSwipeDirection(StartPosition, EndPosition).ToString();

		}
		
		
	}
	
	SwipeDirections GetSwipeDirection(Vector3 Start, Vector3 End)
	{
		SwipeDirections Return = SwipeDirections.None;
		
		Vector3 Diapason = End - Start;
		
		// Non-strict sign tests let a move exactly along one axis match a quadrant too.
		if((Diapason.x >= 0)&(Diapason.y >= 0))
		{
			// Upper-right quadrant: the larger of x and y wins, and a tie such as (5,5) counts as
			// Up.
			if((Diapason.x - Diapason.y) > 0)
			{
				Return = SwipeDirections.Right;
			}
			
			if((Diapason.x - Diapason.y) <= 0)
			{
				Return = SwipeDirections.Up;
			}
			
		}
		
		if((Diapason.x <= 0)&(Diapason.y >= 0))
		{
			// Upper-left: x + y > 0 means |y| > |x|, so (-3,5) gives Up and (-5,3) gives Left.
			if((Diapason.x + Diapason.y) > 0)
			{
				Return = SwipeDirections.Up;
			}
			
			if((Diapason.x + Diapason.y) <= 0)
			{
				Return = SwipeDirections.Left;
			}
			
		}
		
		if((Diapason.x <= 0)&(Diapason.y <= 0))
		{
			if((Diapason.x - Diapason.y) > 0)
			{
				Return = SwipeDirections.Down;
			}
			
			if((Diapason.x - Diapason.y) <= 0)
			{
				Return = SwipeDirections.Left;
			}
		}
		
		if((Diapason.x >= 0)&(Diapason.y <= 0))
		{
			if((Diapason.x + Diapason.y) > 0)
			{
				Return = SwipeDirections.Right;
			}
			
			if((Diapason.x + Diapason.y) <= 0)
			{
				Return = SwipeDirections.Down;
			}
		}
		
		// (0,0) matches all four quadrant blocks and would end as Down from the last one, so it is
		// reset here.
		if((Diapason.x == 0)&(Diapason.y == 0))
		{
			Return = SwipeDirections.None;
		}
		
		// The threshold is SwapSensetivity in centimetres, since dpi/2.54 is pixels per
		// centimetre: at 254 dpi and 0.5, any move under 50 pixels is None.
		if (Vector3.Distance(Start, End) < (Screen.dpi/2.54f)*SwapSensetivity)
		{
			Return = SwipeDirections.None;
		}


		return Return;

	}
}
