using UnityEngine;

public class chopperMove : MonoBehaviour
{

    public GameObject MoveTowards;

    public float moveSpeed;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float step = moveSpeed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, MoveTowards.transform.position, step);
    }
}
