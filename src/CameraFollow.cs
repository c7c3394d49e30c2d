/*
 * Makes the camera trail the player each physics step. An axis moves only when the player is more
 * than its margin away, easing part of the gap per step, and the result is clamped to the min/max
 * bounds. When drunk is set, a coroutine started in Start keeps nudging the vertical offset up and
 * down.
 */
using UnityEngine;
using System.Collections;

public class CameraFollow : MonoBehaviour {

    public Vector2 maxXAndY;
    public Vector2 minXAndY;

    public float yOffset = 2.5f;
    public bool drunk;

    private Transform player;

    public float xMargin = 1f;
    public float yMargin = 1f;
    public float xSmooth = 1f;
    public float ySmooth = 4f;
    
    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void Start()
    {
        if (drunk) {
            StartCoroutine("SetYOffset");
        }
    }

    bool CheckXMargin()
    {
        return Mathf.Abs(transform.position.x - player.position.x) > xMargin;
    }

    bool CheckYMargin()
    {
        return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
    }

    void FixedUpdate()
    {
        TrackPlayer();
    }

    void TrackPlayer()
    {
        float targetX = transform.position.x;
        float targetY = transform.position.y;

        if (CheckXMargin())
        {
            targetX = Mathf.Lerp(transform.position.x, player.position.x, xSmooth * Time.deltaTime);
        }

        if (CheckYMargin())
        {
            // Aims yOffset above the player, so the player sits below the view centre.
            targetY = Mathf.Lerp(transform.position.y, player.position.y + yOffset, ySmooth * Time.deltaTime);
        }

        targetX = Mathf.Clamp(targetX, minXAndY.x, maxXAndY.x);
        targetY = Mathf.Clamp(targetY, minXAndY.y, maxXAndY.y);

        transform.position = new Vector3(targetX, targetY, transform.position.z);
    }

    IEnumerator SetYOffset()
    {
        while (true)
        {
            yOffset += 0.2f;
            yield return new WaitForSeconds(3.5f);
            yOffset -= 0.2f;
            // An endless 7-second cycle: with the default 2.5, the offset alternates between 2.7
            // and 2.5 every 3.5 seconds.
            yield return new WaitForSeconds(3.5f);
        }
    }
}
