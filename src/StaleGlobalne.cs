/*
 * Shared constants: slow-motion time-scale targets, physics step lengths, solver iteration counts
 * and layer names, plus the four ragdoll states.
 */
using UnityEngine;

public enum StanRagdolla
{
	zywyChodzacy,
	zywyLezacy,
	zywyPoUpadku,
	martwy
}

public static class StaleGlobalne
{
    // ILE SPOWALNIAC SWIAT BY UZYSCAC EFEKT SPOWOLNIENIA CZASU [1 = normalny, 0.5 bullettime, 0 wszystko stanelo]
    public const float doIluSpowolnicZaZycia = 0.8f;
    public const float doIluSpowolnicPoSmierci = 0.3f;

    /// <summary>
    /// Step lengths are in seconds, so 0.02 gives 50 physics steps per second and 0.004 gives 250.
    /// </summary>
    public const float timeStepDefault = 0.02f;  
    public const float timeStepTriggerTurret = 0.0075f;
    public const float timeStepWzasieguTurret = 0.004f;

    public const int defaultSolverIterationCount = 7;
    public const int smiercSolverIterationCount = 100;

    public const string layerBohater = "Bohater";
    public const string layerTriggeryRdzen = "TriggeryRdzen";
    public const string layerTriggeryBohater = "TriggeryBohater";
    public const string layerDynamic = "Dynamic";
}
