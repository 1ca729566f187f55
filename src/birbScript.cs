/*
 * Flaps the bird upward on Space while it is alive. The game ends on any collision or when the
 * bird leaves the vertical band from -9.3 to 8.3. The sprite tilts with the bird's falling speed.
 * Start records the starting pose so that reset can restore it when LogicScript ends the game.
 */
using UnityEngine;

public class birbScript : MonoBehaviour
{
    public Rigidbody2D myRigidBody;
    public float flapStrength;
    public LogicScript logic;
    public bool isAlive;
    private Vector3 originalPosition;
    private Quaternion originalRotation;
    public float maxUp;
    public float maxDown;
    // Start is called before the first frame update
    void Start()
    {   
        originalPosition = transform.position;
        originalRotation = transform.rotation;
        maxUp = 0.3f;
        maxDown = -0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && isAlive) {
            myRigidBody.velocity = Vector2.up * flapStrength;

            transform.rotation = new Quaternion(0, 0, 0.03f, 1);
            transform.rotation = new Quaternion(0, 0, 0.12f, 1);
            transform.rotation = new Quaternion(0, 0, 0.18f, 1);
            transform.rotation = new Quaternion(0, 0, 0.24f, 1);
            transform.rotation = new Quaternion(0, 0, 0.3f, 1);
        }
        if (transform.position.y > 8.3 || transform.position.y < -9.3) {
            isAlive = false;
            logic.gameOver();
        }
        if (myRigidBody.velocity.y < 0) {
            Debug.Log(transform.rotation[0]);
            // go down
            if (myRigidBody.velocity.y / 16 >= maxDown && myRigidBody.velocity.y / 16 < 0f) {
                // The falling speed divided by 16 becomes the tilt: a velocity of -4 gives -0.25,
                // which is applied because it lies between maxDown (-0.5) and 0, while -10 gives
                // -0.625 and leaves the previous tilt in place.
                transform.rotation = new Quaternion(0, 0, myRigidBody.velocity.y / 16, 1);
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D other) {
        isAlive = false;
        logic.gameOver();
    }

    public void reset() {
        transform.position = originalPosition;
        transform.rotation = originalRotation;
    }
}
