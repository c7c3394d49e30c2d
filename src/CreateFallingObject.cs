using UnityEngine;

public class CreateFallingObject : MonoBehaviour
{
    public float minCreateTime = 2f;                    //the minimum time to wait before the next create
    public float maxCreateTime = 2f;                    //the maximum time to wait before the next create
    public bool alwaysCreate = true;
    public float distance = 28;

    public float minInitialImpulseX;
    public float maxInitialImpulseX;

    public float minInitialImpulseY;
    public float maxInitialImpulseY;


    private Rigidbody2D myRigidbody;                    //the spawned object to be giveninitial impulse
    private ObjectPooler myPooler;                      //the object that stores the object to be created
    private Camera cam;                                 //the reference to the camera
    private float biggerScreenSize;

    private bool isCreating = true;

    void Start()
    {
        myPooler = GetComponent<ObjectPooler>();
		cam = Camera.main;
        // The repeat interval is drawn once here, not per spawn; e.g. a range of 2–4 might fix it
        // at 3.1 s.
        InvokeRepeating("CreateMyFallingObject", minCreateTime, Random.Range(minCreateTime, maxCreateTime));
        biggerScreenSize = Screen.width * 1.5f;
    }


    private void CreateMyFallingObject()
    {
        // With alwaysCreate off, a spawner to the right of the converted point skips this tick.
        if (!alwaysCreate) {
            Vector3 screenPosition = cam.ScreenToWorldPoint(new Vector3(transform.position.x + biggerScreenSize, 0, distance));

            if (transform.position.x > screenPosition.x)
            {
                return;
            }
        }
        
        isCreating = true;
        GameObject objectToSpawn = myPooler.GetPooledObject();          //get the object to be created from the pooler

		if (objectToSpawn == null)                   						// If all spawned objects are active return as there will be no new objects to create from the pooler script
			return;

        myRigidbody = objectToSpawn.GetComponent<Rigidbody2D>();        //get its rigidbody component

        // Position and rotation are reset before activation so pooled objects don't reappear where
        // they were.
        objectToSpawn.transform.position = transform.position;          //get the spawn positions
        objectToSpawn.transform.rotation = Quaternion.identity;         //and the spawn rotations

        objectToSpawn.SetActive(true);                                  // set the created object to active

        // The impulse is skipped when both maxima are zero, even if the minima are not.
        if (myRigidbody && (maxInitialImpulseX != 0 || maxInitialImpulseY != 0))                                         // if the object has been found
        {
            myRigidbody.AddForce(new Vector2(Random.Range(minInitialImpulseX, maxInitialImpulseX), Random.Range(minInitialImpulseY, maxInitialImpulseY)));     // give it an initial impulse
        }
    }

    public void EndCreating()
    {
        CancelInvoke("CreateMyFallingObject");
        isCreating = false;
    }

    /// <summary>
    /// Spawning pauses off-screen and resumes when visible again, with a freshly drawn interval.
    /// </summary>
    void OnBecameInvisible()
    {
        EndCreating();
    }

    void OnBecameVisible()
    {
        // The isCreating guard prevents a second InvokeRepeating from stacking on one already
        // running.
        if (!isCreating) {
            InvokeRepeating("CreateMyFallingObject", minCreateTime, Random.Range(minCreateTime, maxCreateTime));
        }
    }
}
