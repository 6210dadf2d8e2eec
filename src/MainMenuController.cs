/*
 * Points the menu camera at a named path: the name is parsed into a MainMenuAnimations value,
 * whose int value selects an entry in _animations, and that entry's speed, spline and look-at
 * target are copied onto the spline follower.
 */
using UnityEngine;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Examples;

public class MainMenuController : MonoBehaviour
{
    [SerializeField] [Header("INFO SPLINE ANIMATIONS")]
    private SplineAnimation[] _animations;
    [SerializeField] [Header("CAMERA FOLLOW SPLINE")]
    private FollowSplineAndLookAt _followSpline;
    private void Awake(){
    }

    public void GoToMenu(string name){
        // The index comes from the enum value, not from the entry's Animation field, so
        // _animations must be ordered by enum value; an unknown name makes Enum.Parse throw.
        int i = GetIntFromAnimation(GetAnimationFromString(name));
        _followSpline.Speed = _animations[i].Speed;
        _followSpline.Spline = _animations[i].Spline ;
        _followSpline.LookAtTarget = _animations[i].Target;
    }

    private MainMenuAnimations GetAnimationFromString(string animation){
        return EnumUtil.ParseEnum<MainMenuAnimations>(animation);
    }

    private int GetIntFromAnimation(MainMenuAnimations animation){
        return (int)animation;
    }
}

/// <summary>
/// Inspector-edited settings for one camera path: its speed, spline and look-at target.
/// </summary>
[System.Serializable]
public class SplineAnimation{
    public MainMenuAnimations Animation;
    public float Speed;
    public CurvySpline Spline; 
    public Transform Target;
}
