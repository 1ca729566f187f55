/*
 * Spawns pipe copies on a timer while the logic reports a game in progress, placing each one 20
 * units to the right at a random height within heightOffset of the spawner. With spawnRate 2, the
 * timer adds up frame time, and a pipe appears once the timer reaches 2 seconds, after which it
 * restarts at zero.
 */
using UnityEngine;

public class PipeSpawnScript : MonoBehaviour
{
    public GameObject pipe;
    public float spawnRate = 2f;
    private float timer;
    public float heightOffset = 0.5f;
    public LogicScript logic;
    private Vector3 originalPosition;
    private Quaternion originalRotation;
    // Start is called before the first frame update
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if (logic.isGame) {
            if (timer < spawnRate) {
                timer += Time.deltaTime;
            } else {
                spawnPipe();
                timer = 0;
            }
        }
    }

    void spawnPipe() {
        float lowestPoint = transform.position.y - heightOffset;
        float highestPoint = transform.position.y + heightOffset;

        Instantiate(pipe, new Vector3(transform.position.x + 20, UnityEngine.Random.Range(lowestPoint, highestPoint), 0), transform.rotation);
    }
}
