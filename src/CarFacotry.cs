using UnityEngine;

public class CarFacotry
{
	/// <summary>The car model's object: a blank placeholder named after the model (no art).</summary>
	public static GameObject CreateViewCar(string alias, Vector3 position, Quaternion rotation)
	{
		GameObject car = new GameObject(alias);
		car.transform.localPosition = position;
		return car;
	}
}
