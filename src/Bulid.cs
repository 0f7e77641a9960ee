using UnityEngine;

public class Bulid : MonoBehaviour
{
    public GameObject cube;
    Vector3 worldPosition;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // On a miss within 1000 units, the previous hit point is kept, so the object stays where
        // it was.
        if (Physics.Raycast(ray, out hit, 1000))
            worldPosition = hit.point;

        this.gameObject.transform.position = worldPosition;
    }
}
