/// <summary>
/// The saved stats. Nothing reads its members yet, so it has none.
/// </summary>
[System.Serializable]
public class StatsSaveData {
}
