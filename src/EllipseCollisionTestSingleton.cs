/*
 * Holds one shared ellipse collision tester, built with 10 iterations, which callers reach through
 * GetInstance.
 */
using UnityEngine;

public class EllipseCollisionTestSingleton {
	private const int numIterations = 10; 
	public EllipseCollisionTest collision = new EllipseCollisionTest(numIterations);
	
	private static readonly EllipseCollisionTestSingleton _instance = new EllipseCollisionTestSingleton();
	
	public static EllipseCollisionTestSingleton GetInstance()
	{
		return _instance;
	}
}
