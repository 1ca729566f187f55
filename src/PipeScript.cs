using UnityEngine;

public class PipeScript : MonoBehaviour
{
    public float moveSpeed = 5f;
    public float deadZone = -45f;
    public LogicScript logic;
    public GameObject topPipe;
    public GameObject bottomPipe;
    // Start is called before the first frame update
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.left * moveSpeed * Time.deltaTime;

        // Pipes past x = -45 are off screen and removed.
        if (transform.position.x < deadZone) {
            Debug.Log("Pipe Destroyed");
            Destroy(gameObject);
        }
        // Pipes remove themselves once a run ends, so a restart starts with none.
        if (logic.isgameOver == true) {
            Destroy(gameObject);
        }
    }
}
