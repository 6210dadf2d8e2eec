/*
 * Static state that persists across scene loads: the next scene to load, stored both as a name and
 * as a GameScenes value, plus race day and splash flags, helpers that map scene values to names,
 * format times and classify the screen shape.
 */
using UnityEngine;

public class Global {
    /// <summary>
    /// GetNameScene indexes this array by scene number, so each name's position must match its
    /// GameScenes value cast to int; e.g. 4 gives StartingGrid_Game.
    /// </summary>
    private static string[] _nameScenes = new string[]{"Preloader","Menu","Games_Loading",
                                                       "StartingGrid_Init", "StartingGrid_Game",
                                                       "GearChange_Init", "GearChange_Game", 
                                                       "BrakingChallenge_Init" , "BrakingChallenge_Game",
                                                       "TyresChange_Init" , "TyresChange_Game",
                                                       "PhotoFinish_Init" , "PhotoFinish_Game",
                                                       "RaceGames_Init", "RaceGames_Loading"};

    /// <summary>
    /// The name and enum forms are set independently; IntroGamePreloader sets both, while the race
    /// day manager sets only the enum.
    /// </summary>
    private static string _nameNextLevelToLoad;
    public static string NameNextLevelToLoad{
        get{ return _nameNextLevelToLoad;}
        set{_nameNextLevelToLoad = value;}
    }

    private static GameScenes _nextLevelToLoad;
    public static GameScenes NextLevelToLoad{
        get{return _nextLevelToLoad;}
        set{_nextLevelToLoad = value;}
    }

    private static bool _raceDay = false;
    public static bool RaceDay{
        get{return _raceDay;}
        set{_raceDay = value;}
    }

    private static bool _splashScreen = false;
    public static bool SplashScreen{
        get{return _splashScreen;}
        set{_splashScreen = value;}
    }

	public static string GetNameScene(int numScene){
        return _nameScenes[numScene];
    }

    public static string GetNameScene(GameScenes scene){
        return _nameScenes[(int)scene];
    }
    

    /// <summary>
    /// Always three decimals, e.g. 12.3456 becomes "12.346".
    /// </summary>
    public static string GetPrintedTime(float time){
        return time.ToString("0.000");
    }

    public static string GetPrintedTime(double time){
        return time.ToString("0.000");
    }

    public static float GetAspectRatio(){
        return ((float)Screen.width/Screen.height);
    }

    /// <summary>
    /// Width over height above 0.7 gives ipad, strictly between 0.65 and 0.7 gives iphon4, anything
    /// else gives normal: 768x1024 (0.75) is ipad, 640x960 (about 0.667) is iphon4, 640x1136 (about
    /// 0.563) is normal, and exactly 0.7 falls through to normal.
    /// </summary>
    public static Devices GetDevice(){
        if((float)Screen.width / Screen.height > 0.7f){
            return Devices.ipad;
        }else if((float)Screen.width / Screen.height < 0.7f && ((float)Screen.width / Screen.height) > 0.65f){
            return Devices.iphon4;
        }else{
            return Devices.normal;
        }
    }
}
