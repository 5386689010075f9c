using UnityEngine;

public class OrbitBehaviour : MonoBehaviour {
    public float speed;
    public Transform target;
    public Vector3 distance;
    public bool rotate, flow;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // speed is degrees per frame around the target's z axis. Both modes need target set.
        if(rotate)
            transform.RotateAround(target.position, new Vector3(0, 0, 1), speed);
        // Keeps a fixed offset, e.g. target at (5,0,0) with distance (1,0,0) gives (4,0,0).
        if (flow)
            transform.position = target.position - distance;
	}
}
