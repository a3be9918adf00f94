/*
 * Records a mouse or touch drag over colliders as a trail of spawned marker objects. It can then
 * smooth that trail into a curve, draw it with a LineRenderer and move this object along it with
 * iTween. Update raycasts from the pointer each frame and sends begin, move and end events to the
 * touch handlers. AddSplinePoint stores each point, spawns a marker and appends the marker's
 * position to PointsList, which doMovement reads. The drag counter is reset in OnTouchBegin, so a
 * drag must begin before any points are added.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityScript.Lang;
using System;


[System.Serializable]
public class PathMaker : MonoBehaviour
{
    private bool dragging = false;
    private bool moving = false;
    private int countDrag = 0;
    private int countMove = 0;
    private Vector3 mousePosition;
    private Vector3 mousePoint = Vector3.zero;
    private Vector3 pointCurrent = Vector3.zero;
    private Vector3 pointStore;
    private UnityScript.Lang.Array posStoreX = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array posStoreY = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array posStoreZ = new UnityScript.Lang.Array();
    private float posYFac = 0f;
    /// <summary>
    /// Holds the spawned markers by drag index; OnTouchMove stops adding at 100 points, which
    /// matches this capacity.
    /// </summary>
    private GameObject[] arrayPathMarker = new GameObject[100];

    
    /// <summary>
    /// Marker positions in drag order; doMovement overwrites the first entry before smoothing.
    /// </summary>
    public List<Vector3> PointsList = new List<Vector3>();
    
    public Vector3[] points;    
    public Vector3[] pointsForCurve;
    public Transform[] trans;
    public LineRenderer lineRenderer;
    public Color c1 = Color.yellow;
    public Color c2 = Color.red;
    

    public GameObject objectPathMarker;
    public void Start ()
    {
        dragging = false;
        // Needs pointsForCurve to hold at least five entries and trans at least three; entries 1
        // and 2 keep whatever values they already had.
        pointsForCurve[0] = trans[0].position;
        pointsForCurve[3] = trans[1].position;
        pointsForCurve[4] = trans[2].position;
        // Zero vertices hide the line until doMovement draws a path.
        lineRenderer.SetVertexCount(0);
    }

    public Vector3[] getPoints(){
    

        return points;
    } 

    public void Update()
    {
        RaycastHit hit;
        // Input is forwarded only while the pointer ray hits a collider, and the handlers receive
        // the world hit point, not the screen position.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            mousePoint = hit.point;
            if (Application.isEditor)
            {
                if (Input.GetMouseButtonDown(0)){


                    OnTouchBegin(mousePoint);
                }
                    
                else if( Input.GetMouseButton(0))
                {
                    
                    OnTouchMove(mousePoint);
                }

                else if(Input.GetMouseButtonUp(0))
                {
                    
                    OnTouchEnd(mousePoint);
                }
                    
            }
            else
            {
                // Outside the editor only the first touch is read, and phases other than Began,
                // Moved and Ended send nothing.
                if (Input.touchCount > 0)
                {
                    TouchPhase touchPhase = Input.GetTouch(0).phase;
                    if(touchPhase == TouchPhase.Began)
                    {

                        OnTouchBegin(mousePoint);
                    }

                    else if(touchPhase == TouchPhase.Moved)
                    {

                        OnTouchMove(mousePoint);
                    }

                    else if(touchPhase == TouchPhase.Ended)
                    {

                        OnTouchEnd(mousePoint);
                    }
                }
            }
        }
    }








    
    //draggind and drawing


public void OnTouchBegin(Vector3 pointCurrent) 
    {
        print("Begin");
        countDrag = 0;
        posStoreX.Clear();
        posStoreY.Clear();
        posStoreZ.Clear();
        posYFac = 0;

        AddSplinePoint(pointCurrent);

        dragging = true;
        moving = false;
    }

    public void OnTouchMove(Vector3 pointCurrent)
    {
        // Once 100 points exist, or if no drag began, the drag ends here and moving is set
        // instead.
        if (dragging && countDrag < 100) {
            print("countDrag "+countDrag);
            AddSplinePoint (pointCurrent);
        }

        else {
            dragging = false;
            moving = true;
        }
    }

    public void OnTouchEnd(Vector3 pointCurrent)
    {
        dragging = false;
        moving = true;
        PointsList.Clear();
        




        posYFac = 0;

        if(arrayPathMarker.Length > 0)
        {
            // Walks every slot of the marker array, not only the slots filled in this drag.
            for (int i = 0; i < arrayPathMarker.Length; i++)
            {
                try
                {
                    Destroy(arrayPathMarker[i]);
                }
                catch(Exception exception)
                {
                    Debug.LogError(exception.ToString());
                }
            }
        }        
    }

    public void AddSplinePoint(Vector3 pointStore)
    {
        
                posStoreX[countDrag] = pointStore.x;
                // Height comes from posYFac rather than the hit point and rises 0.5 per point, so
                // the first marker sits at y 0.5 and the tenth at y 5.0.
                posYFac+=0.5f;
                posStoreY[countDrag] = posYFac;
                posStoreZ[countDrag] = pointStore.z;
                
                arrayPathMarker[countDrag] = (GameObject)Instantiate(objectPathMarker, new Vector3(pointStore.x, posYFac, pointStore.z),transform.rotation);
                PointsList.Add(arrayPathMarker[countDrag].transform.position);

                
            countDrag +=1;

    }

    public void doMovement(float timeFac)
    {
  
        // Makes the smoothed path start where this object is now.
        PointsList[0] = this.transform.position;
        int i = 0;

         
        points = CurveConroller.MakeSmoothCurve(PointsList.ToArray(), 2);
        
        lineRenderer.SetColors(c1,c2);
        lineRenderer.SetWidth(0.5f,0.5f);
        // The vertex count must be set before SetPosition fills indices 0 to points.Length minus
        // one.
        lineRenderer.SetVertexCount(points.Length);
        foreach(Vector3 pos in points)
        {
            lineRenderer.SetPosition(i, pos);
            i++;
        }
        points[0] = this.gameObject.transform.position;
        // Moves along the points in one second at constant speed; RemoveTrail runs 1.5 seconds
        // after this call, so the line is cleared after the move time has passed.
        iTween.MoveTo(gameObject, iTween.Hash("path",points ,"time", 1, "easetype", iTween.EaseType.linear));
            for (int j = 0; j < arrayPathMarker.Length; j++)
            {
                try
                {
                    Destroy(arrayPathMarker[j]);
                }
                catch(Exception exception)
                {
                    Debug.LogError(exception.ToString());
                }
     
            // countMove grows once per marker slot, and moving turns false once it reaches the
            // number of stored x values.
            countMove+=1;
            
                if(countMove >=posStoreX.length)
                    moving = false;
            }

		if(Input.GetKeyDown("r"))
		{
			print("posStoreX "+posStoreX+" : posStoreZ "+posStoreZ);
		}

		Invoke("RemoveTrail", 1.5f);
    }

    public void FixedUpdate()
    {
        if(moving == false)
        {
            // Resets the move counter while no move is in progress.
            countMove = 0;
        }
    }    



public void RemoveTrail()
{
	lineRenderer.SetVertexCount(0);	
}
}
