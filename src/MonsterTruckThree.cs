/*
 * Turns every tyres3-tagged object about local x each frame while Monster_Truck_3, found by name
 * in Start, is outside a stopping band. Start replaces any Inspector assignment.
 */
using UnityEngine;

public class MonsterTruckThree : MonoBehaviour {
    public GameObject[] carstyres;
    public GameObject Truck;
    public int speed=1000;
    private void Start()
    {
        Truck = GameObject.Find("Monster_Truck_3");
        carstyres =GameObject.FindGameObjectsWithTag("tyres3");

    }
    private void Update()
    {
        
        // The gap runs from 18.3 to 18.5, both ends excluded; e.g. x 18.4 stops the tyres.
        if (Truck.transform.position.x <= 18.3)
        {
            for (int j = 0; j < carstyres.Length; j++)
            {
                carstyres[j].transform.Rotate(speed * Time.deltaTime, 0, 0);
            }
        }
       
        if (Truck.transform.position.x >= 18.5)
        {
            for (int j = 0; j < carstyres.Length; j++)
            {
                carstyres[j].transform.Rotate(speed * Time.deltaTime, 0, 0);
            }
        }
    }
}
