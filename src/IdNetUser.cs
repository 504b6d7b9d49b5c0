/// <summary>
/// Plain data for one leaderboard entry; Position picks its display row.
/// </summary>
public class IdNetUser {
    public int Position { get; set; }
    public string NickName{get;set;}
    public int Score { get; set; }
    public string Date { get; set; }
}
