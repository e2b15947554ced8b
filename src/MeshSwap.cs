using UnityEngine;

public class MeshSwap : MonoBehaviour
{
    public Mesh myMesh;
    public GameObject objMesh;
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
            // Instantiate makes a separate copy, so each press creates another mesh instead of
            // sharing objMesh's.
            Mesh newMesh = Object.Instantiate(myMesh) as Mesh;

            GetComponent<MeshFilter>().sharedMesh = newMesh;
        }
    }
}
