/*
 * Keeps a fixed pool of obstacle instances parked at bufferPlace and places them on track pieces
 * as TrackManager reports them. Awake subscribes to the add and remove events, then fills the pool
 * and hooks each obstacle's ObstacleHited so a hit obstacle goes back to the pool. Each added
 * track gets at most one obstacle per lane with world points, at a random point, while free
 * obstacles remain; removing a track parks and deactivates its obstacles.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstacleSpawner : MonoBehaviour {

	public GameObject obstacle;
    public Vector3 bufferPlace = new Vector3(0, 0, -1000);



    private List<Obstacle> buffer;
    public int bufferSize = 20;

    void Awake()
    {
        // TrackManager.Instance must already exist when this Awake runs.
        TrackManager.Instance.eventTrackAdd += HandleEventTrackAdd;
        TrackManager.Instance.eventTrackRemove += HandleEventTrackRemove;

        InstantiateObstacles();
    }


    void DisableObstacle(GameObject go)
    {
        foreach (Obstacle o in buffer)
        {
            if(o.obstacleObject == go)
            {
                o.Track = null;
                // A hit obstacle is moved back to bufferPlace and freed, but stays active.
                o.SetPosition(bufferPlace);
            }
        }
    }
    void InstantiateObstacles()
    {
        buffer = new List<Obstacle>(bufferSize);
        for (int i = 0; i < bufferSize; i++)
        {
            GameObject obstacleObject = (GameObject)(Instantiate(obstacle, bufferPlace, Quaternion.Euler(0,180,0)));
            obstacleObject.GetComponent<FractureAnim>().ObstacleHited += DisableObstacle;
            buffer.Add(new Obstacle(obstacleObject));
        }
    }


    void HandleEventTrackAdd(TrackElement track)
    {
        foreach (TrackLane lane in track.trackLane)
        {
            if (lane.worldPoints != null)
            {
                // The int overload of Random.Range excludes the maximum, so index is 0 to Count
                // minus 1; worldPoints must hold at least one point.
                int index = Random.Range(0, lane.worldPoints.Count);
                foreach (Obstacle o in buffer)
                {
                
                    // A null Track marks a free slot; when none is free the lane gets no obstacle.
                    if (o.Track == null)
                    {
                        o.Track = track;
                        o.SetPosition(lane.worldPoints[index]);
                        o.obstacleObject.SetActive(true);
                        break;
                    }
                }
            }
        }
    }


    void HandleEventTrackRemove(TrackElement track)
    {
        foreach (Obstacle o in buffer)
        {
            if (o.Track == track)
            {
                o.Track = null;
                o.SetPosition(bufferPlace);
                o.obstacleObject.SetActive(false);
            }
        }
    }

    private class Obstacle
    {
        public GameObject obstacleObject;


        public Obstacle(GameObject obstacle)
        {
            obstacleObject = obstacle;
        }

        private TrackElement _track;

        public TrackElement Track
        {
            get { return _track; }
            set { _track = value; }
        }

        public void SetPosition(Vector3 position)
        {
            obstacleObject.transform.position = position;
        }
    }
}
