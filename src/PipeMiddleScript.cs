using UnityEngine;

public class PipeMiddleScript : MonoBehaviour
{
    public LogicScript logic;
    // Start is called before the first frame update
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        // Only objects on layer 3 score; each entry into the gap adds one point.
        if (collision.gameObject.layer == 3) { // bird layer
            logic.addScore(1);
        }
    }
}
