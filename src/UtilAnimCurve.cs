/*
 * Exposes one AnimationCurve field for editing in the inspector; nothing here reads it.
 */
using UnityEngine;
using com.rg.VeldeTor;

public class UtilAnimCurve : MonoBehaviour 
{
    public AnimationCurve animationCurve;

}
