using UnityEngine;

/// <summary>
/// Cargo mission: counts the balls still carried, shows them, and points the arrow at the parking
/// spot.
/// </summary>
public class LuguageManager : MonoBehaviour
{
    public Transform parkingpos;
    public RectTransform arrow;
    public Collisiondetecter[] detecter;
    public int totalballs;
    public UnityEngine.UI.Text tennisballs;


    // Use this for initialization
    void Start()
    {
        foreach (var targets in detecter)
        {
            // Each detector raises collisionEvent when it loses a ball, and that takes one off the
            // count.
            targets.collisionEvent += DropBall;


        }


    }

    // Update is called once per frame
    void Update()
    {
        if (!Constants.Isgameover)
        {
            ArrowPointer();

            // Once the count reaches 0 the mission fails. This check runs every frame until
            // Constants.Isgameover is set.
            if (totalballs == 0)
            {
                GameObject.Find("Main Camera").GetComponent<GameManger>().GameOverMessage(false, totalballs);
            }

            // The maximum shown is fixed, so totalballs should start at 3.
            tennisballs.text = totalballs + " / 3";
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        // Reaching parking before game over wins the mission with the balls still held.
        if (collider.gameObject.tag == "Parking" && !Constants.Isgameover)
        {
            GameObject.Find("Main Camera").GetComponent<GameManger>().GameOverMessage(true, totalballs);
        }
    }

    void ArrowPointer()
    {
        // The parking spot is taken in the car's own space, so the arrow turns with the car.
        Vector3 v = transform.InverseTransformPoint(parkingpos.position);

        // the atan2 is computed from x and z, because we're working in a top-down perspective
        float angle = Mathf.Atan2(v.x, v.z) * Mathf.Rad2Deg;
        // in a perspective projection the y axis will be flipped
        arrow.localEulerAngles = new Vector3(0, 0, -angle);




    }

    void DropBall()
    {
        totalballs--;
    }

}
