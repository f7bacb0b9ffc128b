using System.Collections.Generic;
using UnityEngine;

public class CarManager {
    public static CarManager Instance;
    public List<Car> carList = new List<Car>();
    public Car currentCar;

    public CarManager(GameObject[] prefabs) {
        Instance = this;
        // One car per prefab, with the prefab's index as its id; car 0 starts as current.
        for (int i = 0; i < prefabs.Length; i++) {
            carList.Add(new Car(i));
        }
        currentCar = carList[0];
    }

    public Car GetNextCar() {
        currentCar = carList[(currentCar.id + 1) % carList.Count];
        return currentCar;
    }

    public Car GetPreCar() {
        currentCar = carList[(currentCar.id + carList.Count - 1) % carList.Count];
        return currentCar;
    }
}
