/*
 * On the player's car in MainGame: puts the car chosen in the garage on the road (its model shown,
 * the others hidden, with its paint and rims) and holds the driving side that enemycars reads.
 */
using UnityEngine;

public class colorChanger : MonoBehaviour
{
	public static colorChanger mee;
	/// <summary>
	/// OptionGui_page.handNum, set in Awake so enemycars.Start can read it.
	/// </summary>
	public int leftHand_Driving;
	/// <summary>
	/// The 16 car models, children of the player car, indexed as carPaint.carNumm; each has a
	/// renderer and a child named "Rims" with a renderer.
	/// </summary>
	public GameObject[] carModels;

	void Awake()
	{
		mee = this;
		leftHand_Driving = OptionGui_page.handNum;
	}

	void Start()
	{
		carPaint.ShowCar(carModels, carPaint.carNumm);
	}
}
