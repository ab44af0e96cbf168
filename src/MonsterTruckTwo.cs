/*
 * Caches Monster_Truck_2 and the tyres2-tagged objects in Start and spins the tyres each frame,
 * except while the truck's x lies between 17.1 and 17.5. The object and the tag must exist when
 * Start runs.
 */
using UnityEngine;

public class MonsterTruckTwo : MonoBehaviour {
    public GameObject[] carstyres;
    public GameObject Truck;
    public int speed=1000;
    private void Start()
    {
        Truck = GameObject.Find("Monster_Truck_2");
        carstyres =GameObject.FindGameObjectsWithTag("tyres2");

    }
    private void Update()
    {
        
        // The bounds themselves are included, so at x 17.1 the tyres still spin, while at 17.3
        // they do not.
        if (Truck.transform.position.x <= 17.1)
        {
            for (int j = 0; j < carstyres.Length; j++)
            {
                // Scaled by deltaTime, so the speed does not depend on frame rate: speed degrees
                // per second.
                carstyres[j].transform.Rotate(speed * Time.deltaTime, 0, 0);
            }
        }
       
        if (Truck.transform.position.x >= 17.5)
        {
            for (int j = 0; j < carstyres.Length; j++)
            {
                carstyres[j].transform.Rotate(speed * Time.deltaTime, 0, 0);
            }
        }
    }
}
