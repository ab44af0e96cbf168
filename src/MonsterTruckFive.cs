/*
 * Spins every object tagged tyres5 about its local x axis each frame while the object named
 * Monster_Truck_5 is outside a small x band. Both are looked up once in Start, so they must exist
 * then.
 */
using UnityEngine;

public class MonsterTruckFive : MonoBehaviour {
    public GameObject[] carstyres;
    public GameObject Truck;
    public int speed=1000;
    private void Start()
    {
        Truck = GameObject.Find("Monster_Truck_5");
        carstyres =GameObject.FindGameObjectsWithTag("tyres5");

    }
    private void Update()
    {
        
        // Both branches do the same thing, so the tyres stop only for x strictly between 19.3 and
        // 19.5, e.g. at 19.4.
        if (Truck.transform.position.x <= 19.3)
        {
            for (int j = 0; j < carstyres.Length; j++)
            {
                // Turns speed degrees per second.
                carstyres[j].transform.Rotate(speed * Time.deltaTime, 0, 0);
            }
        }
       
        if (Truck.transform.position.x >= 19.5)
        {
            for (int j = 0; j < carstyres.Length; j++)
            {
                carstyres[j].transform.Rotate(speed * Time.deltaTime, 0, 0);
            }
        }
    }
}
