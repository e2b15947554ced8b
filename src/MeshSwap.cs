using UnityEngine;

public class MeshSwap : MonoBehaviour
{
    public Mesh myMesh;
    public GameObject objMesh;
    // The copy the last press made; the next press destroys it.
    Mesh newMesh;
    // Start is called before the first frame update
    void Start()
    {
        // The source mesh is read once, at start.
        myMesh = objMesh.GetComponent<MeshFilter>().sharedMesh;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.V))
        {
            // Instantiate makes a separate copy instead of sharing objMesh's, and the previous
            // press's copy is destroyed so copies do not pile up.
            Destroy(newMesh);
            newMesh = Object.Instantiate(myMesh);

            GetComponent<MeshFilter>().sharedMesh = newMesh;
        }
    }
}
