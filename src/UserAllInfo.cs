/// <summary>
/// The user's account as the server gives it; the host sets allInfo.
/// </summary>
[System.Serializable]
public class UserAllInfo {
    public static UserAllInfo allInfo;
    public string nickname;
    public string username;
    public SeasonDatas[] seasonDatas;
}
