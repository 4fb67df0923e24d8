/*
 * Lets the player pick up a figure by touch, drag it over the field, then drop it either onto free
 * cells or back to its home slot. A touch that begins on this object's collider calls BlockClick,
 * which lifts the figure from its home or the board, then Update makes it follow the finger until
 * the touch ends. SetFigureToField checks the target cells against the shared fill matrix and
 * marks them, or starts the animated return home. The static figureTaken flag and currentPosition
 * decide which of these steps may run at a given moment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FigureControl : MonoBehaviour
{
    public GameObject Ground;
    public GameObject Figure;
    public GameObject FiguresOnField;
    public GameObject FiguresSound;

    private bool figureSorted = false;

    private Vector3 FigureCenter;
    private Camera camera;
    private Touch _touch;

    public Vector3 HomePosition;
    public Vector3 HomeScale;

    private int[,] GameFieldFillMatrix;

    /// <summary>
    /// Moves from OnHomePosition to OnMouseControl when taken, to OnBoard or OnHomeRun when
    /// dropped, and from OnHomeRun back to OnHomePosition at the end of the return animation.
    /// </summary>
    private FigurePosition currentPosition = FigurePosition.OnHomePosition;

    void Start()
    {
        InitFigure();
        FiguresOnField = GameObject.Find("FiguresOnField");
        FiguresSound = GameObject.Find("FiguresSound");
        figureTaken = false;
    }


    public void InitFigure()
    {
        camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        // Arrays are reference types, so this takes the field component's own matrix, and marks
        // made here change that component's grid.
        if (Application.loadedLevelName == "Game") GameFieldFillMatrix = GameObject.Find("GameField").GetComponent<GameFieldControl>().GameFieldFillMatrix;
        if (Application.loadedLevelName == "LevelBuilder") GameFieldFillMatrix = GameObject.Find("GameField").GetComponent<LevelBuildField>().GameFieldFillMatrix;
        // The figure's local position and scale at start become the target that BackToHomePosition
        // later moves it back to.
        HomePosition = Figure.transform.localPosition;
        HomeScale = Figure.transform.localScale;
        FigureCenter = CalcCenterByChields();
    }

    /// <summary>
    /// Takes the largest child x and y, lowers y by 6, then halves both; children reaching x 2 and
    /// y 7 give a result of (1, 0.5, 0).
    /// </summary>
    public Vector3 CalcCenterByChields()
    {
        //вычисляем центр фигуры
        float xMax = 0;
        float yMax = 0;

        foreach (Transform o in Figure.transform)
        {
            if (xMax < o.transform.localPosition.x) xMax = o.transform.localPosition.x;
            if (yMax < o.transform.localPosition.y) yMax = o.transform.localPosition.y;
        }

        yMax -= 6;

        return new Vector3(xMax / 2, yMax / 2,0);
    }

    public void BlockClick()
    {
        // figureTaken is static, so while any one figure is held no other figure can be picked up.
        if (!figureTaken)
        {
            if (currentPosition == FigurePosition.OnBoard)
            {
                // A figure lifted from the board frees its cells and heads home rather than going
                // to the finger.
                UnsetFigureFromField();
            }

            if (currentPosition == FigurePosition.OnHomePosition)
            {
                Figure.transform.parent = null;
                Figure.transform.localScale = new Vector3(1, 1, 1);
                currentPosition = FigurePosition.OnMouseControl;
                figureTaken = true;
                FiguresSound.GetComponent<FiguresSound>().PlayHoldSound();
            }
        }
    }

    public List<Vector2?> GetFigureCoords()
    {
        List<Vector2?> list = new List<Vector2?>();

        foreach (Transform o in Figure.transform)
        {
            list.Add(o.GetComponent<FigureBlockControl>().GetCoords());
        }

        return list;
    }

    public void Align()
    {
        Vector3 pos = Figure.transform.position;
        // Rounding x and y snaps the blocks onto whole grid cells before their coordinates are
        // read.
        pos = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), -3);
        Figure.transform.position = pos; 
        Debug.Log("Figure pos after align = " + Figure.transform.position);
    }

    public bool CheckPosition()
    {
        // возвращает тру если фигуру можно положить на поле. 
      
        foreach (Transform o in Figure.transform)
        {
            // A block with no coordinates makes the whole figure rejected.
            Vector2? b = o.GetComponent<FigureBlockControl>().GetCoords();
            if (!b.HasValue) return false;

            int x = Mathf.RoundToInt(b.Value.x);
            int y = Mathf.RoundToInt(b.Value.y);
            if (GameFieldFillMatrix[x, y] != 0)
            {
                Debug.Log("OtherFigureDetected");
                return false;
            }
        }
        return true;
    }

    // сетит объект на поле.
    // Вызывается при выходе из MouseControl
    public void SetFigureToField()
    {
        if (CheckPosition())
        {
            Align();

            currentPosition = FigurePosition.OnBoard;
            // Parenting under FiguresOnField before the sound lets PlayPlaceSound count this
            // figure among those on the board.
            Figure.transform.parent = FiguresOnField.transform;

            foreach (Transform o in Figure.transform)
            {
                Vector2? b = o.GetComponent<FigureBlockControl>().GetCoords();
                GameFieldFillMatrix[Mathf.RoundToInt(b.Value.x), Mathf.RoundToInt(b.Value.y)] = 1;
            }
            FiguresSound.GetComponent<FiguresSound>().PlayPlaceSound();
            GameObject.Find("GameField").GetComponent<GameFieldControl>().CheckLevelComplete();
        }
        else
        {
            FiguresSound.GetComponent<FiguresSound>().PlayWrongPlaceSound();
            currentPosition = FigurePosition.OnHomeRun;
            Figure.transform.parent = this.transform;
            StartCoroutine(BackToHomePosition());
        }
        figureTaken = false;
    }

    public void UnsetFigureFromField()
    {
        foreach (Transform o in Figure.transform)
        {
            GameFieldFillMatrix[Mathf.RoundToInt(o.GetComponent<FigureBlockControl>().GetCoords().Value.x),
                    Mathf.RoundToInt(o.GetComponent<FigureBlockControl>().GetCoords().Value.y)] = 0;
        }
        Figure.transform.parent = this.transform;
        FiguresSound.GetComponent<FiguresSound>().PlayRemoveSound();
        currentPosition = FigurePosition.OnHomeRun;
        StartCoroutine(BackToHomePosition());
    }

    void Update()
    {
        // The first touch is stored, and it keeps its last value in frames that have no touch.
        if (Input.touchCount > 0) _touch = Input.GetTouch(0);

        if (currentPosition == FigurePosition.OnMouseControl)
        {
            // figureSorted stops the sorting order from being set again on every frame of the
            // drag.
            if (!figureSorted) ChangeBlocksSortingLayer(1);

            if (_touch.phase == TouchPhase.Ended)
            {
                SetFigureToField();
                ChangeBlocksSortingLayer(0);
            }
            else 
            Figure.transform.position = new Vector3(camera.ScreenToWorldPoint(_touch.position).x,
                                                    camera.ScreenToWorldPoint(_touch.position).y,
                                                    transform.position.z-0.5f) - FigureCenter;
        }

        // CheckColiderClick runs on every frame, whatever the current state.
        CheckColiderClick();
    }

    void ChangeBlocksSortingLayer(int index)
    {
        foreach (Transform child in Figure.transform)
        {
            child.GetComponentInChildren<SpriteRenderer>().sortingOrder = index;
        }
        figureSorted = index > 0;
    }

    void CheckColiderClick()
    {
        // определяем факт клика по collider-у фигуры
        if (_touch.phase == TouchPhase.Began)
        {
            Ray ray = camera.ScreenPointToRay(_touch.position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject == transform.gameObject)
                {
                    BlockClick();
                    // The collider stays off until BackToHomePosition ends, so the figure can't be
                    // clicked again while it is held or on its way home.
                    this.gameObject.GetComponent<Collider>().enabled = false;
                }
            }
        }
    }

    IEnumerator BackToHomePosition()
    {
        figureTaken = false;
        bool Move = true;
        while (Move)
        {
            // Each frame moves the position and the scale by at most 1 unit toward their home
            // values.
            Figure.transform.localPosition = Vector3.MoveTowards(Figure.transform.localPosition, HomePosition, 1.0f);
            Figure.transform.localScale = Vector3.MoveTowards(Figure.transform.localScale, HomeScale, 1.0f);
            // The loop ends only once the position, the scale and the parent all match home.
            if (Figure.transform.localPosition == HomePosition & 
                Figure.transform.parent == this.transform &
                Figure.transform.localScale == HomeScale)
            {
                Move = false;
                currentPosition = FigurePosition.OnHomePosition;
                this.gameObject.GetComponent<Collider>().enabled = true;
            }
            yield return null;
        }
    }

    private static bool figureTaken = false;
    enum FigurePosition { OnBoard, OnHomePosition, OnMouseControl, OnHomeRun }
}
