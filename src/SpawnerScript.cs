/*
 * Spawns a pipe at Start and then again each time more than spawninv seconds have built up. Each
 * pipe takes the spawner's x, z and rotation and a random y within heightOffset of the spawner's
 * y.
 */
using UnityEngine;

public class SpawnerScript : MonoBehaviour
{
    public GameObject pipe;
    public float spawninv;
    public float heightOffset = 10f;
    private float lastspawn;

    // Start is called before the first frame update
    void Start()
    {
        lastspawn = 0;
        spawnPipe();
    }

    // Update is called once per frame
    void Update()
    {
        lastspawn += Time.deltaTime;
        if (lastspawn > spawninv)
        {
            spawnPipe();
            // Resetting to zero drops whatever time went past spawninv, so the actual gaps run
            // slightly longer than spawninv.
            lastspawn = 0;
        }
    }

    void spawnPipe()
    {
        float lowest = transform.position.y - heightOffset;
        float highest = transform.position.y + heightOffset;
        // With the spawner at y 0 and heightOffset 10, pipes appear between y -10 and y 10.
        float randomHeight = Random.Range(lowest, highest);
        Instantiate(pipe, new Vector3(transform.position.x, randomHeight, transform.position.z), transform.rotation);
    }
}
