using UnityEngine;

namespace Common.MultiResolution
{
    /// <summary>
    /// Factors that fit the layout to the screen; these are their values at the reference resolution.
    /// </summary>
    public static class MultiResolutionConstants
    {
        public static float LabyrinthModifierRatio = 1.0f;

        public static Vector3 GenericPanelScale = Vector3.one;
    }
}
