/*
 * Gives a car a randomly chosen helmet by picking one of two prefab names at random, loading that
 * prefab from Resources and attaching it under the helmet anchor.
 */
using UnityEngine;

public class GenerateRandomCar : MonoBehaviour {
    [SerializeField] [Header("NAMES PREFABS TO INSTANTIATE")]
    private string[] _helmetsPrefabs = new string[]{"White_helmet","Yellow_helmet"}; 
    [SerializeField]
    private string[] _numbersCarMaterials;
    [SerializeField] [Header("GAMEOBJECTS TO REPLACE")]
    private GameObject _helmetGameObject;
    [SerializeField] 
    private GameObject _NumberGameObject;
    /// <summary>
    /// Index into _helmetsPrefabs, set to 0 or 1 by RandomNumber.
    /// </summary>
    private int _num;
    
	
    void Start(){
        RandomNumber();
        InstantiateObjects();

    }

    public void RandomNumber(){
        // The integer Random.Range excludes its upper bound, so this is 0 to 9; even values pick
        // index 0 and odd values pick 1, e.g. 7 gives 1.
        _num = Random.Range(0,10);

        if(_num % 2 == 0){ //White
            _num = 0;
        }else{ //Yellow
            _num = 1;
            }
        
    }

    private void InstantiateObjects(){
        // The prefab is looked up by name in a Resources folder, so each entry must match a prefab
        // there.
        GameObject helmet = (GameObject)Instantiate(Resources.Load(_helmetsPrefabs[_num]),Vector3.zero, Quaternion.identity);
        helmet.transform.parent = _helmetGameObject.transform;
        // Local position and rotation are reset after parenting so the helmet sits exactly on the
        // anchor.
        helmet.transform.localPosition = Vector3.zero;
        helmet.transform.localRotation = Quaternion.identity;
    }
}
