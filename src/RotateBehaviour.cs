using UnityEngine;

public class RotateBehaviour : MonoBehaviour {

    int left;
    public float speed;
	// Use this for initialization
	void Start () {
        // Gives -1 or 0 because 1 is excluded. 0 becomes 1.
        left = Random.Range(-1, 1);
        if (left == 0)
            left = 1;
    }
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(0, 0, left  * speed * Time.deltaTime);
	}
}
