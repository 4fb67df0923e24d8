/*
 * Turns a touch on this block into a BlockClick on its HomeObject, and finds the ground cell in
 * front of the block. Update casts a camera ray through the first touch as it begins, and only the
 * block that is hit forwards the click: to FigureControl in the Game scene, to
 * LevelBuildFigureControl in the LevelBuilder scene, and to nothing in any other scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FigureBlockControl : MonoBehaviour
{
    public GameObject HomeObject;
    private Touch _touch;
    private Camera camera;

    void Start()
    {
        // Looked up by object name, so the camera object must be named exactly Main Camera when
        // this component starts.
        camera = GameObject.Find("Main Camera").GetComponent<Camera>();      
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            _touch = Input.GetTouch(0);
            if (_touch.phase == TouchPhase.Began)
            {
                Ray ray = camera.ScreenPointToRay(_touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.gameObject == transform.gameObject)
                    {
                        if (SceneManager.GetActiveScene().name == "Game")
                        {
                            HomeObject.GetComponent<FigureControl>().BlockClick();
                        }
                        if (SceneManager.GetActiveScene().name == "LevelBuilder")
                        {
                            HomeObject.GetComponent<LevelBuildFigureControl>().BlockClick();

                        }

                    }
                }
            }
        }
    }

    public Vector2? GetCoords()
    {
        int mask = LayerMask.GetMask("GreyBlock");
        Vector3 fwd=transform.TransformDirection(Vector3.forward);

        // Looks up to 3000 units along the block's forward axis and hits only GreyBlock-layer
        // colliders; a miss, or coords without a value, gives null.
        if (Physics.Raycast(transform.position, fwd, out RaycastHit hit, 3000, mask))
        {
            Vector2? TempCoords = hit.collider.gameObject.GetComponent<GroundBlockControl>().coords;
            if (TempCoords.HasValue) 
            {
                return TempCoords.Value;
            }
        }
        return null;
    }
}
