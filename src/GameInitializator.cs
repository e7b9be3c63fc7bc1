/*
 * Turns vertical sync off and caps the frame rate at 60 on start.
 */
using UnityEngine;

public class GameInitializator : MonoBehaviour
{
    protected virtual void Start()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
    }
}
