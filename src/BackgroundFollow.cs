/*
 * Moves the background toward the player each physics step, like a lagging camera. Each axis moves
 * only when the player is more than its margin away, and vertical moves happen only while the
 * player is grounded. The result is clamped to the min/max bounds.
 */
using UnityEngine;

public class BackgroundFollow : MonoBehaviour {

    public Vector2 maxXAndY;
    public Vector2 minXAndY;

    public float plusYOffset;
    public float yOffset;
    public float yOffsetStep = 10;


    private Transform player;

    public float xMargin = 1f;
    public float yMargin = 1f;
    public float xSmooth = 1f;
    public float ySmooth = 4f;

    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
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

        // The offset shrinks as the player climbs; e.g. player y 20, yOffsetStep 10 and
        // plusYOffset 1 give yOffset -3, so the target y is 17.
        yOffset = -(player.transform.position.y / yOffsetStep + plusYOffset);

        if (CheckXMargin())
        {
            // Closes only a fraction xSmooth * deltaTime of the gap per step, which gives the
            // easing.
            targetX = Mathf.Lerp(transform.position.x, player.position.x, xSmooth * Time.deltaTime);
        }

        if (CheckYMargin())
        {
            if (player.GetComponent<PlayerController>().grounded)
            {
                targetY = Mathf.Lerp(transform.position.y, player.position.y + yOffset, ySmooth * Time.deltaTime);
            }
        }

        targetX = Mathf.Clamp(targetX, minXAndY.x, maxXAndY.x);
        targetY = Mathf.Clamp(targetY, minXAndY.y, maxXAndY.y);

        transform.position = new Vector3(targetX, targetY, transform.position.z);
    }
}
