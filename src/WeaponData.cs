/// <summary>
/// Serializable weapon record: type, name, count and a permanence flag.
/// </summary>
[System.Serializable]
public class WeaponData {
    public WeaponType type;
    public string weaponName;
    public int weaponCount;
    public bool isForever;
}
