using UnityEngine;

public class EnemyCharacterController : MonoBehaviour
{
    public GameObject gunItem;
    public Transform gunObj;
    GameObject gunInst;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DropGun()
    {
        if (gunObj)
        {
            gunObj.gameObject.SetActive(false);
            gunInst = Instantiate(gunItem, gunObj.position, gunObj.rotation);
        }
    }
}
