/*
 * A plain class with two empty methods and no data.
 */
using UnityEngine;

public class DailyData
{
	void Start()
	{
	
	}
	
	void Update()
	{
	
	}
}
