/*
 * Looks up Monster_Truck_4 and all tyres4-tagged objects once in Start, overwriting any Inspector
 * values. It then spins the tyres each frame unless the truck sits in a narrow x band.
 */
using UnityEngine;

public class MonsterTruckFour : MonoBehaviour {
    public GameObject[] carstyres;
    public GameObject Truck;
    public int speed=1000;
    private void Start()
    {
        Truck = GameObject.Find("Monster_Truck_4");
        carstyres =GameObject.FindGameObjectsWithTag("tyres4");

    }
    private void Update()
    {
        
        // The tyres pause only for x strictly between 19.6 and 19.8.
        if (Truck.transform.position.x <= 19.6)
        {
            for (int j = 0; j < carstyres.Length; j++)
            {
                carstyres[j].transform.Rotate(speed * Time.deltaTime, 0, 0);
            }
        }
       
        if (Truck.transform.position.x >= 19.8)
        {
            for (int j = 0; j < carstyres.Length; j++)
            {
                carstyres[j].transform.Rotate(speed * Time.deltaTime, 0, 0);
            }
        }
    }
}
