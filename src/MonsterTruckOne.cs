/*
 * Finds Monster_Truck_1 by name and the tyres1-tagged objects by tag once. Each frame it then
 * turns every tyre about its local x axis unless the truck's x lies in a gap.
 */
using UnityEngine;

public class MonsterTruckOne : MonoBehaviour {
    public GameObject[] carstyres;
    public GameObject Truck;
    public int speed=1000;
    private void Start()
    {
        Truck = GameObject.Find("Monster_Truck_1");
     carstyres =GameObject.FindGameObjectsWithTag("tyres1");

    }
    private void Update()
    {
        
        // Both tests spin the tyres the same way, so at x 15.3 neither holds and the wheels stand
        // still, while at 15.1 or 15.5 they turn.
        if (Truck.transform.position.x <= 15.1)
        {
            for (int j = 0; j < carstyres.Length; j++)
            {
                // speed degrees per second; the default 1000 is about 16.7 degrees a frame at 60 fps.
                carstyres[j].transform.Rotate(speed * Time.deltaTime, 0, 0);
            }
        }
       
        if (Truck.transform.position.x >= 15.5)
        {
            for (int j = 0; j < carstyres.Length; j++)
            {
                carstyres[j].transform.Rotate(speed * Time.deltaTime, 0, 0);
            }
        }
    }
}
